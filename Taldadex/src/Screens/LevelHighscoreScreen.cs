/*
 * Shows a ten-row high score table with a single Back entry. LoadContent picks the list from
 * ScreenManager.HighScoreNumber: 0 takes the combined TotalHighscore list, and 1 through 7 take
 * the matching per-level list in saveAccess.Highscores. Each row is its rank, padded with spaces,
 * followed by the score. Draw centres each row, spaces the rows a twentieth of the viewport height
 * apart, and draws every row character by character twice: a dark copy one pixel lower under a
 * lighter copy. The whole block slides in from the left and out to the right with the transition.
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
using Taldadex.Screens;

namespace Taldadex.Screens
{
    /// <summary>
    /// A read-only menu whose only action is leaving it.
    /// </summary>
    class LevelHighscoreScreen:MenuScreen
    {
        /// <summary>
        /// Ten display rows built by LoadContent and read by Draw, which expects all ten to be
        /// filled.
        /// </summary>
        string[] info;
        float c1, c2, c3;

        /// <summary>
        /// The base constructor receives the menu title.
        /// </summary>
        public LevelHighscoreScreen()
            : base("High Scores")
        {
            MenuEntry backEntry = new MenuEntry("Back");

            // Selecting Back runs OnCancel, the same handler as cancelling the menu.
            backEntry.Selected += new EventHandler<EventArgs>(OnCancel);

            MenuEntries.Add(backEntry);
  
        }

        public override void LoadContent()
        {
            // The size matches the ten iterations of the drawing loop.
            info = new string[10];

            // HighScoreNumber 0 selects the overall table, and 1 to 7 select one level's table
            // each.
            switch (ScreenManager.HighScoreNumber)
            {
                case 0:
                    {
                        // Ranks 1 to 9 get five spaces after the digit and rank 10 gets four, so
                        // every prefix is six characters long; the score is appended with string
                        // concatenation.
                        info[0] = "1     " + ScreenManager.saveAccess.TotalHighscore[0];
                        info[1] = "2     " + ScreenManager.saveAccess.TotalHighscore[1];
                        info[2] = "3     " + ScreenManager.saveAccess.TotalHighscore[2];
                        info[3] = "4     " + ScreenManager.saveAccess.TotalHighscore[3];
                        info[4] = "5     " + ScreenManager.saveAccess.TotalHighscore[4];
                        info[5] = "6     " + ScreenManager.saveAccess.TotalHighscore[5];
                        info[6] = "7     " + ScreenManager.saveAccess.TotalHighscore[6];
                        info[7] = "8     " + ScreenManager.saveAccess.TotalHighscore[7];
                        info[8] = "9     " + ScreenManager.saveAccess.TotalHighscore[8];
                        info[9] = "10    " + ScreenManager.saveAccess.TotalHighscore[9];
                        break;
                    }
                // Level 1 table, built from Highscores.level1 indices 0 to 9.
                case 1:
                    {
                        info[0] = "1     " + ScreenManager.saveAccess.Highscores.level1[0];
                        info[1] = "2     " + ScreenManager.saveAccess.Highscores.level1[1];
                        info[2] = "3     " + ScreenManager.saveAccess.Highscores.level1[2];
                        info[3] = "4     " + ScreenManager.saveAccess.Highscores.level1[3];
                        info[4] = "5     " + ScreenManager.saveAccess.Highscores.level1[4];
                        info[5] = "6     " + ScreenManager.saveAccess.Highscores.level1[5];
                        info[6] = "7     " + ScreenManager.saveAccess.Highscores.level1[6];
                        info[7] = "8     " + ScreenManager.saveAccess.Highscores.level1[7];
                        info[8] = "9     " + ScreenManager.saveAccess.Highscores.level1[8];
                        info[9] = "10    " + ScreenManager.saveAccess.Highscores.level1[9];
                        break;
                    }
                // Level 2 table, same layout as the level 1 case.
                case 2:
                    {
                        info[0] = "1     " + ScreenManager.saveAccess.Highscores.level2[0];
                        info[1] = "2     " + ScreenManager.saveAccess.Highscores.level2[1];
                        info[2] = "3     " + ScreenManager.saveAccess.Highscores.level2[2];
                        info[3] = "4     " + ScreenManager.saveAccess.Highscores.level2[3];
                        info[4] = "5     " + ScreenManager.saveAccess.Highscores.level2[4];
                        info[5] = "6     " + ScreenManager.saveAccess.Highscores.level2[5];
                        info[6] = "7     " + ScreenManager.saveAccess.Highscores.level2[6];
                        info[7] = "8     " + ScreenManager.saveAccess.Highscores.level2[7];
                        info[8] = "9     " + ScreenManager.saveAccess.Highscores.level2[8];
                        info[9] = "10    " + ScreenManager.saveAccess.Highscores.level2[9];
                        break;
                    }
                // Level 3 table, same layout.
                case 3:
                    {
                        info[0] = "1     " + ScreenManager.saveAccess.Highscores.level3[0];
                        info[1] = "2     " + ScreenManager.saveAccess.Highscores.level3[1];
                        info[2] = "3     " + ScreenManager.saveAccess.Highscores.level3[2];
                        info[3] = "4     " + ScreenManager.saveAccess.Highscores.level3[3];
                        info[4] = "5     " + ScreenManager.saveAccess.Highscores.level3[4];
                        info[5] = "6     " + ScreenManager.saveAccess.Highscores.level3[5];
                        info[6] = "7     " + ScreenManager.saveAccess.Highscores.level3[6];
                        info[7] = "8     " + ScreenManager.saveAccess.Highscores.level3[7];
                        info[8] = "9     " + ScreenManager.saveAccess.Highscores.level3[8];
                        info[9] = "10    " + ScreenManager.saveAccess.Highscores.level3[9];
                        break;
                    }
                // Level 4 table, same layout.
                case 4:
                    {
                        info[0] = "1     " + ScreenManager.saveAccess.Highscores.level4[0];
                        info[1] = "2     " + ScreenManager.saveAccess.Highscores.level4[1];
                        info[2] = "3     " + ScreenManager.saveAccess.Highscores.level4[2];
                        info[3] = "4     " + ScreenManager.saveAccess.Highscores.level4[3];
                        info[4] = "5     " + ScreenManager.saveAccess.Highscores.level4[4];
                        info[5] = "6     " + ScreenManager.saveAccess.Highscores.level4[5];
                        info[6] = "7     " + ScreenManager.saveAccess.Highscores.level4[6];
                        info[7] = "8     " + ScreenManager.saveAccess.Highscores.level4[7];
                        info[8] = "9     " + ScreenManager.saveAccess.Highscores.level4[8];
                        info[9] = "10    " + ScreenManager.saveAccess.Highscores.level4[9];
                        break;
                    }
                // Level 5 table, same layout.
                case 5:
                    {
                        info[0] = "1     " + ScreenManager.saveAccess.Highscores.level5[0];
                        info[1] = "2     " + ScreenManager.saveAccess.Highscores.level5[1];
                        info[2] = "3     " + ScreenManager.saveAccess.Highscores.level5[2];
                        info[3] = "4     " + ScreenManager.saveAccess.Highscores.level5[3];
                        info[4] = "5     " + ScreenManager.saveAccess.Highscores.level5[4];
                        info[5] = "6     " + ScreenManager.saveAccess.Highscores.level5[5];
                        info[6] = "7     " + ScreenManager.saveAccess.Highscores.level5[6];
                        info[7] = "8     " + ScreenManager.saveAccess.Highscores.level5[7];
                        info[8] = "9     " + ScreenManager.saveAccess.Highscores.level5[8];
                        info[9] = "10    " + ScreenManager.saveAccess.Highscores.level5[9];
                        break;
                    }
                // Level 6 table, same layout.
                case 6:
                    {
                        info[0] = "1     " + ScreenManager.saveAccess.Highscores.level6[0];
                        info[1] = "2     " + ScreenManager.saveAccess.Highscores.level6[1];
                        info[2] = "3     " + ScreenManager.saveAccess.Highscores.level6[2];
                        info[3] = "4     " + ScreenManager.saveAccess.Highscores.level6[3];
                        info[4] = "5     " + ScreenManager.saveAccess.Highscores.level6[4];
                        info[5] = "6     " + ScreenManager.saveAccess.Highscores.level6[5];
                        info[6] = "7     " + ScreenManager.saveAccess.Highscores.level6[6];
                        info[7] = "8     " + ScreenManager.saveAccess.Highscores.level6[7];
                        info[8] = "9     " + ScreenManager.saveAccess.Highscores.level6[8];
                        info[9] = "10    " + ScreenManager.saveAccess.Highscores.level6[9];
                        break;
                    }
                // Level 7 table, same layout; this is the last value the switch handles.
                case 7:
                    {
                        info[0] = "1     " + ScreenManager.saveAccess.Highscores.level7[0];
                        info[1] = "2     " + ScreenManager.saveAccess.Highscores.level7[1];
                        info[2] = "3     " + ScreenManager.saveAccess.Highscores.level7[2];
                        info[3] = "4     " + ScreenManager.saveAccess.Highscores.level7[3];
                        info[4] = "5     " + ScreenManager.saveAccess.Highscores.level7[4];
                        info[5] = "6     " + ScreenManager.saveAccess.Highscores.level7[5];
                        info[6] = "7     " + ScreenManager.saveAccess.Highscores.level7[6];
                        info[7] = "8     " + ScreenManager.saveAccess.Highscores.level7[7];
                        info[8] = "9     " + ScreenManager.saveAccess.Highscores.level7[8];
                        info[9] = "10    " + ScreenManager.saveAccess.Highscores.level7[9];
                        break;
                    }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.Game.GraphicsDevice.Viewport;
            // The top row's y is a quarter of the viewport width, not its height. At 1280 by 720
            // that places it at y 320, with x at 640.
            Vector2 position = new Vector2(viewport.Width / 2, ScreenManager.Game.GraphicsDevice.Viewport.Width / 4);
            // Alpha follows the transition, and the NonPremultiplied blend used below makes that
            // alpha take effect.
            Color textColor = new Color(200, 200, 150, (int)TransitionAlpha);
            float scale = 1f;
            // Animate the title coming in.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // Any state other than TransitionOn, including fully active, uses the rightward shift;
            // while active the position is 0, so the shift is 0 as well.
            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;
            // Draw the title.
            ScreenManager.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // Rows are spaced Viewport.Height / 20 apart using integer division. At a height of
            // 720 that is 36 pixels, so row 9 sits 324 pixels below row 0.
            for (int i = 0; i < 10; i++)
            {
                // Half the full row width becomes the first origin, placing the row's centre near
                // position.X. After each character the origin's X drops by that character's width
                // plus 2, which moves the next character right. For example, a 200-pixel row
                // starts at origin 100; a 14-pixel '1' then moves the origin to 84.
                Vector2 fontOrigin = ScreenManager.Font.MeasureString(info[i]) / 2;
                foreach (char c in info[i])
                {
                    // Shadow pass: dark grey in Font, drawn one pixel below the main text.
                    ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(0, 1 + ScreenManager.Game.GraphicsDevice.Viewport.Height / 20 * i), new Color(50, 50, 50, (int)TransitionAlpha),0f, fontOrigin, scale, SpriteEffects.None, 0);
                    // Main pass in Font2, although the spacing step is measured with Font for both
                    // passes.
                    ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(0, ScreenManager.Game.GraphicsDevice.Viewport.Height / 20 * i), textColor,0f, fontOrigin, scale, SpriteEffects.None, 0);
                    fontOrigin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
                }
            }

            // The batch ends before base.Draw, so whatever the base draws is outside this batch.
            ScreenManager.SpriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
