using System;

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
        public MainMenuScreen()
            : base("Main Menu")
        {
            MenuEntry highscoresMenuEntry = new MenuEntry("High Scores");
            MenuEntry controlsMenuEntry = new MenuEntry("Controls");
            MenuEntry settingsMenuEntry = new MenuEntry("Settings");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");

            highscoresMenuEntry.Selected += HighscoresMenuEntrySelected;
            controlsMenuEntry.Selected += ControlsMenuEntrySelected;
            settingsMenuEntry.Selected += SettingsMenuEntrySelected;
            exitMenuEntry.Selected += OnCancel;

            MenuEntries.Add(highscoresMenuEntry);
            MenuEntries.Add(controlsMenuEntry);
            MenuEntries.Add(settingsMenuEntry);
            MenuEntries.Add(exitMenuEntry);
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
