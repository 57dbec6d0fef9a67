using System;

namespace Taldadex.Screens
{
    /// <summary>
    /// Sound and music settings. Each entry switches its ScreenManager setting between On and Off
    /// and shows the current value; the settings are not saved. Cancelling returns to the menu
    /// beneath.
    /// </summary>
    class SettingsMenuScreen : MenuScreen
    {
        MenuEntry soundMenuEntry;
        MenuEntry musicMenuEntry;

        public SettingsMenuScreen()
            : base("Settings")
        {
            soundMenuEntry = new MenuEntry(string.Empty);
            musicMenuEntry = new MenuEntry(string.Empty);

            soundMenuEntry.Selected += SoundMenuEntrySelected;
            musicMenuEntry.Selected += MusicMenuEntrySelected;

            MenuEntries.Add(soundMenuEntry);
            MenuEntries.Add(musicMenuEntry);
        }

        public override void LoadContent()
        {
            SetMenuEntryText();

            base.LoadContent();
        }

        void SetMenuEntryText()
        {
            soundMenuEntry.Text = "Sound " + ScreenManager.Sound;
            musicMenuEntry.Text = "Music " + ScreenManager.Music;
        }

        void SoundMenuEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.Sound = ScreenManager.Sound == ScreenManager.Toggle.On ? ScreenManager.Toggle.Off : ScreenManager.Toggle.On;
            SetMenuEntryText();
        }

        void MusicMenuEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.Music = ScreenManager.Music == ScreenManager.Toggle.On ? ScreenManager.Toggle.Off : ScreenManager.Toggle.On;
            SetMenuEntryText();
        }
    }
}
