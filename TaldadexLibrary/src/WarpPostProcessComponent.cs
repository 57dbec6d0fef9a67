/*
 * Applies a short-lived radial warp over the finished frame. AddWarpBubble queues a bubble, and
 * each Update grows its width toward its scale, drains its strength, and drops it once strength
 * goes negative. When bubbles exist, Draw copies the back buffer into a texture and passes it
 * through the RadialBlur effect once per bubble, ping-ponging between two render targets. After
 * each pass it repaints the result over the whole back buffer. LoadContent must run before Draw,
 * since it creates every buffer Draw uses.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldadexLibrary
{
    public class WarpPostProcessComponent:DrawableGameComponent
    {
        #region Instance-connected variables
        //used for drawing
        SpriteBatch sBatch;
        ContentManager content;
        Effect warpEffect;
        /// <summary>
        /// Every bubble starts at this strength, and Update keeps strength within [0, MAXSTRENGTH].
        /// </summary>
        const float MAXSTRENGTH = 2f;
        RenderTarget2D displacementBuffer;
        Texture2D warpDisplacementTexture;
        Texture2D inputTexture;
        List<WarpInstance> warpBubbles;

        Texture2D resolveTarget;
        Color[] backBufferData;
        RenderTarget2D renderTarget1, renderTarget2;

        public Texture2D TextureToWarp
        {
            get { return inputTexture; }
            set { inputTexture = value; }
        }
        
        //used to save info on the warp bubble
        private struct WarpInstance
        {
            public float TimeElapse;
            public float WidthGrowth;
            public float Strength;
            public Vector2 Center;
            public float Factor;
            /// <summary>
            /// A new bubble has full strength and zero growth; scale becomes Factor, the ceiling
            /// that WidthGrowth approaches.
            /// </summary>
            public WarpInstance(Vector2 center, float scale)
            {
                Center = center;
                TimeElapse = 0;
                WidthGrowth = 0;
                Strength = MAXSTRENGTH;
                Factor = scale;
            }
        }

        //effect control variables
        float animSpeed = 0.8f;

        #endregion

        #region Methods
        public WarpPostProcessComponent(Game game)
            : base(game)
        {
            content = game.Content;
            warpBubbles = new List<WarpInstance>();
        }

        public void AddWarpBubble(Vector2 warpPosition, float scale)
        {
            WarpInstance w = new WarpInstance(warpPosition, scale);
            // The bubble first changes in the next Update and is first drawn in the next Draw.
            warpBubbles.Add(w);
        }

        protected override void LoadContent()
        {
            {
                warpEffect = content.Load<Effect>("RadialBlur");

                sBatch = new SpriteBatch(GraphicsDevice);
                displacementBuffer = new RenderTarget2D(GraphicsDevice,
                    GraphicsDevice.PresentationParameters.BackBufferWidth,
                    GraphicsDevice.PresentationParameters.BackBufferHeight,
                    false, SurfaceFormat.Vector2, DepthFormat.None);

                resolveTarget = new Texture2D(GraphicsDevice,
                    GraphicsDevice.PresentationParameters.BackBufferWidth,
                    GraphicsDevice.PresentationParameters.BackBufferHeight,
                    false, GraphicsDevice.PresentationParameters.BackBufferFormat);
                // Sized to match the back buffer exactly so GetBackBufferData fills it; a 1280×720
                // buffer needs 921,600 entries.
                backBufferData = new Color[resolveTarget.Width * resolveTarget.Height];

                renderTarget1 = new RenderTarget2D(GraphicsDevice,
                    GraphicsDevice.PresentationParameters.BackBufferWidth,
                    GraphicsDevice.PresentationParameters.BackBufferHeight,
                    false, GraphicsDevice.PresentationParameters.BackBufferFormat, DepthFormat.None);
                renderTarget2 = new RenderTarget2D(GraphicsDevice,
                    GraphicsDevice.PresentationParameters.BackBufferWidth,
                    GraphicsDevice.PresentationParameters.BackBufferHeight,
                    false, GraphicsDevice.PresentationParameters.BackBufferFormat, DepthFormat.None);
                
            }
        }

        protected override void UnloadContent()
        {
            base.UnloadContent();

            {
                // Because content is the game's own ContentManager, this unloads every asset
                // loaded through it, not only RadialBlur.
                content.Unload();
                sBatch.Dispose();
                displacementBuffer.Dispose();
                resolveTarget.Dispose();
                renderTarget1.Dispose();
                renderTarget2.Dispose();
            }

        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            float elapsedSeconds = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Scaling elapsed time by 1.2 speeds up the whole animation by 20 percent.
            elapsedSeconds *= 1.2f;

            for (int i = 0; i < warpBubbles.Count; i++)
            {

                WarpInstance w = new WarpInstance();
                w = warpBubbles[i];
                w.TimeElapse += (elapsedSeconds * animSpeed);
                // Growth closes 10 percent of the remaining gap to Factor on each update,
                // regardless of frame time; with Factor 1 it goes 0.1, 0.19, 0.271.
                w.WidthGrowth += (w.Factor - w.WidthGrowth) * 0.1f;
                w.WidthGrowth = MathHelper.Clamp(w.WidthGrowth, 0, w.Factor);
                // Strength drops by elapsed × 1.2 × 7 × 0.8 per second; at 60 frames per second
                // that is 0.112 per frame, so a bubble starting at 2 is removed on the 18th
                // update.
                w.Strength -= (elapsedSeconds * 7f * animSpeed);
                if (w.Strength < 0)
                {
                    warpBubbles.RemoveAt(i);
                    // Stepping back keeps the element that shifted into slot i from being skipped.
                    i--;
                }
                else
                {
                    w.Strength = MathHelper.Clamp(w.Strength, 0, MAXSTRENGTH);
                    // WarpInstance is a struct, so the edited copy must be written back or the
                    // changes are lost.
                    warpBubbles[i] = w;
                }
            }
        }
        #endregion

        #region Drawing the effect

        public override void Draw(GameTime gameTime)
        {
            // With no bubbles, the back buffer is left untouched.
            if (warpBubbles.Count > 0)
            {
                RenderDisplacement();
            }
        }

        private void RenderDisplacement()
        {
            // Only what is already in the back buffer when this Draw runs gets warped; anything
            // drawn later is not.
            GraphicsDevice.GetBackBufferData(backBufferData);
            resolveTarget.SetData(backBufferData);

            GraphicsDevice.SetRenderTarget(renderTarget1);
            sBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque);
            sBatch.Draw(resolveTarget, new Rectangle(0, 0, renderTarget1.Width, renderTarget1.Height), Color.White);
            sBatch.End();
            GraphicsDevice.SetRenderTarget(null);
            // From here on, warpDisplacementTexture holds the source for the next pass.
            warpDisplacementTexture = renderTarget1;

            for (int i = 0; i < warpBubbles.Count; i++)
            {
                // The two targets take turns, so a bubble never draws into the texture it reads.
                RenderTarget2D target = (warpDisplacementTexture == renderTarget1) ? renderTarget2 : renderTarget1;
                GraphicsDevice.SetRenderTarget(target);
                warpEffect.CurrentTechnique = warpEffect.Techniques["PostProcess"];
                warpEffect.Parameters["centerCoord"].SetValue(warpBubbles[i].Center);
                warpEffect.Parameters["growth"].SetValue(warpBubbles[i].WidthGrowth);
                warpEffect.Parameters["mag"].SetValue(warpBubbles[i].Strength);

                // An unblurred copy goes under the blur, so the scene stays on screen wherever the
                // effect draws nothing (as the placeholder RadialBlur does everywhere).
                sBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque);
                sBatch.Draw(warpDisplacementTexture, Vector2.Zero, Color.White);
                sBatch.End();

                // The sprite batch draws the sprite with the effect's pixel shader rather than its own.
                sBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque, null, null, null, warpEffect);
                sBatch.Draw(warpDisplacementTexture, Vector2.Zero, Color.White);
                sBatch.End();
                GraphicsDevice.SetRenderTarget(null);

                warpDisplacementTexture = target;
                // The back buffer is cleared and fully repainted after every bubble, so only the
                // last pass shows; with three bubbles the passes go renderTarget1 to 2, 2 to 1,
                // then 1 to 2, and renderTarget2 is displayed.
                GraphicsDevice.Clear(Color.Black);

                sBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque);
                sBatch.Draw(warpDisplacementTexture,
                    new Rectangle(0, 0, GraphicsDevice.PresentationParameters.BackBufferWidth, GraphicsDevice.PresentationParameters.BackBufferHeight), Color.White);
                sBatch.End();
            }



        }
        #endregion
    }
}
