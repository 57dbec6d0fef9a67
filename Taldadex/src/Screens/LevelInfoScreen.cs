/*
 * Briefing screen shown before a level. Its title is the message passed in, it offers one "Begin
 * Mission" entry, and it shows an image picked by ScreenManager.Level. Choosing the entry hands a
 * new GameplayScreen to LoadingScreen.Load, and the image is drawn in a fixed box whose alpha
 * fades with the transition.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Taldadex;

namespace Taldadex.Screens
{
    class LevelInfoScreen:MenuScreen
    {
        private Texture2D tex;
        private Rectangle border;

        public LevelInfoScreen(string msg) : base(msg)
        {

        }

        public override void LoadContent()
        {
            // The menu entry is added in LoadContent rather than in the constructor.
            MenuEntry nextLevelEntry = new MenuEntry("Begin Mission");

            nextLevelEntry.Selected += NextLevelSelected;

            MenuEntries.Add(nextLevelEntry);

            // A level value outside these seven cases leaves tex null, and Draw then skips the
            // image.
            switch (ScreenManager.Level)
            {
                case (int)Levels.One:
                    // Images are loaded through the game's shared Content manager, so this screen
                    // never unloads them.
                    tex = this.ScreenManager.Game.Content.Load<Texture2D>("TheLastSaviour");
                    break;
                case (int)Levels.Two:
                    tex = this.ScreenManager.Game.Content.Load<Texture2D>("OverTheJungle");
                    break;
                case (int)Levels.Three:
                    tex = this.ScreenManager.Game.Content.Load<Texture2D>("StationRescue");
                    break;
                case (int)Levels.Four:
                    tex = this.ScreenManager.Game.Content.Load<Texture2D>("AnotherGalaxy");
                    break;
                case (int)Levels.Five:
                    tex = this.ScreenManager.Game.Content.Load<Texture2D>("ToTheMotherShip");
                    break;
                case (int)Levels.Six:
                    tex = this.ScreenManager.Game.Content.Load<Texture2D>("AlienInfestation");
                    break;
                case (int)Levels.Vortex:
                    tex = this.ScreenManager.Game.Content.Load<Texture2D>("Inevitability");
                    break;
            }

            // Integer division happens before the multiplications. At 1280 by 720 the box is x 64,
            // y 204, width 1152 and height 459, since 720 / 7 gives 102 and 102 times 4.5 gives
            // 459.
            border = new Rectangle(this.ScreenManager.Game.GraphicsDevice.Viewport.Width / 20, this.ScreenManager.Game.GraphicsDevice.Viewport.Height / 7 * 2, this.ScreenManager.Game.GraphicsDevice.Viewport.Width / 20 * 18, (int)(this.ScreenManager.Game.GraphicsDevice.Viewport.Height / 7 * 4.5));

            base.LoadContent();
        }

        private void NextLevelSelected(object sender, EventArgs e)
        {
            // The gameplay screen is not created directly but handed to LoadingScreen.Load.
            LoadingScreen.Load(ScreenManager, true, new GameplayScreen());
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void Draw(GameTime gameTime)
        {
            // Fade the popup alpha during transitions.
            byte fade = TransitionAlpha;

            this.ScreenManager.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            if (tex != null)
            {
                // A white tint keeps the image's colours, and only its alpha follows the fade.
                this.ScreenManager.SpriteBatch.Draw(tex, border, new Color(255, 255, 255, (int)fade));
            }

            this.ScreenManager.SpriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
