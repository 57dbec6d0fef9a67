/*
 * Drives the front end through the harness with virtual pads and checks which screen is on top and
 * what ScreenManager holds. StartAtMainMenu is the common way in: it presses Start on pad 0 and
 * waits for the save to load, and it is internal so other test classes in the assembly can reach
 * it. Saves are read and written with one shared XmlSerializer in the storage directory each
 * harness gets, so a test can seed the file or inspect it. Screen changes that take several frames
 * are awaited with Until rather than asserted at once.
 */
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using TaldaDexLibrary;
using Taldadex.Screens;
using Xunit;

namespace Taldadex.Tests
{
    /// <summary>The start and the menus, through Main and the real screens with the virtual pads.</summary>
    public class ScreensTests
    {
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(SaveAccess));

        /// <summary>Past the start screen (Start on pad 0), with the save loaded.</summary>
        internal static GameHarness StartAtMainMenu(string storage = null)
        {
            GameHarness game = new GameHarness(storage);
            game.Press(0, PadButton.Start);
            // Until returns false if the condition never holds. The harness is disposed before
            // failing so its game does not outlive the test. Assert.Fail throws, so the return is
            // not reached in that case.
            if (!game.Until(() => game.ScreenManager.dataLoaded))
            {
                game.Dispose();
                Assert.Fail("The save did not load.");
            }
            return game;
        }

        [Fact]
        public void StartReachesTheMainMenuAndClaimsThePads()
        {
            using (GameHarness game = new GameHarness())
            {
                Assert.Equal("StartScreen", game.TopScreen);

                game.Press(1, PadButton.Start);
                Assert.Equal("MainMenuScreen", game.TopScreen);
                // The pad that presses Start first becomes the first active controller. The second
                // stays -1 until another pad presses Start on the main menu.
                Assert.Equal(1, game.ScreenManager.Active1controller);
                Assert.Equal(-1, game.ScreenManager.Active2controller);

                game.Press(0, PadButton.Start);
                Assert.Equal(0, game.ScreenManager.Active2controller);
            }
        }

        [Fact]
        public void TheSaveIsCreatedOnFirstStartAndReadOnTheNext()
        {
            string storage;
            using (GameHarness game = StartAtMainMenu())
            {
                // The storage directory is kept so the second harness opens the same save file.
                storage = game.Storage;
                using (FileStream file = File.OpenRead(game.SavePath))
                {
                    SaveAccess created = (SaveAccess)serializer.Deserialize(file);
                    // A first start writes a fresh save with every difficulty at level 1 and ten
                    // zero total scores.
                    Assert.Equal(new[] { 1, 1, 1 }, new[] { created.ActiveEasyLevel, created.ActiveNormalLevel, created.ActiveHardLevel });
                    Assert.Equal(new int[10], created.TotalHighscore);
                }

                SaveAccess progress = new SaveAccess { ActiveEasyLevel = 4, ActiveNormalLevel = 2, ActiveHardLevel = 1 };
                // This overwrites the file after this session has loaded it, so only the next
                // start can see these values.
                using (FileStream file = File.Create(game.SavePath))
                    serializer.Serialize(file, progress);
            }

            using (GameHarness game = StartAtMainMenu(storage))
            {
                Assert.Equal(4, game.ScreenManager.SaveAccess.ActiveEasyLevel);
                Assert.Equal(2, game.ScreenManager.SaveAccess.ActiveNormalLevel);
            }
        }

        [Fact]
        public void SettingsToggleSoundAndMusic()
        {
            using (GameHarness game = StartAtMainMenu())
            {
                // Moving up from the first main-menu entry wraps around: one press reaches Exit,
                // as in ExitAsksAndThenQuits, and two reach Settings.
                game.Press(0, PadButton.DPadUp);
                game.Press(0, PadButton.DPadUp);
                game.Press(0, PadButton.A);
                Assert.Equal("SettingsMenuScreen", game.TopScreen);

                // Sound is the first settings entry and starts On. Music, the next entry, also
                // starts On and flips with each A.
                game.Press(0, PadButton.A);
                Assert.Equal(ScreenManager.Toggle.Off, game.ScreenManager.Sound);
                Assert.Equal(ScreenManager.Toggle.On, game.ScreenManager.Music);

                game.Press(0, PadButton.DPadDown);
                game.Press(0, PadButton.A);
                Assert.Equal(ScreenManager.Toggle.Off, game.ScreenManager.Music);
                game.Press(0, PadButton.A);
                Assert.Equal(ScreenManager.Toggle.On, game.ScreenManager.Music);

                game.Press(0, PadButton.B);
                Assert.True(game.Until(() => game.TopScreen == "MainMenuScreen"));
            }
        }

        [Fact]
        public void AHighScoreBoardShowsTheSavedTable()
        {
            SaveAccess save = new SaveAccess { ActiveEasyLevel = 1, ActiveNormalLevel = 1, ActiveHardLevel = 1 };
            save.Highscores.level1 = new[] { 700, 300, 100, 0, 0, 0, 0, 0, 0, 0 };
            save.Highscores.level2[0] = 200;
            save.TotalHighscore[0] = 5000;
            string storage = Directory.CreateTempSubdirectory("taldadex").FullName;
            // Seeds the save at Akujin/ASave.sav in the storage directory before the harness
            // starts, so the game loads this table.
            Directory.CreateDirectory(Path.Combine(storage, "Akujin"));
            using (FileStream file = File.Create(Path.Combine(storage, "Akujin", "ASave.sav")))
                serializer.Serialize(file, save);

            using (GameHarness game = StartAtMainMenu(storage))
            {
                // As a return from a session leaves them.
                game.ScreenManager.CombinedTotal = game.ScreenManager.Highscore = 0;
                int depth = game.ScreenManager.GetScreens().Length;
                for (int i = 0; i < 3; i++)
                    game.Press(0, PadButton.DPadDown);
                game.Press(0, PadButton.A);
                Assert.Equal("HighscoresScreen", game.TopScreen);
                // Opening the board computes CombinedTotal as the sum of each level's top score:
                // 700 + 200 = 900, not the 1300 of every entry. Highscore becomes the first total
                // score, 5000.
                Assert.Equal(900, game.ScreenManager.CombinedTotal);
                Assert.Equal(5000, game.ScreenManager.Highscore);

                game.Press(0, PadButton.DPadDown);
                game.Press(0, PadButton.A);
                Assert.Equal("LevelHighscoreScreen", game.TopScreen);
                // The rows come from the top screen's private info field by reflection. [^1] is
                // the last screen in the list, which is the one on top.
                string[] rows = (string[])game.ScreenManager.GetScreens()[^1].GetType()
                    .GetField("info", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game.ScreenManager.GetScreens()[^1]);
                // Each row is the rank, five spaces, then the score. The fourth row checks that a
                // zero slot still shows.
                Assert.Equal(new[] { "1     700", "2     300", "3     100", "4     0" }, rows[..4]);

                // Back, then Main Menu: each closes its board and shows the screen below.
                game.Press(0, PadButton.A);
                // A depth of one more than at the start means only the highscores board is left
                // above the main menu after the level board closes.
                Assert.True(game.Until(() => game.TopScreen == "HighscoresScreen" && game.ScreenManager.GetScreens().Length == depth + 1));
                game.Press(0, PadButton.DPadUp);
                game.Press(0, PadButton.DPadUp);
                game.Press(0, PadButton.A);
                Assert.True(game.Until(() => game.TopScreen == "MainMenuScreen" && game.ScreenManager.GetScreens().Length == depth));
            }
        }

        [Fact]
        public void TheControlsScreenGoesBackToTheMainMenu()
        {
            using (GameHarness game = StartAtMainMenu())
            {
                int depth = game.ScreenManager.GetScreens().Length;
                for (int i = 0; i < 4; i++)
                    game.Press(0, PadButton.DPadDown);
                game.Press(0, PadButton.A);
                Assert.Equal("ControllerScreen", game.TopScreen);

                game.Press(0, PadButton.A);
                // Returning to the starting depth shows that the controls screen closed, not that
                // another screen was pushed.
                Assert.True(game.Until(() => game.TopScreen == "MainMenuScreen" && game.ScreenManager.GetScreens().Length == depth));
            }
        }

        [Fact]
        public void ExitAsksAndThenQuits()
        {
            using (GameHarness game = StartAtMainMenu())
            {
                // B on the main menu opens the same confirmation as the Exit entry, and B in the
                // message box cancels it.
                game.Press(0, PadButton.B);
                Assert.Equal("MessageBoxScreen", game.TopScreen);
                game.Press(0, PadButton.B);
                Assert.True(game.Until(() => game.TopScreen == "MainMenuScreen"));
                Assert.False(game.Exited);

                game.Press(0, PadButton.DPadUp);
                game.Press(0, PadButton.A);
                Assert.Equal("MessageBoxScreen", game.TopScreen);
                game.Press(0, PadButton.A);
                // A in the message box confirms, and the harness records that the game exited.
                Assert.True(game.Exited);
            }
        }
    }
}
