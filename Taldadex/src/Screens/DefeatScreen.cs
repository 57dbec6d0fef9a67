/*
 * Ends a level with a scoring summary. LoadContent adds the active players' scores into a level
 * total, folds that into the shared session score except on the Vortex level, inserts the level
 * total into the ten-entry high-score table for the current level, and saves. Update then animates
 * a running tally that drains the per-player and previous-session figures into a total, and Draw
 * prints each figure with a drop shadow. Choosing the menu entry records the session score in the
 * overall table, saves, and resets the shared ScreenManager fields before loading the main menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

using TaldaDexLibrary;

namespace Taldadex.Screens
{
    class DefeatScreen : MenuScreen
    {
        /// <summary>
        /// Sum of the scores of the players whose active flag was set; it is built only in
        /// LoadContent.
        /// </summary>
        int totalScore = 0;
        /// <summary>
        /// Session score as it stood before this level was added. Update counts it down as the
        /// tally absorbs it. On the Vortex level it stays 0, which skips the last tally phase.
        /// </summary>
        int sessionScore;

        /// <summary>
        /// Seconds since the last tally step; it goes back to 0 after each step.
        /// </summary>
        float tscoreTimer = 0.0f;
        int s1;
        int s2;
        bool a1;
        bool a2;
        /// <summary>
        /// Displayed player scores. Each starts at the player's score when that player was active
        /// and is counted down toward 0 while the tally rises.
        /// </summary>
        int p1s = 0;
        int p2s = 0;
        /// <summary>
        /// Running total shown beside Total Score. It grows in steps of 111 up to s1, then to s1 +
        /// s2, then to the shared session score.
        /// </summary>
        int scoreTally = 0;

        /// <summary>
        /// Only stores the scores and active flags; all work that reads ScreenManager happens in
        /// LoadContent.
        /// </summary>
        public DefeatScreen(int score1, bool p1A, int score2, bool p2A)
            : base("Defeat")
        {

            s1 = score1;
            s2 = score2;
            a1 = p1A;
            a2 = p2A;
        }

        public override void LoadContent()
        {
            scoreTally = 0;

            tscoreTimer = 0.0f;

            // An inactive player's score is left out of totalScore, and its displayed value stays
            // 0.
            if (a1)
            {
                p1s = s1;
                totalScore += p1s;
            }

            if (a2)
            {
                p2s = s2;
                totalScore += p2s;
            }

            // Vortex runs add nothing to the session score, so sessionScore keeps its initial 0.
            if (ScreenManager.Level != (int)Levels.Vortex)
            {

                sessionScore = ScreenManager.SessionScore;

                ScreenManager.SessionScore += totalScore;
            }

            // Each case inserts totalScore into one descending ten-entry table. The first slot
            // whose value is strictly lower takes totalScore, and each later slot takes the value
            // that was above it, so the old tenth entry drops off. With [900, 500, 300, ...] and
            // 600, slot 1 becomes 600, slot 2 becomes 500 and slot 3 becomes 300. A score equal to
            // an entry lands below it, and a score no higher than all ten changes nothing.
            bool stop = false;
            int insert1 = 0;
            int insert2 = 0;

            switch (ScreenManager.Level)
            {
                case (int)Levels.One:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level1[i] < totalScore && !stop)
                        {
                            stop = true;
                            insert1 = ScreenManager.saveAccess.Highscores.level1[i];
                            ScreenManager.saveAccess.Highscores.level1[i] = totalScore;
                        }
                        else if (stop)
                        {
                            insert2 = ScreenManager.saveAccess.Highscores.level1[i];

                            ScreenManager.saveAccess.Highscores.level1[i] = insert1;

                            insert1 = insert2;
                        }
                    }
                    break;
                case (int)Levels.Two:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level2[i] < totalScore && !stop)
                        {
                            stop = true;
                            insert1 = ScreenManager.saveAccess.Highscores.level2[i];
                            ScreenManager.saveAccess.Highscores.level2[i] = totalScore;
                        }
                        else if (stop)
                        {
                            insert2 = ScreenManager.saveAccess.Highscores.level2[i];

                            ScreenManager.saveAccess.Highscores.level2[i] = insert1;

                            insert1 = insert2;
                        }
                    }
                    break;
                case (int)Levels.Three:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level3[i] < totalScore && !stop)
                        {
                            stop = true;
                            insert1 = ScreenManager.saveAccess.Highscores.level3[i];
                            ScreenManager.saveAccess.Highscores.level3[i] = totalScore;
                        }
                        else if (stop)
                        {
                            insert2 = ScreenManager.saveAccess.Highscores.level3[i];

                            ScreenManager.saveAccess.Highscores.level3[i] = insert1;

                            insert1 = insert2;
                        }
                    }
                    break;
                case (int)Levels.Four:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level4[i] < totalScore && !stop)
                        {
                            stop = true;
                            insert1 = ScreenManager.saveAccess.Highscores.level4[i];
                            ScreenManager.saveAccess.Highscores.level4[i] = totalScore;
                        }
                        else if (stop)
                        {
                            insert2 = ScreenManager.saveAccess.Highscores.level4[i];

                            ScreenManager.saveAccess.Highscores.level4[i] = insert1;

                            insert1 = insert2;
                        }
                    }
                    break;
                case (int)Levels.Five:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level5[i] < totalScore && !stop)
                        {
                            stop = true;
                            insert1 = ScreenManager.saveAccess.Highscores.level5[i];
                            ScreenManager.saveAccess.Highscores.level5[i] = totalScore;
                        }
                        else if (stop)
                        {
                            insert2 = ScreenManager.saveAccess.Highscores.level5[i];

                            ScreenManager.saveAccess.Highscores.level5[i] = insert1;

                            insert1 = insert2;
                        }
                    }
                    break;
                case (int)Levels.Six:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level6[i] < totalScore && !stop)
                        {
                            stop = true;
                            insert1 = ScreenManager.saveAccess.Highscores.level6[i];
                            ScreenManager.saveAccess.Highscores.level6[i] = totalScore;
                        }
                        else if (stop)
                        {
                            insert2 = ScreenManager.saveAccess.Highscores.level6[i];

                            ScreenManager.saveAccess.Highscores.level6[i] = insert1;

                            insert1 = insert2;
                        }
                    }
                    break;
                // Vortex scores go into the level7 table.
                case (int)Levels.Vortex:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level7[i] < totalScore && !stop)
                        {
                            stop = true;
                            insert1 = ScreenManager.saveAccess.Highscores.level7[i];
                            ScreenManager.saveAccess.Highscores.level7[i] = totalScore;
                        }
                        else if (stop)
                        {
                            insert2 = ScreenManager.saveAccess.Highscores.level7[i];

                            ScreenManager.saveAccess.Highscores.level7[i] = insert1;

                            insert1 = insert2;
                        }
                    }
                    break;
            }

            // Persists the updated level table before the derived totals below are read.
            ScreenManager.SaveData();

            // Sums the top entry of the tables for levels one to six; the level7 table is not part
            // of this total.
            ScreenManager.CombinedTotal = ScreenManager.saveAccess.Highscores.level1[0] + ScreenManager.saveAccess.Highscores.level2[0] + ScreenManager.saveAccess.Highscores.level3[0] + ScreenManager.saveAccess.Highscores.level4[0] + ScreenManager.saveAccess.Highscores.level5[0] + ScreenManager.saveAccess.Highscores.level6[0];

            // Top of the overall table as it stands now, before BackSelected inserts this
            // session's score.
            ScreenManager.Highscore = ScreenManager.saveAccess.TotalHighscore[0];

            // Selecting this entry runs BackSelected; cancelling runs OnCancel instead.
            MenuEntry backMenuEntry = new MenuEntry("Main Menu");
            backMenuEntry.Selected += BackSelected;
            MenuEntries.Add(backMenuEntry);

            base.LoadContent();
        }

        /// <summary>
        /// Returns to the main menu without BackSelected's work. The session score is not entered
        /// in the overall table, and the ScreenManager fields keep their values.
        /// </summary>
        protected override void OnCancel()
        {
            LoadingScreen.Load(ScreenManager, false, new BackgroundScreen(), new MainMenuScreen());
        }

        /// <summary>
        /// Inserts the session score into the ten-entry overall table with the same shift-down rule
        /// LoadContent uses for level tables. It then saves, zeroes the shared session, difficulty,
        /// level and high-score fields, and loads the main menu behind a loading screen.
        /// </summary>
        void BackSelected(object sender, EventArgs e)
        {
            bool stop = false;
            int insert1 = 0;
            int insert2 = 0;

            for (int i = 0; i < 10; i++)
            {
                if (ScreenManager.saveAccess.TotalHighscore[i] < ScreenManager.SessionScore && !stop)
                {
                    stop = true;
                    insert1 = ScreenManager.saveAccess.TotalHighscore[i];
                    ScreenManager.saveAccess.TotalHighscore[i] = ScreenManager.SessionScore;
                }
                else if (stop)
                {
                    insert2 = ScreenManager.saveAccess.TotalHighscore[i];

                    ScreenManager.saveAccess.TotalHighscore[i] = insert1;

                    insert1 = insert2;
                }
            }


            ScreenManager.SaveData();
            // SessionScore is cleared only after it has been written into the table and saved.
            ScreenManager.SessionScore = 0;
            ScreenManager.CombinedTotal = 0;
            ScreenManager.Difficulty = 0;
            ScreenManager.Highscore = 0;
            ScreenManager.HighScoreNumber = 0;
            ScreenManager.Level = 0;
            LoadingScreen.Load(ScreenManager, false, new BackgroundScreen(), new MainMenuScreen());
        }

        /// <summary>
        /// Advances the tally by one step once more than 0.01 seconds have built up. Steps are 111
        /// points and fill three phases in order: up to s1 while draining p1s, up to s1 + s2 while
        /// draining p2s, then up to the shared session score while draining sessionScore. Each
        /// phase clamps on overshoot; with s1 = 250 the tally reads 111, 222, then 250 with p1s at
        /// 0.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            tscoreTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (tscoreTimer > 0.01)
            {
               

             
                if (scoreTally < s1)
                {

                   

                    scoreTally += 111;
                    p1s -= 111;

                    if (scoreTally > s1)
                    {
                        scoreTally = s1;
                        p1s = 0;
                    }
                }
                else if (scoreTally < s1 + s2)
                {


                    scoreTally += 111;
                    p2s -= 111;

                    if (scoreTally > s1 + s2)
                    {
                        scoreTally = s1 + s2;
                        p2s = 0;


                    }


                }
                else if (scoreTally < ScreenManager.SessionScore && sessionScore > 0)
                {

                  

                    scoreTally += 111;
                    sessionScore -= 111;

                    if (scoreTally > ScreenManager.SessionScore)
                    {
                        scoreTally = ScreenManager.SessionScore;
                        sessionScore = 0;

                    }
                }

                // Resetting rather than subtracting drops leftover time, so at most one step
                // happens per call.
                tscoreTimer = 0.0f;
            }



            // Forces a full garbage collection on every call, whatever the timer says.
            GC.Collect();
            
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Draws four rows around the viewport centre. Labels sit a quarter of the viewport width
        /// left of centre and values a quarter right, at heights 0, H/16, H/8 and H/4 below the
        /// centre, where H is the viewport height.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.Game.GraphicsDevice.Viewport;
            Vector2 position = new Vector2(viewport.Width / 2, ScreenManager.Game.GraphicsDevice.Viewport.Height / 2);
            Color textColor = new Color(150, 150, 150, (int)TransitionAlpha);
            float scale = 1.0f;

            // Squaring eases the slide. At TransitionPosition 0.5 the offset is 0.25, which is 64
            // pixels left while coming on and 128 right while going off.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            ScreenManager.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // Each string is drawn one character at a time: first a dark shadow in Font, one pixel
            // down and right, then the character in Font2. The origin starts at half the string's
            // measured size. After each character its X drops by that character's width plus 2,
            // and lowering the origin moves the next glyph right, so glyphs sit 2 pixels further
            // apart than their natural spacing.
            string player1ls = "Player 1 Level Score   ";

            Vector2 fontOrigin = ScreenManager.Font.MeasureString(player1ls) / 2;

            foreach (char c in player1ls)
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(-ScreenManager.Game.GraphicsDevice.Viewport.Width / 4 + 1, +1), new Color(50, 50, 50, (int)TransitionAlpha), 0, fontOrigin, scale, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(-ScreenManager.Game.GraphicsDevice.Viewport.Width / 4, 0), textColor, 0, fontOrigin, scale, SpriteEffects.None, 0);

                fontOrigin.X = fontOrigin.X - (ScreenManager.Font.MeasureString(c.ToString()).X + 2);
            }

            // Values are rebuilt from the fields every frame, so the counting done in Update shows
            // as it happens.
            fontOrigin = ScreenManager.Font.MeasureString(p1s.ToString()) / 2;

            foreach (char c in p1s.ToString())
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(ScreenManager.Game.GraphicsDevice.Viewport.Width / 4 + 1, +1), new Color(50, 50, 50, (int)TransitionAlpha), 0, fontOrigin, scale, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(ScreenManager.Game.GraphicsDevice.Viewport.Width / 4, 0), textColor, 0, fontOrigin, scale, SpriteEffects.None, 0);

                fontOrigin.X = fontOrigin.X - (ScreenManager.Font.MeasureString(c.ToString()).X + 2);
            }


            string player2ls = "Player 2 Level Score   ";

            fontOrigin = ScreenManager.Font.MeasureString(player2ls) / 2;

            foreach (char c in player2ls)
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(-ScreenManager.Game.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.Game.GraphicsDevice.Viewport.Height / 16 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, fontOrigin, scale, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(-ScreenManager.Game.GraphicsDevice.Viewport.Width / 4, ScreenManager.Game.GraphicsDevice.Viewport.Height / 16), textColor, 0, fontOrigin, scale, SpriteEffects.None, 0);

                fontOrigin.X = fontOrigin.X - (ScreenManager.Font.MeasureString(c.ToString()).X + 2);
            }

            fontOrigin = ScreenManager.Font.MeasureString(p2s.ToString()) / 2;

            foreach (char c in p2s.ToString())
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(ScreenManager.Game.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.Game.GraphicsDevice.Viewport.Height / 16 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, fontOrigin, scale, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(ScreenManager.Game.GraphicsDevice.Viewport.Width / 4, ScreenManager.Game.GraphicsDevice.Viewport.Height / 16), textColor, 0, fontOrigin, scale, SpriteEffects.None, 0);

                fontOrigin.X = fontOrigin.X - (ScreenManager.Font.MeasureString(c.ToString()).X + 2);
            }

            string sessionScoreN = "Session Score   ";

            fontOrigin = ScreenManager.Font.MeasureString(sessionScoreN) / 2;

            foreach (char c in sessionScoreN)
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(-ScreenManager.Game.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.Game.GraphicsDevice.Viewport.Height / 8 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, fontOrigin, scale, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(-ScreenManager.Game.GraphicsDevice.Viewport.Width / 4, ScreenManager.Game.GraphicsDevice.Viewport.Height / 8), textColor, 0, fontOrigin, scale, SpriteEffects.None, 0);

                fontOrigin.X = fontOrigin.X - (ScreenManager.Font.MeasureString(c.ToString()).X + 2);
            }

            // Shows sessionScore, the pre-level session amount, as Update drains it.
            fontOrigin = ScreenManager.Font.MeasureString(sessionScore.ToString()) / 2;

            foreach (char c in sessionScore.ToString())
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(ScreenManager.Game.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.Game.GraphicsDevice.Viewport.Height / 8 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, fontOrigin, scale, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(ScreenManager.Game.GraphicsDevice.Viewport.Width / 4, ScreenManager.Game.GraphicsDevice.Viewport.Height / 8), textColor, 0, fontOrigin, scale, SpriteEffects.None, 0);

                fontOrigin.X = fontOrigin.X - (ScreenManager.Font.MeasureString(c.ToString()).X + 2);
            }

            string totalsc = "Total Score   ";

            fontOrigin = ScreenManager.Font.MeasureString(totalsc) / 2;

            foreach (char c in totalsc)
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(-ScreenManager.Game.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.Game.GraphicsDevice.Viewport.Height / 4 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, fontOrigin, scale, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(-ScreenManager.Game.GraphicsDevice.Viewport.Width / 4, ScreenManager.Game.GraphicsDevice.Viewport.Height / 4), textColor, 0, fontOrigin, scale, SpriteEffects.None, 0);

                fontOrigin.X = fontOrigin.X - (ScreenManager.Font.MeasureString(c.ToString()).X + 2);
            }

            // Shows the running tally, not totalScore.
            fontOrigin = ScreenManager.Font.MeasureString(scoreTally.ToString()) / 2;

            foreach (char c in scoreTally.ToString())
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(ScreenManager.Game.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.Game.GraphicsDevice.Viewport.Height / 4 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, fontOrigin, scale, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(ScreenManager.Game.GraphicsDevice.Viewport.Width / 4, ScreenManager.Game.GraphicsDevice.Viewport.Height / 4), textColor, 0, fontOrigin, scale, SpriteEffects.None, 0);

                fontOrigin.X = fontOrigin.X - (ScreenManager.Font.MeasureString(c.ToString()).X + 2);
            }

            ScreenManager.SpriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
