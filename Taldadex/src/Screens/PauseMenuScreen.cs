/*
 * Shows a two-entry pause menu, Resume Game and Quit Game, over the gameplay screen, holding each
 * player's score and flag as passed to the constructor. Resume closes the menu. Quit opens a
 * confirmation box, and accepting it ends the session. Ending the session adds the flagged scores
 * to the running session total, inserts the two players' combined score into the current level's
 * ten-entry table, and inserts the session total into the overall ten-entry table. It then saves,
 * clears the session fields on the ScreenManager, and goes back to the background and main menu
 * through a LoadingScreen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Taldadex.Screens
{
    /// <summary>
    /// Pause menu shown over the gameplay screen. The user can resume the game
    /// or quit the session, which records the scores and returns to the main menu.
    /// </summary>
    internal class PauseMenuScreen : MenuScreen
    {
        /// <summary>
        /// s1 and s2 hold the first and second player's scores as given to the constructor, and a1
        /// and a2 decide whether each of those scores is added to ScreenManager.SessionScore when
        /// the session ends.
        /// </summary>
        int s1 { get; set; }
        int s2 { get; set; }
        int l1 { get; set; }
        int l2 { get; set; }
        bool a1 { get; set; }
        bool a2 { get; set; }
        public PauseMenuScreen(int score1, int live1, bool p1A, int score2, int live2, bool p2A)
            : base("Paused")
        {


            s1 = score1;
            l1 = live1;
            s2 = score2;
            l2 = live2;
            a1 = p1A;
            a2 = p2A;

            // Create our menu entries.
            MenuEntry resumeGameMenuEntry = new MenuEntry("Resume Game");
            MenuEntry quitGameMenuEntry = new MenuEntry("Quit Game");

            // MenuScreen's event-handler form of OnCancel is attached here, so choosing Resume
            // Game exits this menu the same way B or Back does.
            resumeGameMenuEntry.Selected += OnCancel;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            MenuEntries.Add(resumeGameMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }
        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);
        }

        void QuitGameMenuEntrySelected(object sender, EventArgs e)
        {
            // Quitting happens only through the Accepted event, so declining the box leaves the
            // pause menu and the game underneath as they were.
            MessageBoxScreen confirmQuitMessageBox =
                new MessageBoxScreen("Are you sure you want to end this session");
            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;
            ScreenManager.AddScreen(confirmQuitMessageBox);
        }

        void ConfirmQuitMessageBoxAccepted(object sender, EventArgs e)
        {
            // On the Vortex level nothing is added to the session total. On any other level only
            // scores whose flag is set count. For example, s1 300 with a1 true and s2 200 with a2
            // false adds 300 to SessionScore.
            if (ScreenManager.Level != (int)Levels.Vortex)
            {
            if (a1)
            {
                ScreenManager.SessionScore += s1;
            }
            if (a2)
            {
                ScreenManager.SessionScore += s2;
            }
            }
            // The level table always gets the sum of both scores, whatever a1 and a2 say. With the
            // numbers above, 300 + 200 = 500 is what gets ranked.
            int current = s1 + s2;

            bool passed = false;

            // previous carries the value pushed out of one slot into the next, and store briefly
            // holds the value being overwritten there.
            int previous = 0;
            int store = 0;

            // Each Levels value picks its own table, Levels.One through Six for level1 through
            // level6 and Vortex for level7. A Level matching no case leaves every table unchanged.
            switch (ScreenManager.Level)
            {
                case (int)Levels.One:
                    // This inserts into a table kept highest first. The first slot holding less
                    // than current takes current, and every later slot takes the value above it,
                    // so the lowest entry drops off the end. For example, [50, 40, 30, 20, …] with
                    // current 35 becomes [50, 40, 35, 30, 20, …]. A score equal to an entry goes
                    // below it, since only a strictly smaller entry is replaced. If no entry is
                    // smaller, the table is left alone.
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level1[i] < current && !passed)
                        {
                            passed = true;
                            previous = ScreenManager.saveAccess.Highscores.level1[i];
                            ScreenManager.saveAccess.Highscores.level1[i] = current;
                        }
                        else if (passed)
                        {
                            store = ScreenManager.saveAccess.Highscores.level1[i];
                            ScreenManager.saveAccess.Highscores.level1[i] = previous;
                            previous = store;
                        }

                    }
                    break;
                case (int)Levels.Two:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level2[i] < current && !passed)
                        {
                            passed = true;
                            previous = ScreenManager.saveAccess.Highscores.level2[i];
                            ScreenManager.saveAccess.Highscores.level2[i] = current;
                        }
                        else if (passed)
                        {
                            store = ScreenManager.saveAccess.Highscores.level2[i];
                            ScreenManager.saveAccess.Highscores.level2[i] = previous;
                            previous = store;
                        }

                    }
                    break;
                case (int)Levels.Three:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level3[i] < current && !passed)
                        {
                            passed = true;
                            previous = ScreenManager.saveAccess.Highscores.level3[i];
                            ScreenManager.saveAccess.Highscores.level3[i] = current;
                        }
                        else if (passed)
                        {
                            store = ScreenManager.saveAccess.Highscores.level3[i];
                            ScreenManager.saveAccess.Highscores.level3[i] = previous;
                            previous = store;
                        }

                    }
                    break;
                case (int)Levels.Four:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level4[i] < current && !passed)
                        {
                            passed = true;
                            previous = ScreenManager.saveAccess.Highscores.level4[i];
                            ScreenManager.saveAccess.Highscores.level4[i] = current;
                        }
                        else if (passed)
                        {
                            store = ScreenManager.saveAccess.Highscores.level4[i];
                            ScreenManager.saveAccess.Highscores.level4[i] = previous;
                            previous = store;
                        }

                    }
                    break;
                case (int)Levels.Five:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level5[i] < current && !passed)
                        {
                            passed = true;
                            previous = ScreenManager.saveAccess.Highscores.level5[i];
                            ScreenManager.saveAccess.Highscores.level5[i] = current;
                        }
                        else if (passed)
                        {
                            store = ScreenManager.saveAccess.Highscores.level5[i];
                            ScreenManager.saveAccess.Highscores.level5[i] = previous;
                            previous = store;
                        }

                    }
                    break;
                case (int)Levels.Six:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level6[i] < current && !passed)
                        {
                            passed = true;
                            previous = ScreenManager.saveAccess.Highscores.level6[i];
                            ScreenManager.saveAccess.Highscores.level6[i] = current;
                        }
                        else if (passed)
                        {
                            store = ScreenManager.saveAccess.Highscores.level6[i];
                            ScreenManager.saveAccess.Highscores.level6[i] = previous;
                            previous = store;
                        }

                    }
                    break;
                case (int)Levels.Vortex:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level7[i] < current && !passed)
                        {
                            passed = true;
                            previous = ScreenManager.saveAccess.Highscores.level7[i];
                            ScreenManager.saveAccess.Highscores.level7[i] = current;
                        }
                        else if (passed)
                        {
                            store = ScreenManager.saveAccess.Highscores.level7[i];
                            ScreenManager.saveAccess.Highscores.level7[i] = previous;
                            previous = store;
                        }

                    }
                    break;
            }
            // These are reset so the overall table starts its own insertion pass from scratch
            // rather than carrying state over from the level table.
            passed = false;
            previous = 0;
            store = 0;
            // The overall table uses the same insertion pass with the running SessionScore, and
            // the Vortex level skips it, the same as the session total above.
            if (ScreenManager.Level != (int)Levels.Vortex)
            {
            for (int j = 0; j < 10; j++)
            {
                if (ScreenManager.saveAccess.TotalHighscore[j] < ScreenManager.SessionScore && !passed)
                {
                    passed = true;
                    previous = ScreenManager.saveAccess.TotalHighscore[j];
                    ScreenManager.saveAccess.TotalHighscore[j] = ScreenManager.SessionScore;
                }
                else if(passed)
                {
                    store = ScreenManager.saveAccess.TotalHighscore[j];
                    ScreenManager.saveAccess.TotalHighscore[j] = previous;
                    previous = store;
                }
               
            }
            }
            // SaveData may write at once. If it has no connected device, it starts the storage
            // selector instead and finishes the write on later frames, when ScreenManager.Update
            // sees storageShow.
            ScreenManager.SaveData();
            
            ScreenManager.CombinedTotal = ScreenManager.saveAccess.Highscores.level1[0] + ScreenManager.saveAccess.Highscores.level2[0] + ScreenManager.saveAccess.Highscores.level3[0] + ScreenManager.saveAccess.Highscores.level4[0] + ScreenManager.saveAccess.Highscores.level5[0] + ScreenManager.saveAccess.Highscores.level6[0];
            ScreenManager.Highscore = ScreenManager.saveAccess.TotalHighscore[0];

            // Zeroing these fields makes the next session start with no score, no difficulty and
            // Level 0.
            ScreenManager.SessionScore = 0;
            ScreenManager.CombinedTotal = 0;
            ScreenManager.Difficulty = 0;
            ScreenManager.Highscore = 0;
            ScreenManager.HighScoreNumber = 0;
            ScreenManager.Level = 0;

            // ExitScreen is called on every current screen, gameplay included, and false means no
            // "Loading" text is drawn for this quick switch to the menus.
            LoadingScreen.Load(ScreenManager, false, new BackgroundScreen(), new MainMenuScreen());
        }

        /// <summary>
        /// Draws the pause menu screen. This darkens down the gameplay screen
        /// that is underneath us, and then chains to the base MenuScreen.Draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(255);

            // FadeBackBufferToBlack is called with alpha 255, which tints the full-screen texture
            // opaque black, so the gameplay beneath is covered before the menu is drawn rather
            // than dimmed.
            base.Draw(gameTime);
        }
    }
}
