/*
 * Shows a menu of high-score tables and, below it, the combined and total scores. Each table entry
 * writes a table number into the shared ScreenManager.HighScoreNumber and only then pushes a new
 * LevelHighscoreScreen, so that number is already in place when the new screen is added. Draw
 * renders the two score lines letter by letter with a shadow and slides them sideways with the
 * screen transition, then lets the base menu draw its entries.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Taldadex.Screens
{
    class HighscoresScreen : MenuScreen
    {
        public HighscoresScreen()
            : base("High Scores")
        {

        }

        /// <summary>
        /// Entries are added in display order. The base LoadContent is called last, after the list
        /// is complete.
        /// </summary>
        public override void LoadContent()
        {

            MenuEntry SessionHighscoresMenuEntry = new MenuEntry("Total High Scores");
            MenuEntry Level1HighscoresMenuEntry = new MenuEntry("Level 1 High Scores");
            MenuEntry Level2HighscoresMenuEntry = new MenuEntry("Level 2 High Scores");
            MenuEntry Level3HighscoresMenuEntry = new MenuEntry("Level 3 High Scores");
            MenuEntry Level4HighscoresMenuEntry = new MenuEntry("Level 4 High Scores");
            MenuEntry Level5HighscoresMenuEntry = new MenuEntry("Level 5 High Scores");
            MenuEntry Level6HighscoresMenuEntry = new MenuEntry("Level 6 High Scores");
            MenuEntry VortexHighscoresMenuEntry = new MenuEntry("Vortex High Scores");
            MenuEntry BackMenuEntry = new MenuEntry("Main Menu");

            SessionHighscoresMenuEntry.Selected += SessionHSEntrySelected;
            Level1HighscoresMenuEntry.Selected += Level1HSEntrySelected;
            Level2HighscoresMenuEntry.Selected += Level2HSEntrySelected;
            Level3HighscoresMenuEntry.Selected += Level3HSEntrySelected;
            Level4HighscoresMenuEntry.Selected += Level4HSEntrySelected;
            Level5HighscoresMenuEntry.Selected += Level5HSEntrySelected;
            Level6HighscoresMenuEntry.Selected += Level6HSEntrySelected;
            VortexHighscoresMenuEntry.Selected += VortexHSEntrySelected;
            BackMenuEntry.Selected += OnCancel;

            MenuEntries.Add(SessionHighscoresMenuEntry);
            MenuEntries.Add(Level1HighscoresMenuEntry);
            MenuEntries.Add(Level2HighscoresMenuEntry);
            MenuEntries.Add(Level3HighscoresMenuEntry);
            MenuEntries.Add(Level4HighscoresMenuEntry);
            MenuEntries.Add(Level5HighscoresMenuEntry);
            MenuEntries.Add(Level6HighscoresMenuEntry);
            // The Vortex entry appears only when a ScreenManager is attached and the saved
            // ActiveHardLevel equals Levels.Vortex; otherwise Main Menu directly follows Level 6.
            if (ScreenManager != null && ScreenManager.SaveAccess.ActiveHardLevel == (int)Levels.Vortex)
            {
                MenuEntries.Add(VortexHighscoresMenuEntry);
            }
            MenuEntries.Add(BackMenuEntry);
            base.LoadContent();
        }

        /// <summary>
        /// Table numbers used by these handlers: 0 for the total, 1 to 6 for the levels and 7 for
        /// Vortex.
        /// </summary>
        void VortexHSEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.HighScoreNumber = 7;
            ScreenManager.AddScreen(new LevelHighscoreScreen());
        }

        void SessionHSEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.HighScoreNumber = 0;
            ScreenManager.AddScreen(new LevelHighscoreScreen());
        }

        void Level1HSEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.HighScoreNumber = 1;
            ScreenManager.AddScreen(new LevelHighscoreScreen());
        }

        void Level2HSEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.HighScoreNumber = 2;
            ScreenManager.AddScreen(new LevelHighscoreScreen());
        }

        void Level3HSEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.HighScoreNumber = 3;
            ScreenManager.AddScreen(new LevelHighscoreScreen());
        }

        void Level4HSEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.HighScoreNumber = 4;
            ScreenManager.AddScreen(new LevelHighscoreScreen());
        }

        void Level5HSEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.HighScoreNumber = 5;
            ScreenManager.AddScreen(new LevelHighscoreScreen());
        }

        void Level6HSEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.HighScoreNumber = 6;
            ScreenManager.AddScreen(new LevelHighscoreScreen());
        }


        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.Game.GraphicsDevice.Viewport;

            // Integer division places the text at half width and three quarters height; a 1280x960
            // viewport gives (640, 720).
            Vector2 center = new Vector2(viewport.Width / 2, ScreenManager.Game.GraphicsDevice.Viewport.Height / 4 * 3);
            Color col = new Color();
            col.R = 200;
            col.G = 200;
            col.B = 150;
            col.A = TransitionAlpha;

            float scale = 1f;

            // Squaring the transition position eases the slide. While transitioning on, the text
            // starts up to 256 pixels left; in any other state it moves up to 512 pixels right.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
                center.X -= transitionOffset * 256;
            else
                center.X += transitionOffset * 512;
            
            
            // Non-premultiplied blending matches colours whose alpha is set straight from
            // TransitionAlpha while RGB is left unscaled.
            ScreenManager.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            string text = "Combined High Score   " + ScreenManager.CombinedTotal.ToString();
            Vector2 textOrigin = ScreenManager.Font.MeasureString(text) / 2;
            // Each character is drawn twice: a dark shadow in Font one pixel down and right, then
            // the face in Font2 on top.
            foreach (char c in text)
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), center + new Vector2(1, 1),
                    new Color(50, 50, 50, (int)TransitionAlpha),
                    0, textOrigin,
                    scale, SpriteEffects.None,
                    0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), center + new Vector2(0, 0),
                    col,
                    0, textOrigin,
                    scale, SpriteEffects.None,
                    0);
                // Lowering the origin's X moves the next character right by its width plus 2
                // pixels. The origin started at half the whole string's width, so the letters
                // spread about 1 pixel per character past centre.
                textOrigin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }
            // The second line reads element 0 of saveAccess.TotalHighscore. It sits one sixteenth
            // of the viewport height lower, 60 pixels at 960 high.
            text = "Total Highscore   " + ScreenManager.saveAccess.TotalHighscore[0].ToString();
            textOrigin = ScreenManager.Font.MeasureString(text) / 2;
            foreach (char c in text)
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), center + new Vector2(1, 1 + ScreenManager.Game.GraphicsDevice.Viewport.Height/16),
                    new Color(50, 50, 50, (int)TransitionAlpha),
                    0, textOrigin,
                    scale, SpriteEffects.None,
                    0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), center + new Vector2(0, ScreenManager.Game.GraphicsDevice.Viewport.Height/16),
                    col,
                    0, textOrigin,
                    scale, SpriteEffects.None,
                    0);
                textOrigin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }
            ScreenManager.SpriteBatch.End();

            

            // The base draws the menu entries after this batch has ended.
            base.Draw(gameTime);
        }
    }
}
