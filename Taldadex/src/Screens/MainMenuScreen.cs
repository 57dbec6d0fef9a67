using System;
using Microsoft.Xna.Framework.GamerServices;

namespace Taldadex.Screens
{
    /// <summary>
    /// The main menu. It keeps no state of its own, since a new one is pushed each time a screen
    /// returns to it; everything it shows or changes lives on the ScreenManager. Cancelling asks
    /// before quitting, as the title screen does, because a return from a session removes the
    /// title screen.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        /// <summary>
        /// The briefing titles of levels 1 to 7, as LevelCompleteScreen gives them.
        /// </summary>
        static readonly string[] levelTitles = { "Level 1   The Last Saviour", "Level 2   Over the Jungle", "Level 3   Station Rescue", "Level 4   Another Galaxy", "Level 5   To the Mother Ship", "Level 6   Alien Infestation", "The Vortex" };

        MenuEntry difficultyMenuEntry;
        MenuEntry levelMenuEntry;

        public MainMenuScreen()
            : base("Main Menu")
        {
            MenuEntry missionMenuEntry = new MenuEntry("Start Mission");
            difficultyMenuEntry = new MenuEntry(string.Empty);
            levelMenuEntry = new MenuEntry(string.Empty);
            MenuEntry highscoresMenuEntry = new MenuEntry("High Scores");
            MenuEntry controlsMenuEntry = new MenuEntry("Controls");
            MenuEntry settingsMenuEntry = new MenuEntry("Settings");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");

            missionMenuEntry.Selected += MissionMenuEntrySelected;
            difficultyMenuEntry.Selected += DifficultyMenuEntrySelected;
            levelMenuEntry.Selected += LevelMenuEntrySelected;
            highscoresMenuEntry.Selected += HighscoresMenuEntrySelected;
            controlsMenuEntry.Selected += ControlsMenuEntrySelected;
            settingsMenuEntry.Selected += SettingsMenuEntrySelected;
            exitMenuEntry.Selected += OnCancel;

            MenuEntries.Add(missionMenuEntry);
            MenuEntries.Add(difficultyMenuEntry);
            MenuEntries.Add(levelMenuEntry);
            MenuEntries.Add(highscoresMenuEntry);
            MenuEntries.Add(controlsMenuEntry);
            MenuEntries.Add(settingsMenuEntry);
            MenuEntries.Add(exitMenuEntry);
        }

        public override void LoadContent()
        {
            SetMenuEntryText();

            base.LoadContent();
        }

        /// <summary>
        /// The chosen difficulty: ScreenManager.Difficulty, where 0 (no session) counts as Cadet.
        /// </summary>
        int Difficulty
        {
            get { return Math.Max(ScreenManager.Difficulty, (int)LevelMode.Cadet); }
        }

        /// <summary>
        /// The chosen level: ScreenManager.Level, brought within 1 and the highest level that may
        /// start.
        /// </summary>
        int Level
        {
            get { return Math.Min(Math.Max(ScreenManager.Level, 1), HighestLevel()); }
        }

        /// <summary>
        /// The highest level that may start on the chosen difficulty: the one the save has
        /// unlocked (0 counts as 1), and no more than 2 in trial mode. Only Agent unlocks the
        /// Vortex.
        /// </summary>
        int HighestLevel()
        {
            int level = Difficulty == (int)LevelMode.Cadet ? ScreenManager.SaveAccess.ActiveEasyLevel : Difficulty == (int)LevelMode.Officer ? ScreenManager.SaveAccess.ActiveNormalLevel : ScreenManager.SaveAccess.ActiveHardLevel;
            return Math.Max(1, Guide.IsTrialMode ? Math.Min(level, 2) : level);
        }

        void SetMenuEntryText()
        {
            difficultyMenuEntry.Text = "Difficulty " + (LevelMode)Difficulty;
            levelMenuEntry.Text = levelTitles[Level - 1];
        }

        void DifficultyMenuEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.Difficulty = Difficulty % 3 + 1;
            SetMenuEntryText();
        }

        void LevelMenuEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.Level = Level % HighestLevel() + 1;
            SetMenuEntryText();
        }

        /// <summary>
        /// Starts a session on the chosen difficulty and level, with no carried score; the
        /// briefing reads ScreenManager.Level.
        /// </summary>
        void MissionMenuEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.Difficulty = Difficulty;
            ScreenManager.Level = Level;
            ScreenManager.SessionScore = 0;
            ScreenManager.AddScreen(new LevelInfoScreen(levelTitles[Level - 1]));
        }

        void HighscoresMenuEntrySelected(object sender, EventArgs e)
        {
            // The returns from a session zero these, so they are worked out from the save again,
            // as LoadData does. Only levels 1–6 count toward the combined total.
            ScreenManager.CombinedTotal = ScreenManager.SaveAccess.Highscores.level1[0] + ScreenManager.SaveAccess.Highscores.level2[0] + ScreenManager.SaveAccess.Highscores.level3[0] + ScreenManager.SaveAccess.Highscores.level4[0] + ScreenManager.SaveAccess.Highscores.level5[0] + ScreenManager.SaveAccess.Highscores.level6[0];
            ScreenManager.Highscore = ScreenManager.SaveAccess.TotalHighscore[0];
            ScreenManager.AddScreen(new HighscoresScreen());
        }

        void ControlsMenuEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.AddScreen(new ControllerScreen());
        }

        void SettingsMenuEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.AddScreen(new SettingsMenuScreen());
        }

        protected override void OnCancel()
        {
            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen("Are you sure you want to exit the game");

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox);
        }

        void ConfirmExitMessageBoxAccepted(object sender, EventArgs e)
        {
            ScreenManager.Game.Exit();
        }
    }
}
