/*
 * Drives the ways out of a level through the harness and the virtual pads, then checks the save
 * file on disk and the screen manager's session score. Each test starts in one of two ways:
 * GameplayTests.StartLevel gives a running level 1, or the game sits at the main menu and a
 * LevelCompleteScreen is built by reflection and pushed directly. Reflection helpers read private
 * fields of the internal screens and their menu entries. Saved deserializes the file again on
 * every call, so assertions see what was written, not in-memory state. The defeat test restarts
 * the game on the same storage to read the boards back.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.GamerServices;
using TaldaDexLibrary;
using Taldadex.Screens;
using Xunit;

namespace Taldadex.Tests
{
    /// <summary>The ways out of a level (pause and quit, level complete, defeat) and the saved high
    /// scores, through the real screens with the virtual pads.</summary>
    public class EndingTests
    {
        /// <summary>
        /// GetField with these flags finds only fields the searched type itself declares, which is
        /// why Field walks the base types one by one.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A result screen as GameplayScreen pushes it (the screen classes are internal).</summary>
        static GameScreen Screen(string name, params object[] args)
        {
            // The type is looked up by full name in the game's assembly, and the constructor
            // matching args is invoked; an unknown name gives a null type and the call throws.
            return (GameScreen)Activator.CreateInstance(typeof(ScreenManager).Assembly.GetType("Taldadex.Screens." + name), args);
        }

        static object Field(object owner, string name)
        {
            // The loop has no end test. It climbs from the runtime type until some class declares
            // the field; if none does, the type becomes null above object and the next GetField
            // throws.
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Private);
                if (field != null)
                    return field.GetValue(owner);
            }
        }

        static string[] Entries(GameScreen menu)
        {
            // Reads the menu's private entry list and each entry's private text, giving the labels
            // in menu order.
            return ((IEnumerable)Field(menu, "menuEntries")).Cast<object>().Select(e => (string)Field(e, "text")).ToArray();
        }

        static SaveAccess Saved(GameHarness game)
        {
            // The using closes the file before the value is returned, so the game can write it
            // again between calls.
            using (FileStream file = File.OpenRead(game.SavePath))
                return (SaveAccess)new XmlSerializer(typeof(SaveAccess)).Deserialize(file);
        }

        [Fact]
        public void PauseResumesAndQuitFilesTheScores()
        {
            using (GameHarness game = new GameHarness())
            {
                GameBase gameBase = GameplayTests.StartLevel(game);
                // Stands for the score of earlier levels; quitting adds the level score to it for
                // the total.
                game.ScreenManager.SessionScore = 1000;

                game.Press(0, PadButton.Start);
                Assert.Equal("PauseMenuScreen", game.TopScreen);
                // A on the first pause entry resumes, and the wait ends only once gameplay is
                // again on top and active.
                game.Press(0, PadButton.A);
                Assert.True(game.Until(() => game.TopScreen == "GameplayScreen" && game.ScreenManager.GetScreens()[^1].IsActive));

                // Set after the resume, so it is the level score the quit has to file.
                gameBase.score[0] = 2500;
                game.Press(0, PadButton.Start);
                // Down moves to the second pause entry; A opens the confirmation and the next A
                // confirms it.
                game.Press(0, PadButton.DPadDown);
                game.Press(0, PadButton.A);
                Assert.Equal("MessageBoxScreen", game.TopScreen);
                game.Press(0, PadButton.A);
                Assert.True(game.Until(() => game.TopScreen == "MainMenuScreen"));

                Assert.Equal(2500, Saved(game).Highscores.level1[0]);
                // The total is the session score plus the level score: 1000 + 2500 = 3500. The
                // session score then resets to 0.
                Assert.Equal(3500, Saved(game).TotalHighscore[0]);
                Assert.Equal(0, game.ScreenManager.SessionScore);
            }
        }

        [Fact]
        public void LevelCompleteFilesUnlocksOfferTheNextLevelAndMainMenuFilesTheSession()
        {
            using (GameHarness game = ScreensTests.StartAtMainMenu())
            {
                ScreenManager screens = game.ScreenManager;
                screens.Difficulty = 1;
                screens.Level = 1;
                screens.SessionScore = 1000;
                GameScreen complete = Screen("LevelCompleteScreen", 2500, 3, true, 400, 2, false);
                screens.AddScreen(complete);

                // Player 2 is not playing: 2500 and 3 lives at 1000 each.
                Assert.Equal(new[] { "Level 2   Over the Jungle", "Main Menu" }, Entries(complete));
                // The level score filed is 2500 + 3 × 1000 = 5500; the session becomes 1000 + 5500
                // = 6500, and easy level 2 unlocks.
                Assert.Equal(5500, Saved(game).Highscores.level1[0]);
                Assert.Equal(2, Saved(game).ActiveEasyLevel);
                Assert.Equal(6500, screens.SessionScore);

                // A trial falls back from level 3 to level 2, and so unlocks nothing more.
                screens.AddScreen(complete = Screen("LevelCompleteScreen", 100, 0, true, 0, 0, false));
                Assert.Equal(new[] { "Level 2   Over the Jungle", "Main Menu" }, Entries(complete));
                // The first completion moved Level from 1 to 2, and the trial keeps it there.
                Assert.Equal(2, screens.Level);
                Assert.Equal(2, Saved(game).ActiveEasyLevel);

                // Down moves to Main Menu; A opens the confirmation and the next A confirms it.
                game.Press(0, PadButton.DPadDown);
                game.Press(0, PadButton.A);
                Assert.Equal("MessageBoxScreen", game.TopScreen);
                game.Press(0, PadButton.A);
                // The session's screens all close and the main menu opens alone.
                Assert.True(game.Until(() => game.TopScreen == "MainMenuScreen"));
                Assert.Equal(new[] { "BackgroundScreen", "MainMenuScreen" }, screens.GetScreens().Select(s => s.GetType().Name));
                // The total is 6500 + 100 from the second completion (no lives left) = 6600.
                Assert.Equal(6600, Saved(game).TotalHighscore[0]);
                Assert.Equal(0, screens.SessionScore);
            }
        }

        [Fact]
        public void OutOfTrialLevel2OffersLevel3AndAgentLevel6LeadsToTheVortex()
        {
            // The trial flag is static and shared by every test in the process, so the finally
            // puts it back to true.
            Guide.IsTrialMode = false;
            try
            {
                using (GameHarness game = ScreensTests.StartAtMainMenu())
                {
                    ScreenManager screens = game.ScreenManager;
                    screens.Difficulty = 2;
                    screens.Level = 2;
                    GameScreen complete = Screen("LevelCompleteScreen", 100, 0, true, 0, 0, false);
                    screens.AddScreen(complete);
                    Assert.Equal(new[] { "Level 3   Station Rescue", "Main Menu" }, Entries(complete));
                    // One level at most per completion: from 1 to 2, not to 3.
                    Assert.Equal(2, screens.SaveAccess.ActiveNormalLevel);

                    screens.Difficulty = 3;
                    screens.Level = 6;
                    // The hard level is unlocked up to 6, so completing 6 can unlock 7.
                    screens.SaveAccess.ActiveHardLevel = 6;
                    screens.AddScreen(complete = Screen("LevelCompleteScreen", 100, 0, true, 0, 0, false));
                    Assert.Equal(new[] { "The Vortex", "Main Menu" }, Entries(complete));
                    // Completing Agent level 6 files level 7, which the entry names The Vortex.
                    Assert.Equal(7, Saved(game).ActiveHardLevel);

                    // A on the first entry opens the info screen for level 7.
                    game.Press(0, PadButton.A);
                    Assert.Equal("LevelInfoScreen", game.TopScreen);
                    Assert.Equal("The Vortex", Field(screens.GetScreens()[^1], "menuTitle"));
                    Assert.Equal(7, screens.Level);
                }
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void DefeatFilesTheScoresAndTheBoardsShowThemAfterARestart()
        {
            // Kept past the first game's disposal, so the second game reads the same saves.
            string storage;
            using (GameHarness game = new GameHarness())
            {
                storage = game.Storage;
                GameBase gameBase = GameplayTests.StartLevel(game);
                game.ScreenManager.SessionScore = 500;
                gameBase.score[0] = 1500;
                // The last life goes: no shield left on 0 lives.
                gameBase.playerShip[0].Lives = 0;
                gameBase.playerShip[0].Shield = 0;
                // The game notices the lost life during its frame updates, so the wait runs frames
                // until the defeat screen is on top.
                Assert.True(game.Until(() => game.TopScreen == "DefeatScreen"));
                game.Frames(2);
                GameScreen defeat = game.ScreenManager.GetScreens()[^1];
                Assert.Equal("DefeatScreen", game.TopScreen);
                // The level's first two stored scores are the new 1500 and an empty 0.
                Assert.Equal(new[] { 1500, 0 }, Saved(game).Highscores.level1[..2]);

                // The tally ends on the new session score.
                Assert.True(game.Until(() => (int)Field(defeat, "scoreTally") == 2000));

                game.Press(0, PadButton.A);
                Assert.True(game.Until(() => game.TopScreen == "MainMenuScreen"));
                Assert.Equal(2000, Saved(game).TotalHighscore[0]);
                Assert.Equal(0, game.ScreenManager.SessionScore);
            }

            using (GameHarness game = ScreensTests.StartAtMainMenu(storage))
            {
                // Three moves down reach the fourth main menu entry, which opens the high score
                // boards.
                for (int i = 0; i < 3; i++)
                    game.Press(0, PadButton.DPadDown);
                game.Press(0, PadButton.A);
                Assert.Equal("HighscoresScreen", game.TopScreen);
                // On the restarted save this reads 1500, the level score the defeat filed, not the
                // 2000 session total.
                Assert.Equal(1500, game.ScreenManager.CombinedTotal);

                game.Press(0, PadButton.A);
                // A moves to the next board, whose first line shows rank 1 with the 2000 session
                // total.
                Assert.Equal("1     2000", ((string[])Field(game.ScreenManager.GetScreens()[^1], "info"))[0]);
            }
        }
    }
}
