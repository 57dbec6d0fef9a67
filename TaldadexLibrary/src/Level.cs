/*
 * Runs one stage of play: it owns the scrolling background pieces and an ordered queue of mini
 * levels, both filled from content by LevelContentReader. Update holds everything for three
 * seconds, then updates the active mini levels, drops any that report Defunct, and after a further
 * delay activates whichever mini level is now first. The Pause flag of the active mini level stops
 * the background from scrolling. Background types 1 and 4 are drawn as wrapping sprites, type 2 as
 * a tube and any other type as a model, with the mini levels drawn last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using TaldaDexLibrary.LevelData;

namespace TaldadexLibrary
{
    public class Level
    {
        #region Declarations

        /// <summary>
        /// The list works as a queue: only index 0 is ever activated, and an entry leaves the list
        /// once it reports Defunct.
        /// </summary>
        private List<MiniLevel> miniLevel;
        private List<Background> background;
        /// <summary>
        /// Counts seconds since the first Update; mini levels are neither updated nor activated
        /// until it passes 3.
        /// </summary>
        private float startTimer = 0;
        /// <summary>
        /// Counts seconds since the last mini level was removed; once it crosses the threshold in
        /// Update, the new first entry is activated.
        /// </summary>
        private float miniLevelTimer = 0;
        private float bgSmokeTimer = 0;
        private float bgSmokeNumber = 0;
        /// <summary>
        /// Copied from the Pause of the last active mini level and kept across frames, so it stays
        /// unchanged while no mini level is active.
        /// </summary>
        private bool pause = false;

        #endregion

        #region Properties

        public List<Background> Background
        {
            get { return background; }
            set { background = value; }
        }

        public List<MiniLevel> MiniLevel
        {
            get { return miniLevel; }
            set { miniLevel = value; }
        }

        #endregion

        /// <summary>
        /// Mini levels load before backgrounds, and every mini level receives the same shipData and
        /// modelInstance list.
        /// </summary>
        public void LoadContent(GraphicsDevice gDevice, ContentManager content, List<ShipData> shipData, ref List<ModelInstance> modelInstance)
        {
            foreach (MiniLevel ml in miniLevel)
            {
                ml.LoadContent(gDevice, content, shipData, ref modelInstance);
            }

            foreach (Background bg in background)
            {
                bg.LoadContent(content, gDevice);
            }
        }

        /// <summary>
        /// Removing at i and then decrementing keeps i at 0, so each pass unloads and removes the
        /// current first piece until the list is empty; mini levels are not unloaded here.
        /// </summary>
        public void UnloadContent()
        {
            for (int i = 0; i < background.Count; i++)
            {

                background[i].UnloadContent();
                background.RemoveAt(i);
                i--;
            }

            GC.Collect();
        }

        public void Update(ref List<ShipData> shipData, GameTime gameTime, ref Particles particles, ref List<Projectiles> projectiles, ref List<ProjectileData> projectileData, float runningGameTime, ref List<Lights> lights, Vector3 pPos1, Vector3 pPos2, float particlesTimer, bool dead1, bool dead2, ref AudioBank sb, int lvlNum, ContentManager content, int difficulty, bool p1A, bool p2A, ref List<ModelInstance> modelInstance)
        {

            startTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Backgrounds still scroll during these first three seconds, because the pause check
            // below sits outside this block.
            if (startTimer > 3)
            {
              
                for (int i = 0; i < MiniLevel.Count; i++)
                {
                    if (miniLevel[i].Active == true)
                    {
                        miniLevel[i].Update(ref shipData, gameTime, ref particles, ref projectiles, ref projectileData, runningGameTime, ref lights, pPos1, pPos2, particlesTimer, dead1, dead2, ref sb, lvlNum, content, difficulty, p1A, p2A, ref modelInstance);
                   

                        // When several mini levels are active, the last one in list order decides
                        // the flag.
                        if (miniLevel[i].Pause)
                            pause = true;
                        else
                            pause = false;

                        if (miniLevel[i].Defunct == true)
                        {
                            miniLevel.RemoveAt(i);
                            // Stepping back keeps the entry that shifted into slot i from being
                            // skipped, and resetting the timer starts the wait for the next mini
                            // level.
                            i--;
                            miniLevelTimer = 0;

                            GC.Collect();
                        }
                    }
                }

 
                miniLevelTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

                // Level 3 waits only 0.1 seconds before activating the next mini level, while
                // other levels wait 3 seconds. Activation is applied again every frame once past
                // the threshold, and the count check covers an empty queue.
                if (lvlNum == 3 && miniLevelTimer > .1)
                {
                    if (miniLevel.Count > 0)
                        miniLevel[0].Active = true;
                }
                else if (miniLevelTimer > 3)
                    if (miniLevel.Count > 0)
                        miniLevel[0].Active = true;
            }

            //Background Update if there are no pauses
            if (pause == false)
            {
                for (int i = 0; i < background.Count; i++)
                {
                    background[i].Update(gameTime);

                    //Dynamic Splicing of 2 pieces of background for a continuous scrolling bg
                    #region Background Splicing
                    if (background[i].TerrainType == 1)
                    {
                        if (background[i].Position.Y > 2000)
                        {
                            // Moves a piece that has scrolled below 2000 up by 1000 per piece;
                            // with 3 pieces, a Y of 2010 becomes 2010 - 3000 = -990.
                            background[i].Position = new Vector3(0, background[i].Position.Y + -1000 * background.Count, 0);
                        }
                    }
                    else if (background[i].TerrainType == 2)
                    {
                        // Type 2 scrolls toward negative Y. A piece past -7000 is placed 6118
                        // beyond the piece whose ID is one less, and ID 0 follows the last list
                        // entry, so each ID is used as a list index.
                        if (background[i].Position.Y < -7000)
                        {
                            if (background[i].ID > 0)
                                background[i].Position = new Vector3(0, background[background[i].ID - 1].Position.Y + 6118, 0);
                            else
                                background[i].Position = new Vector3(0, background[background.Count - 1].Position.Y + 6118, 0);
                        }
                    }
                    else if (background[i].TerrainType == 4)
                    {
                        if (background[i].Position.Y > 2000)
                        {
                            // Wraps the piece by its background.Height times the number of pieces,
                            // so a strip of equal-height pieces keeps its order.
                            background[i].Position = new Vector3(0, background[i].Position.Y - (background[i].background.Height * background.Count), 0);
                        }

                        if (i > 0)
                        {
                            // Pins a piece that has drifted above its predecessor to exactly one
                            // height above it; with the predecessor at 500 and a Height of 1024, a
                            // Y of -600 becomes -524. Piece 0 treats the last piece as its
                            // predecessor.
                            if (background[i].Position.Y < background[i - 1].Position.Y)
                            {
                                background[i].Position = new Vector3(0, background[i - 1].Position.Y - background[i].background.Height, 0);
                            }
                        }
                        else
                        {
                            if (background[0].Position.Y < background[background.Count - 1].Position.Y)
                            {
                                background[0].Position = new Vector3(0, background[background.Count - 1].Position.Y - background[0].background.Height, 0);
                            }
                        }
                    }
                    #endregion
                }
            }
        }

        public void Draw(Matrix view, Matrix projection, ref List<Lights> lights, SpriteBatch spriteBatch, GraphicsDevice device, ref List<ModelInstance> modelInstance)
        {

            // SpriteBatch in its default deferred mode draws queued sprites only at End, so the
            // tube and model draws issued inside the loop reach the device before the type 1 and
            // type 4 sprites.
            spriteBatch.Begin();

            //Can't do a 3D background of mountains due to the sudden spinning/stretching of terrain when the Projection and View is manipulated

                #region Background Draw Functions

            foreach (Background bg in background)
            {
                if (bg.TerrainType == 1 || bg.TerrainType == 4)
                {
                    // Only sprite pieces with Y between -2500 and 6000 are drawn; all others are
                    // skipped.
                    if (bg.Position.Y < 6000 && bg.Position.Y > -2500)
                    {
                        bg.Draw(spriteBatch);
                    }
                }

                else if (bg.TerrainType == 2)
                {
                    bg.DrawTube(view, projection, ref lights);
                }
//These elements must be drawn in 2D as drawing them in 3D would cause too many particle transparences,
//causing the screen to shrink/stretch due to the dynamic perception of 3D, especially close to the camera. With the absence,
//of a big HUD in the background, transparency effects would be highly noticeable.

                else
                {

                    device.BlendState = BlendState.NonPremultiplied;

                    bg.DrawModel(view, projection);
                }
            }
                #endregion

            spriteBatch.End();

                // SpriteBatch leaves its own depth, blend and sampler states on the device, so
                // these are set again before the 3D mini levels are drawn.
                device.DepthStencilState = DepthStencilState.Default;
                device.BlendState = BlendState.Opaque;

            #region SamplerState

                device.SamplerStates[0] = SamplerState.LinearWrap;

            #endregion

            foreach (MiniLevel ml in miniLevel)
            {
                ml.Draw(view, projection, ref lights, ref modelInstance, device);
            }
        }
    }

    public class LevelContentReader : ContentTypeReader<Level>
    {
        /// <summary>
        /// existingInstance is ignored and a new Level is always built. Backgrounds are read first,
        /// then mini levels, so the content writer must use the same order.
        /// </summary>
        protected override Level Read(ContentReader input, Level existingInstance)
        {
            Level level = new Level();

            level.Background = input.ReadObject<List<Background>>();
            level.MiniLevel = input.ReadObject<List<MiniLevel>>();


            return level;
        }
    }
}
