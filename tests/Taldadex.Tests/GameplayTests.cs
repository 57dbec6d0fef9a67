using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using TaldaDexLibrary.LevelData;
using TaldadexLibrary;
using Taldadex.Screens;
using Xunit;

namespace Taldadex.Tests
{
    /// <summary>Level 1 on Cadet, started from the main menu and played through the real
    /// GameplayScreen and GameBase with the virtual pads.</summary>
    public class GameplayTests
    {
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static void Press(GameHarness game, params PadButton[] buttons)
        {
            foreach (PadButton button in buttons)
                game.Press(0, button);
        }

        /// <summary>Start, Start Mission, Begin Mission; runs until the level plays.</summary>
        internal static GameBase StartLevel(GameHarness game)
        {
            Press(game, PadButton.Start, PadButton.A);
            Assert.Equal("LevelInfoScreen", game.TopScreen);
            game.Press(0, PadButton.A);
            Assert.True(game.Until(() => game.TopScreen == "GameplayScreen" && game.ScreenManager.GetScreens()[^1].IsActive));
            GameBase gameBase = Field<GameBase>(game.ScreenManager.GetScreens()[^1], "gameBase");
            Assert.Equal(1, game.ScreenManager.Difficulty);
            Assert.Equal(1, game.ScreenManager.Level);
            return gameBase;
        }

        [Fact]
        public void TheMainMenuStartsAnUnlockedLevelOfTheChosenDifficulty()
        {
            using (GameHarness game = new GameHarness())
            {
                game.Press(0, PadButton.Start);
                Assert.True(game.Until(() => game.ScreenManager.dataLoaded));
                game.ScreenManager.SaveAccess.ActiveEasyLevel = 3;
                game.ScreenManager.SaveAccess.ActiveHardLevel = 7;
                game.ScreenManager.SessionScore = 500;

                // Level entry: in trial mode no level above 2, else up to the unlocked one.
                Press(game, PadButton.DPadDown, PadButton.DPadDown, PadButton.A);
                Assert.Equal(2, game.ScreenManager.Level);
                game.Press(0, PadButton.A);
                Assert.Equal(1, game.ScreenManager.Level);
                try
                {
                    Guide.IsTrialMode = false;
                    Press(game, PadButton.A, PadButton.A);
                    Assert.Equal(3, game.ScreenManager.Level);

                    // Difficulty entry: Cadet, Officer, Agent; the Vortex only on Agent.
                    Press(game, PadButton.DPadUp, PadButton.A, PadButton.A);
                    Assert.Equal(3, game.ScreenManager.Difficulty);
                    Press(game, PadButton.DPadDown, PadButton.A, PadButton.A, PadButton.A, PadButton.A);
                    Assert.Equal(7, game.ScreenManager.Level);
                }
                finally
                {
                    Guide.IsTrialMode = true;
                }

                Press(game, PadButton.DPadUp, PadButton.DPadUp, PadButton.A);
                Assert.Equal("LevelInfoScreen", game.TopScreen);
                Assert.Equal(0, game.ScreenManager.SessionScore);
            }
        }

        [Fact]
        public void TheShipFliesAndFiresItsFourGuns()
        {
            using (GameHarness game = new GameHarness())
            {
                GameBase gameBase = StartLevel(game);
                List<Projectiles> projectiles = Field<List<Projectiles>>(gameBase, "projectiles");
                float x = gameBase.playerShip[0].Position.X;

                StartupHook.SetAxis(0, PadAxis.LeftX, 1);
                game.Frames(20);
                StartupHook.SetAxis(0, PadAxis.LeftX, 0);
                Assert.True(gameBase.playerShip[0].Position.X > x + 100);

                // A, B, X and Y fire projectile slots 43, 0, 42 and 44.
                foreach ((PadButton button, int slot) in new[] { (PadButton.A, 43), (PadButton.B, 0), (PadButton.X, 42), (PadButton.Y, 44) })
                {
                    StartupHook.SetButton(0, button, true);
                    Assert.True(game.Until(() => projectiles[slot].Instance.Count > 0, 30), button.ToString());
                    StartupHook.SetButton(0, button, false);
                }
            }
        }

        [Fact]
        public void AnEnemyShotDownScores()
        {
            using (GameHarness game = new GameHarness())
            {
                GameBase gameBase = StartLevel(game);

                // The first wave crosses the middle, where the ship fires straight up.
                StartupHook.SetButton(0, PadButton.A, true);
                Assert.True(game.Until(() => gameBase.score[0] > 0, 1200));
            }
        }

        [Fact]
        public void EachShotAndEachRamTakesOnlyItsOwnTarget()
        {
            using (GameHarness game = new GameHarness())
            {
                GameBase gameBase = StartLevel(game);
                Assert.True(game.Until(() => gameBase.myLevel.MiniLevel.Any(m => m.Active)));
                MiniLevel wave = gameBase.myLevel.MiniLevel.First(m => m.Active);
                List<ShipData> shipData = Field<List<ShipData>>(gameBase, "shipData");
                List<ModelInstance> models = Field<List<ModelInstance>>(gameBase, "modelInstance");
                List<Projectiles> projectiles = Field<List<Projectiles>>(gameBase, "projectiles");
                PlayerShip ship = gameBase.playerShip[0];

                ShipInstance Enemy(int id, Vector3 position, float hp)
                {
                    wave.AddNew(game.Game.Content, shipData, id, position, Vector3.Zero, ref models);
                    ShipInstance enemy = wave.Models.Single(m => m.ModelID == id).Instance[^1];
                    enemy.iData.HP = hp;
                    return enemy;
                }
                void Shots(Vector3 position, int count)
                {
                    for (int i = 0; i < count; i++)
                    {
                        projectiles[0].AddProjectile(position, Vector3.Zero, Vector3.Zero, false, 0, Vector3.Zero);
                        // As a shot that has flown a while: its sector is worked out this frame.
                        projectiles[0].Instance[^1].iData.Check = 5;
                    }
                }

                // Two shots on one enemy: both hit it in the same frame.
                ShipInstance tough = Enemy(7, new Vector3(-1200, 3000, 0), 1000);
                Shots(tough.iData.Position, 2);

                // Two enemies side by side in one group, each with a deadly shot on it.
                Enemy(8, new Vector3(1200, 3000, 0), 0.5f);
                Shots(new Vector3(1200, 3000, 0), 1);
                Enemy(8, new Vector3(1200, 2000, 0), 0.5f);
                Shots(new Vector3(1200, 2000, 0), 1);

                // An enemy shot down on the ship, and the next one in its group beside it.
                ship.Immune = false;
                ship.ShieldTime = 0;
                float shield = ship.Shield;
                Enemy(3, ship.Position, 0.5f);
                Shots(ship.Position, 1);
                ShipInstance beside = Enemy(3, ship.Position + new Vector3(0, 300, 0), 1000);

                // Model 22 with two parts in one place: a shot is taken by one part only.
                ShipInstance boss = Enemy(22, new Vector3(-1200, 1800, 0), 400);
                boss.iData.TVect1 = boss.iData.TVect2 = boss.iData.Position;
                boss.iData.TVect3 = boss.iData.TVect4 = new Vector3(-3000, 5000, 0);
                float part2 = boss.iData.TempV2;
                Shots(boss.iData.Position, 2);

                // Two updates exactly (a fixed time step may run more to catch up): the first
                // brings the new enemies in, the second runs the hits.
                game.Game.IsFixedTimeStep = false;
                game.Frames(2);
                Assert.Equal(998, tough.iData.HP);
                Assert.Empty(wave.Models.Single(m => m.ModelID == 8).Instance);
                Assert.Equal(1000, beside.iData.HP);
                Assert.Equal(shield, ship.Shield);
                Assert.Equal(part2, boss.iData.TempV2);
                Assert.Equal(748, boss.iData.TempV1);
                Assert.Empty(projectiles[0].Instance);
            }
        }

        [Fact]
        public void APickupRefillsItsBar()
        {
            using (GameHarness game = new GameHarness())
            {
                GameBase gameBase = StartLevel(game);
                PlayerShip ship = gameBase.playerShip[0];

                // A red pickup (35) laid on the ship.
                Field<List<Projectiles>>(gameBase, "projectiles")[35].AddProjectile(ship.Position, Vector3.Zero, Vector3.Zero, false, 0, Vector3.Zero);
                Assert.True(game.Until(() => ship.RedEnergy != 50, 30));
                Assert.Equal(52, ship.RedEnergy);
            }
        }

        [Fact]
        public void TheHudFollowsTheShip()
        {
            using (GameHarness game = new GameHarness())
            {
                GameBase gameBase = StartLevel(game);
                game.Frames(2);
                Rectangle[] fills = Field<Rectangle[]>(gameBase.userInterface, "fills1");
                int energyWidth = fills[1].Width;
                Assert.Equal("Lives   5", Field<string>(gameBase.userInterface, "p1Lives"));

                // The shield (left trigger) drains Energy, and its bar with it.
                StartupHook.SetAxis(0, PadAxis.LeftTrigger, 1);
                game.Frames(20);
                StartupHook.SetAxis(0, PadAxis.LeftTrigger, 0);
                Assert.True(gameBase.playerShip[0].Energy < 100);
                Assert.True(fills[1].Width < energyWidth);
            }
        }

        [Fact]
        public void SoundAndMusicPlayWhenOnAndAreSilentWhenOff()
        {
            // Sound Off with Music On, then Sound On with Music Off.
            foreach (bool soundOff in new[] { true, false })
            {
                using (GameHarness game = new GameHarness())
                {
                    game.ScreenManager.Sound = soundOff ? ScreenManager.Toggle.Off : ScreenManager.Toggle.On;
                    game.ScreenManager.Music = soundOff ? ScreenManager.Toggle.On : ScreenManager.Toggle.Off;
                    GameBase gameBase = StartLevel(game);
                    AudioBank audio = Field<AudioBank>(gameBase, "audio");
                    game.Frames(2);
                    Assert.Equal(!soundOff, audio.SoundToggle);
                    Assert.Equal(soundOff, audio.MusicToggle);
                    Assert.Equal(soundOff, MediaPlayer.State == MediaState.Playing);
                }
            }
        }
    }
}
