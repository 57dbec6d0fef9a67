#region File Description
//-----------------------------------------------------------------------------
// LevelCompleteScreen.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using TaldaDexLibrary;
#endregion

namespace Taldadex.Screens
{
    /// <summary>
    /// The level complete screen comes up after a level has been finished,
    /// tallying the scores and giving the player options to go on or quit.
    /// </summary>
    class LevelCompleteScreen : MenuScreen
    {           
        #region Variables

        /// <summary>
        /// Sum of the level score and lives points of each active player, built up in LoadContent.
        /// It is the value inserted into the level's high-score table and added to the session
        /// total.
        /// </summary>
        private int totalScore = 0;
        /// <summary>
        /// Session total from before this level, copied in LoadContent (left at 0 on the Vortex).
        /// During the last tally phase Update counts it down while the total counts up, and it is
        /// drawn as "Session Score".
        /// </summary>
        private int sessionScore = 0;
        /// <summary>
        /// Seconds gathered since the last tally step. Update resets it to zero after each step.
        /// </summary>
        private float tscoreTimer = 0;
        /// <summary>
        /// Raw level scores from the constructor. They are never changed, and Update uses them as
        /// the first two phase boundaries of the tally.
        /// </summary>
        private int s1 = 0;
        private int s2 = 0;
        /// <summary>
        /// Lives counts from the constructor. For an active player, LoadContent replaces the count
        /// with lives × 1000, clamped at 0. Update then uses these points as the third and fourth
        /// phase boundaries.
        /// </summary>
        private int l1 = 0;
        private int l2 = 0;
        /// <summary>
        /// Whether each player's scores count toward totalScore.
        /// </summary>
        private bool a1 = false;
        private bool a2 = false;
        /// <summary>
        /// Level scores shown on screen. They start equal to s1 and s2 for active players, and
        /// Update counts each down to 0 as its points move into scoreTally.
        /// </summary>
        private int p1s = 0;
        private int p2s = 0;
        /// <summary>
        /// Lives points shown on screen. Update counts them down the same way as p1s and p2s.
        /// </summary>
        private int p1ls = 0;
        private int p2ls = 0;
        /// <summary>
        /// Animated total shown beside "Total Score". It rises by 111 per step through each phase
        /// in turn.
        /// </summary>
        private int scoreTally = 0;
        #endregion

        #region Initialization
        /// <summary>
        /// Constructor.
        /// </summary>
        public LevelCompleteScreen(int score1, int live1, bool p1A, int score2, int live2, bool p2A) 
            : base("Level Complete")
        {

            // Stores the raw inputs only. Scoring, high scores and menu building wait for
            // LoadContent, because that work needs ScreenManager.
            s1 = score1;
            s2 = score2;
            l1 = live1;
            l2 = live2;
            a1 = p1A;
            a2 = p2A;
        }

        /// <summary>
        /// The finished level's table must be chosen before ScreenManager.Level is advanced, and
        /// the unlock check must come after the advance, because it compares against the new level.
        /// The order of the blocks below keeps both right.
        /// </summary>
        public override void LoadContent()
        {
            // Resets the animation so the tally starts again from zero each time content loads.
            scoreTally = 0;
            tscoreTimer = 0;
            
            if (a1)
            {
                p1s = s1;
                // Turns lives into points, so 3 lives become 3000. A negative lives count clamps
                // to 0, so -1 gives -1000 and then 0, and never subtracts from the total.
                l1 *= 1000;
                if (l1 < 0)
                {
                    l1 = 0;
                }
                p1ls = l1;
                // For example, a level score of 4200 with 3 lives adds 4200 + 3000 = 7200.
                totalScore += p1s + p1ls;
            }

            if (a2)
            {
                p2s = s2;
                l2 *= 1000;
                if (l2 < 0)
                {
                    l2 = 0;
                }
                p2ls = l2;
                totalScore += p2s + p2ls;
            }

            // Skipped on the Vortex. There, sessionScore stays 0, the session total is unchanged,
            // and Update's session phase never runs.
            if (ScreenManager.Level != (int)Levels.Vortex)
            {
                // Captured before the addition, so it holds the previous session total that Update
                // counts down.
                sessionScore = ScreenManager.SessionScore;
                ScreenManager.SessionScore += totalScore;
            }


            // Insertion state for the top-ten table. stored marks that the new score is placed,
            // and store1 carries the entry being pushed down one slot.
            bool stored = false;
            int store1 = 0;
            int store2 = 0;

            // The table is chosen by the finished level; the Vortex uses level7. Each case inserts
            // totalScore into a top-ten list kept in descending order.
            switch (ScreenManager.Level)
            {
                case (int)Levels.One:
                    // Example: for [500, 400, 300, …] and a total of 450, slot 0 stays, slot 1
                    // becomes 450, and 400 moves to slot 2. Each later entry shifts down one
                    // place, and the old tenth entry is dropped.
                    for (int i = 0; i < 10; i++)
                    {
                        // Strict < places a new score below any equal entry. If no entry is lower,
                        // stored stays false and the table is unchanged.
                        if (ScreenManager.saveAccess.Highscores.level1[i] < totalScore && !stored)
                        {
                            stored = true;
                            store1 = ScreenManager.saveAccess.Highscores.level1[i];
                            ScreenManager.saveAccess.Highscores.level1[i] = totalScore;
                        }
                        else if (stored)
                        {
                            // Swaps through store2, so each slot takes the value displaced from
                            // the slot above.
                            store2 = ScreenManager.saveAccess.Highscores.level1[i];
                            ScreenManager.saveAccess.Highscores.level1[i] = store1;
                            store1 = store2;
                        }
                    }
                    break;
                // The same insertion as for level One, on this level's own table.
                case (int)Levels.Two:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level2[i] < totalScore && !stored)
                        {
                            stored = true;
                            store1 = ScreenManager.saveAccess.Highscores.level2[i];
                            ScreenManager.saveAccess.Highscores.level2[i] = totalScore;
                        }
                        else if (stored)
                        {
                            store2 = ScreenManager.saveAccess.Highscores.level2[i];
                            ScreenManager.saveAccess.Highscores.level2[i] = store1;
                            store1 = store2;
                        }
                    }
                    break;
                case (int)Levels.Three:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level3[i] < totalScore && !stored)
                        {
                            stored = true;
                            store1 = ScreenManager.saveAccess.Highscores.level3[i];
                            ScreenManager.saveAccess.Highscores.level3[i] = totalScore;
                        }
                        else if (stored)
                        {
                            store2 = ScreenManager.saveAccess.Highscores.level3[i];
                            ScreenManager.saveAccess.Highscores.level3[i] = store1;
                            store1 = store2;
                        }
                    }
                    break;
                case (int)Levels.Four:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level4[i] < totalScore && !stored)
                        {
                            stored = true;
                            store1 = ScreenManager.saveAccess.Highscores.level4[i];
                            ScreenManager.saveAccess.Highscores.level4[i] = totalScore;
                        }
                        else if (stored)
                        {
                            store2 = ScreenManager.saveAccess.Highscores.level4[i];
                            ScreenManager.saveAccess.Highscores.level4[i] = store1;
                            store1 = store2;
                        }
                    }
                    break;
                case (int)Levels.Five:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level5[i] < totalScore && !stored)
                        {
                            stored = true;
                            store1 = ScreenManager.saveAccess.Highscores.level5[i];
                            ScreenManager.saveAccess.Highscores.level5[i] = totalScore;
                        }
                        else if (stored)
                        {
                            store2 = ScreenManager.saveAccess.Highscores.level5[i];
                            ScreenManager.saveAccess.Highscores.level5[i] = store1;
                            store1 = store2;
                        }
                    }
                    break;
                case (int)Levels.Six:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level6[i] < totalScore && !stored)
                        {
                            stored = true;
                            store1 = ScreenManager.saveAccess.Highscores.level6[i];
                            ScreenManager.saveAccess.Highscores.level6[i] = totalScore;
                        }
                        else if (stored)
                        {
                            store2 = ScreenManager.saveAccess.Highscores.level6[i];
                            ScreenManager.saveAccess.Highscores.level6[i] = store1;
                            store1 = store2;
                        }
                    }
                    break;
                // Vortex results go into level7, which the CombinedTotal sum below leaves out.
                case (int)Levels.Vortex:
                    for (int i = 0; i < 10; i++)
                    {
                        if (ScreenManager.saveAccess.Highscores.level7[i] < totalScore && !stored)
                        {
                            stored = true;
                            store1 = ScreenManager.saveAccess.Highscores.level7[i];
                            ScreenManager.saveAccess.Highscores.level7[i] = totalScore;
                        }
                        else if (stored)
                        {
                            store2 = ScreenManager.saveAccess.Highscores.level7[i];
                            ScreenManager.saveAccess.Highscores.level7[i] = store1;
                            store1 = store2;
                        }
                    }
                    break;
            }

            // This default entry is added only if neither block below replaces it, that is, only
            // if the advanced level matches no case in the switch.
            MenuEntry level1 = new MenuEntry("Level 1 - The Last Saviour");

            // On Agent difficulty, finishing level Six moves straight to the Vortex. Its entry is
            // offered here, since the block below only advances levels below 6.
            if (ScreenManager.Difficulty == (int)LevelMode.Agent && ScreenManager.Level == (int)Levels.Six)
            {
                // Level now names the Vortex, so NextLevelSelected opens the Vortex info screen
                // when this entry is chosen.
                ScreenManager.Level++;
                level1 = new MenuEntry("The Vortex");
                level1.Selected += NextLevelSelected;
                MenuEntries.Add(level1);
            }

            // Only levels below 6 advance here. After level Six on Cadet or Officer, or after the
            // Vortex, the screen offers only the main menu.
            if (ScreenManager.Level < 6)
            {
                // The advance happens before the entry is built. The entry, NextLevelSelected and
                // the unlock check all read the next level, not the finished one.
                ScreenManager.Level++;
                switch (ScreenManager.Level)
                {
                    case (int)Levels.One:
                        level1 = new MenuEntry("Level 1   The Last Saviour");
                        break;
                    case (int)Levels.Two:
                        level1 = new MenuEntry("Level 2   Over the Jungle");
                        break;
                    case (int)Levels.Three:
                        // In trial mode, Level is stepped back. Example: finishing Level 2 in
                        // trial gives Three, then Two again, so the entry and the info screen both
                        // offer Level 2 to replay.
                        if (!Guide.IsTrialMode)
                        {
                            level1 = new MenuEntry("Level 3   Station Rescue");
                        }
                        else
                        {
                            level1 = new MenuEntry("Level 2   Over the Jungle");
                            ScreenManager.Level--;
                        }
                        break;
                    case (int)Levels.Four:
                        if (!Guide.IsTrialMode)
                        {
                            level1 = new MenuEntry("Level 4   Another Galaxy");
                        }
                        else
                        {
                            level1 = new MenuEntry("Level 2   Over the Jungle");
                            ScreenManager.Level--;
                        }
                        break;
                    case (int)Levels.Five:
                        if (!Guide.IsTrialMode)
                        {
                            level1 = new MenuEntry("Level 5   To the Mother Ship");
                        }
                        else
                        {
                            level1 = new MenuEntry("Level 2   Over the Jungle");
                            ScreenManager.Level--;
                        }
                        break;
                    case (int)Levels.Six:
                        if (!Guide.IsTrialMode)
                        {
                            level1 = new MenuEntry("Level 6   Alien Infestation");
                        }
                        else
                        {
                            level1 = new MenuEntry("Level 2   Over the Jungle");
                            ScreenManager.Level--;
                        }
                        break;
                }
                // The handler is attached after the switch, so whichever entry was created gets
                // it.
                level1.Selected += NextLevelSelected;
                MenuEntries.Add(level1);
            }
            // The stored progress for the current difficulty rises by one only when the advanced
            // Level exceeds it. Replaying an earlier level leaves it as is.
            switch (ScreenManager.Difficulty)
            {
                case (int)LevelMode.Cadet:
                    if (ScreenManager.Level > ScreenManager.SaveAccess.ActiveEasyLevel)
                    {
                        ScreenManager.SaveAccess.ActiveEasyLevel++;
                    }
                    break;
                case (int)LevelMode.Officer:
                    if (ScreenManager.Level > ScreenManager.SaveAccess.ActiveNormalLevel)
                    {
                        ScreenManager.SaveAccess.ActiveNormalLevel++;
                    }
                    break;
                case (int)LevelMode.Agent:
                    if (ScreenManager.Level > ScreenManager.SaveAccess.ActiveHardLevel)
                    {
                        ScreenManager.SaveAccess.ActiveHardLevel++;
                    }
                    break;
            }
                // Runs after both the high-score insertion and the unlock, so both are written in
                // one save. The session total reaches TotalHighscore only through the Main Menu
                // confirmation.
                ScreenManager.SaveData();            

            // Sum of the best entry of each table from level1 to level6. Vortex scores in level7
            // are not part of it.
            ScreenManager.CombinedTotal = ScreenManager.saveAccess.Highscores.level1[0] + ScreenManager.saveAccess.Highscores.level2[0] + ScreenManager.saveAccess.Highscores.level3[0] + ScreenManager.saveAccess.Highscores.level4[0] +
                ScreenManager.saveAccess.Highscores.level5[0] + ScreenManager.saveAccess.Highscores.level6[0];

            // Best recorded session total, the top entry of TotalHighscore.
            ScreenManager.Highscore = ScreenManager.saveAccess.TotalHighscore[0];

            // Added after any next-level entry, so it always appears last in the menu.
            MenuEntry backMenuEntry = new MenuEntry("Main Menu");

            backMenuEntry.Selected += BackSelected;

            MenuEntries.Add(backMenuEntry);

            // Called after all entries are added to MenuEntries.
            base.LoadContent();
        }
        
        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the menu is cancelled.
        /// </summary>
        protected override void OnCancel()
        {
            // Cancelling asks for confirmation before leaving the session.
            const string message = "Are you sure you want to end this session";
            
            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen(message);
                      
            // Accepting runs ConfirmExitMessageBoxAccepted.
            confirmQuitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;
            
            ScreenManager.AddScreen(confirmQuitMessageBox);            
        }

       
        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to end this session" message box. This uses the loading screen to
        /// transition from the game back to the main menu screen.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, EventArgs e)
        {
            // Goes straight to the main menu. Unlike ConfirmQuitMessageBoxAccepted, it records no
            // session score in TotalHighscore and clears no ScreenManager state.
            LoadingScreen.Load(ScreenManager, false, new GameScreen[] { new BackgroundScreen(), new MainMenuScreen() });
        }

        /// <summary>
        /// Reads ScreenManager.Level, which LoadContent has already advanced, and adds a
        /// LevelInfoScreen on top of this screen. In trial mode, Three onward and the Vortex fall
        /// back to the Level 2 info screen.
        /// </summary>
        void NextLevelSelected(object sender, EventArgs e)
        {

            switch (ScreenManager.Level)
            {
                case (int)Levels.One:
                    ScreenManager.AddScreen(new LevelInfoScreen("Level 1   The Last Saviour"));                 
                    break;
                case (int)Levels.Two:
                    ScreenManager.AddScreen(new LevelInfoScreen("Level 2   Over the Jungle"));                   
                    break;
                case (int)Levels.Three:
                    if (!Guide.IsTrialMode)
                    {
                        ScreenManager.AddScreen(new LevelInfoScreen("Level 3   Station Rescue"));                        
                    }
                    else
                    {
                        ScreenManager.AddScreen(new LevelInfoScreen("Level 2   Over the Jungle"));                       
                    }
                    break;
                case (int)Levels.Four:
                    if (!Guide.IsTrialMode)
                    {
                        ScreenManager.AddScreen(new LevelInfoScreen("Level 4   Another Galaxy"));
                    }
                    else
                    {
                        ScreenManager.AddScreen(new LevelInfoScreen("Level 2   Over the Jungle"));                        
                    }
                    break;
                case (int)Levels.Five:
                    if (!Guide.IsTrialMode)
                    {
                        ScreenManager.AddScreen(new LevelInfoScreen("Level 5   To the Mother Ship"));                       
                    }
                    else
                    {
                        ScreenManager.AddScreen(new LevelInfoScreen("Level 2   Over the Jungle"));                        
                    }
                    break;
                case (int)Levels.Six:
                    if (!Guide.IsTrialMode)
                    {
                        ScreenManager.AddScreen(new LevelInfoScreen("Level 6   Alien Infestation"));
                    }
                    else
                    {
                        ScreenManager.AddScreen(new LevelInfoScreen("Level 2   Over the Jungle"));                        
                    }
                    break;
                case (int)Levels.Vortex:
                    if (!Guide.IsTrialMode)
                    {
                        ScreenManager.AddScreen(new LevelInfoScreen("The Vortex"));                       
                    }
                    else
                    {
                        ScreenManager.AddScreen(new LevelInfoScreen("Level 2   Over the Jungle"));                        
                    }
                    break;
            }
        }

        void BackSelected(object sender, EventArgs e)
        {
            // Prompt for the Main Menu entry. Accepting runs ConfirmQuitMessageBoxAccepted.
            const string message = "Are you sure  Current session score will be reset";

            MessageBoxScreen confirmEndMessageBox = new MessageBoxScreen(message);

            confirmEndMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmEndMessageBox);
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// current session score will be reset" message box. This stores the
        /// session score and returns to the main menu screen.
        /// </summary>
        void ConfirmQuitMessageBoxAccepted(object sender, EventArgs e)
        {            
            // Inserts the session total into the top-ten TotalHighscore list with the same shift
            // as the level tables. Example: [9000, 7000, …] with a session of 8000 becomes [9000,
            // 8000, 7000, …].
            bool stored = false;
            int store1 = 0;
            int store2 = 0;

            for (int i = 0; i < 10; i++)
            {
                if (ScreenManager.saveAccess.TotalHighscore[i] < ScreenManager.SessionScore && !stored)
                {
                    stored = true;
                    store1 = ScreenManager.saveAccess.TotalHighscore[i];
                    ScreenManager.saveAccess.TotalHighscore[i] = ScreenManager.SessionScore;
                }
                else if (stored)
                {
                    store2 = ScreenManager.saveAccess.TotalHighscore[i];
                    ScreenManager.saveAccess.TotalHighscore[i] = store1;
                    store1 = store2;
                }
            }

            // Saves before the reset below, so the new session entry is written.
            ScreenManager.SaveData();

            // Clears session, difficulty, level and high-score state so the next session starts
            // from zero.
            ScreenManager.SessionScore = 0;
            ScreenManager.CombinedTotal = 0;
            ScreenManager.Difficulty = 0;
            ScreenManager.Highscore = 0;
            ScreenManager.HighScoreNumber = 0;
            ScreenManager.Level = 0;
            // The loading screen swaps in a background screen and the main menu.
            LoadingScreen.Load(ScreenManager, false, new BackgroundScreen(), new MainMenuScreen());


        }

        #endregion
  
        #region Update and Draw
        /// <summary>
        /// Runs the score tally one step at a time: player 1 level score, player 2 level score,
        /// player 1 lives, player 2 lives, then the previous session total. Each step moves 111
        /// points from the shown value into scoreTally.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {           
            tscoreTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
            
            // At most one step per call, because the timer resets below after any step. The tally
            // can't move faster than the update rate.
            if (tscoreTimer > 0.01f)
            {
                // Phase 1. Example with s1 = 250: the tally goes 111, then 222, then 333. That
                // overshoots, so it clamps to 250 and p1s to 0.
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
                else if (scoreTally < (s1 + s2))
                {
                    // Phase 2. The boundaries are cumulative, so this runs only once the tally has
                    // reached s1 and stops at s1 + s2.
                    scoreTally += 111;
                    p2s -= 111;
                    if (scoreTally > (s1 + s2))
                    {
                        scoreTally = (s1 + s2);
                        p2s = 0;
                    }
                }
                else if (scoreTally < (s1 + s2 + l1))
                {
                    // Lives phases use l1 and l2 as rewritten by LoadContent, that is, points
                    // rather than the lives count.
                    scoreTally += 111;
                    p1ls -= 111;
                    if (scoreTally > (s1 + s2 + l1))
                    {
                        scoreTally = (s1 + s2 + l1);
                        p1ls = 0;
                    }
                }
                else if (scoreTally < (s1 + s2 + l1 + l2))
                {
                    scoreTally += 111;
                    p2ls -= 111;
                    if (scoreTally > (s1 + s2 + l1 + l2))
                    {
                        scoreTally = (s1 + s2 + l1 + l2);
                        p2ls = 0;
                    }
                }
                else if (scoreTally < ScreenManager.SessionScore && sessionScore > 0)
                {
                    // With both players active, the four phases end at totalScore. The remaining
                    // gap to SessionScore then equals the previous session. Example: a previous
                    // 5000 plus 7200 means counting from 7200 to 12200 while sessionScore falls to
                    // 0.
                    scoreTally += 111;
                    sessionScore -= 111;
                    if (scoreTally > ScreenManager.SessionScore)
                    {
                        scoreTally = ScreenManager.SessionScore;
                        sessionScore = 0;
                    }
                }               

                // Reset even when no phase ran.
                tscoreTimer = 0;
            }
            // Runs a garbage collection on every Update call, whether or not a tally step
            // happened.
            GC.Collect();
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Draws the level complete screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Center the menu position.
            Vector2 position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2, ScreenManager.GraphicsDevice.Viewport.Height / 2);
            // Grey text using the transition alpha. The NonPremultiplied blend below lets that
            // alpha fade the text.
            Color menuColor = new Color(150, 150, 150, (int)TransitionAlpha);
            // Make the menu slide into place during transitions, using a
            // power curve to make things look more interesting.
            float scaleMod = 1.0f;

            // Squaring eases the slide. A TransitionPosition of 0.5 gives 0.25, which is 64 pixels
            // left while coming on or 128 pixels right while going off.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;
            
            // NonPremultiplied blending uses the straight alpha in the colors above.
            ScreenManager.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // Draw each menu entry in turn.                            
            string text = "Player 1 Level Score   ";
            // The origin starts at half the label's size. Lowering origin.X after each character
            // moves the next one right by that character's width plus 2 pixels, so the letters are
            // spaced a little wider than the font's own spacing.
            Vector2 origin = ScreenManager.Font.MeasureString(text) / 2;
            foreach (char c in text)
            {
                // A dark shadow is drawn first in Font at +1, +1, then the Font2 text on top of
                // it. Widths are always measured with Font.
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, 1), new Color(50, 50, 50, (int)TransitionAlpha),  0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4, 0), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;                
            }

            // Values sit at center + Width/4 and labels at center - Width/4. On a 1280-wide
            // viewport, that is x = 960 and x = 320 before the slide.
            origin = ScreenManager.Font.MeasureString(p1s.ToString()) / 2;
            foreach (char c in p1s.ToString())
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4, 0), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }

            text = "Player 2 Level Score   ";
            origin = ScreenManager.Font.MeasureString(text) / 2;
            foreach (char c in text)
            {
                // The rows step down by integer fractions of the viewport height. At 720 high, the
                // offsets are 0, 30, 60, 90, 120 and 180.
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.GraphicsDevice.Viewport.Height/24 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4, ScreenManager.GraphicsDevice.Viewport.Height / 24), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }

            origin = ScreenManager.Font.MeasureString(p2s.ToString()) / 2;
            foreach (char c in p2s.ToString())
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.GraphicsDevice.Viewport.Height / 24 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4, ScreenManager.GraphicsDevice.Viewport.Height / 24), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }

            text = "Player 1 Lives Score   ";
            origin = ScreenManager.Font.MeasureString(text) / 2;
            foreach (char c in text)
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.GraphicsDevice.Viewport.Height / 12 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4, ScreenManager.GraphicsDevice.Viewport.Height / 12), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }

            origin = ScreenManager.Font.MeasureString(p1ls.ToString()) / 2;
            foreach (char c in p1ls.ToString())
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.GraphicsDevice.Viewport.Height / 12 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4, ScreenManager.GraphicsDevice.Viewport.Height / 12), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }

            text = "Player 2 Lives Score   ";
            origin = ScreenManager.Font.MeasureString(text) / 2;
            foreach (char c in text)
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.GraphicsDevice.Viewport.Height / 24 * 3 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4, ScreenManager.GraphicsDevice.Viewport.Height / 24 * 3), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }

            origin = ScreenManager.Font.MeasureString(p2ls.ToString()) / 2;
            foreach (char c in p2ls.ToString())
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.GraphicsDevice.Viewport.Height / 24 * 3 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4, ScreenManager.GraphicsDevice.Viewport.Height / 24 * 3), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }

            text = "Session Score   ";
            origin = ScreenManager.Font.MeasureString(text) / 2;
            foreach (char c in text)
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.GraphicsDevice.Viewport.Height / 6 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4, ScreenManager.GraphicsDevice.Viewport.Height / 6), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }

            // Shrinks toward 0 during the session phase; it shows 0 throughout on the Vortex.
            origin = ScreenManager.Font.MeasureString(sessionScore.ToString()) / 2;
            foreach (char c in sessionScore.ToString())
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.GraphicsDevice.Viewport.Height / 6 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4, ScreenManager.GraphicsDevice.Viewport.Height / 6), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }

            text = "Total Score   ";
            origin = ScreenManager.Font.MeasureString(text) / 2;
            foreach (char c in text)
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.GraphicsDevice.Viewport.Height / 4 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(-ScreenManager.GraphicsDevice.Viewport.Width / 4, ScreenManager.GraphicsDevice.Viewport.Height / 4), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }

            // The animated total. It ends at the new session score once every phase has finished,
            // or at the level's own total on the Vortex, which has no session phase.
            origin = ScreenManager.Font.MeasureString(scoreTally.ToString()) / 2;
            // Redrawn each frame from scoreTally, so the digits follow the Update steps.
            foreach (char c in scoreTally.ToString())
            {
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4 + 1, ScreenManager.GraphicsDevice.Viewport.Height / 4 + 1), new Color(50, 50, 50, (int)TransitionAlpha), 0, origin, scaleMod, SpriteEffects.None, 0);
                ScreenManager.SpriteBatch.DrawString(ScreenManager.Font2, c.ToString(), position + new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 4, ScreenManager.GraphicsDevice.Viewport.Height / 4), menuColor, 0, origin, scaleMod, SpriteEffects.None, 0);
                origin.X -= ScreenManager.Font.MeasureString(c.ToString()).X + 2;
            }
                    
            // Ends the batch begun above, covering every label and value.
            ScreenManager.SpriteBatch.End();

            base.Draw(gameTime);                             
        }
        #endregion
    }
}
