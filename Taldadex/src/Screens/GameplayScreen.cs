/*
 * Runs one level of play inside the screen system. LoadContent builds a GameBase with a
 * ContentManager owned by this screen and passes it the sound and music settings, and
 * UnloadContent releases it again. Each Update while the screen is active does four things: it
 * copies the chosen controller indices into GameBase, pushes a PauseMenuScreen on a fresh Start
 * press from either pad, advances the game and then its collision pass, and five seconds after a
 * finish or defeat pushes a BackgroundScreen with a result screen. While inactive it stops the
 * music and switches off the game's UI. Draw renders GameBase only while its DrawFlag is set.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
namespace Taldadex.Screens
{
    /// <summary>
    /// Gameplay implemented as a screen.
    /// 
    /// This screen runs the actual game logic.
    /// </summary>
    public class GameplayScreen : GameScreen
    {
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        SpriteFont spriteFont;
        /// <summary>
        /// Cached from ScreenManager.Game in LoadContent and used later for its Content manager.
        /// </summary>
        Game game;
        /// <summary>
        /// Created and owned by this screen; UnloadContent unloads it and then disposes it.
        /// </summary>
        ContentManager cManager;

        /// <summary>
        /// gpad and gpad2 hold this frame's pad states, while pState and p2State hold the previous
        /// frame's, so a button counts as pressed only on the frame it goes from up to down.
        /// </summary>
        GamePadState gpad;
        GamePadState gpad2;
        GamePadState pState;
        GamePadState p2State;

        int frameRate = 0;
        int frameCounter = 0;
        TimeSpan elapsedTime = TimeSpan.Zero;

        GameBase gameBase;
        /// <summary>
        /// Last game time seen while active; frozen while the screen is inactive.
        /// </summary>
        GameTime gameTime;
        /// <summary>
        /// Seconds spent waiting since GameBase reported finished or defeat.
        /// </summary>
        float endTimer = 0f;


        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen()
        {
            // The 1.5 second fade-in is longer than the 0.5 second fade-out.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            game = ScreenManager.Game;
            cManager = new ContentManager(game.Services, "Content");

            // Each flag becomes true only when its ScreenManager setting is Off; any other Toggle
            // value leaves it false.
            bool sound = false;
            bool music = false;

            if (this.ScreenManager.Sound == ScreenManager.Toggle.Off)
            {
                sound = true;
            }

            if (this.ScreenManager.Music == ScreenManager.Toggle.Off)
            {
                music = true;
            }

            gameBase = new GameBase();
            // Initialize must run before the pad indices are assigned and before
            // GameBase.LoadContent is called.
            gameBase.Initialize(cManager, game.GraphicsDevice, game, ScreenManager.Difficulty, ScreenManager.Level, sound, music);
            gameBase.Player1Pad = this.ScreenManager.Active1controller;
            gameBase.Player2Pad = this.ScreenManager.Active2controller;
            spriteBatch = new SpriteBatch(game.GraphicsDevice);

            spriteFont = cManager.Load<SpriteFont>("gamefont");

            gameBase.LoadContent(cManager, game.GraphicsDevice);

            // Loading can take a long time, and resetting the elapsed time stops that delay from
            // arriving as one huge ElapsedGameTime in the first update.
            ScreenManager.Game.ResetElapsedTime();
        }
        

        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // GameBase is released first, while the content manager it loaded through still
            // exists; that manager is unloaded and disposed last.
            gameBase.UnloadContent();
            spriteBatch.Dispose();
            cManager.Unload();
            cManager.Dispose();
        }

        
        protected void UpdateThread()
        {
            
        }

        protected void UpdateThreadFinished(int taskID)
        {
           
        }

        protected void CollisionThread()
        {
            
        }

        protected void CollisionThreadFinished(int taskID)
        {
            
        }

        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (IsActive)
            {
                // Script UI isActive to true to reactiavte them when unpausing from a script event.
                gameBase.userInterface.isActive = true;
                // Reassigned every active frame, so GameBase always follows the indices
                // ScreenManager currently holds.
                gameBase.Player1Pad = this.ScreenManager.Active1controller;
                gameBase.Player2Pad = this.ScreenManager.Active2controller;
                this.gameTime = gameTime;
                elapsedTime += gameTime.ElapsedGameTime;

                // Any time past one second carries over. For example, 0.98 s plus a 0.033 s frame
                // gives 1.013 s, and 0.013 s is kept.
                if (elapsedTime > TimeSpan.FromSeconds(1.0))
                {
                    elapsedTime -= TimeSpan.FromSeconds(1.0);
                    frameRate = frameCounter;
                    frameCounter = 0;
                }

                // Shift the last state into pState before reading the new one, so the test below
                // sees the edge.
                pState = gpad;
                gpad = GamePad.GetState((PlayerIndex)this.ScreenManager.Active1controller);
                // Check for pause 
                if (gpad.IsButtonDown(Buttons.Start) && pState.IsButtonUp(Buttons.Start))
                {
                    // Rumble is cleared before the pause menu opens, so it does not keep running
                    // while paused.
                    GamePad.SetVibration((PlayerIndex)this.ScreenManager.Active1controller, 0, 0);

                    // An index of -1 means there is no second player.
                    if (this.ScreenManager.Active2controller != -1)
                    {
                        GamePad.SetVibration((PlayerIndex)this.ScreenManager.Active2controller, 0, 0);
                    }

                    gameBase.StopMusic();
                    // Slots 0 and 1 of score and playerShip are read even in a one-player game.
                    ScreenManager.AddScreen(new PauseMenuScreen(gameBase.score[0], gameBase.playerShip[0].Lives, gameBase.playerShip[0].Active, gameBase.score[1], gameBase.playerShip[1].Lives, gameBase.playerShip[1].Active));
                }

                // The second pad's states are read and shifted only while a second controller is
                // assigned.
                if (this.ScreenManager.Active2controller != -1)
                {
                    p2State = gpad2;
                    gpad2 = GamePad.GetState((PlayerIndex)this.ScreenManager.Active2controller);
                    // Either player may pause, and both pads are silenced when they do.
                    if ((gpad2.IsButtonDown(Buttons.Start) && p2State.IsButtonUp(Buttons.Start)))
                    {
                        GamePad.SetVibration((PlayerIndex)this.ScreenManager.Active1controller, 0, 0);
                        GamePad.SetVibration((PlayerIndex)this.ScreenManager.Active2controller, 0, 0);
                        gameBase.StopMusic();
                        ScreenManager.AddScreen(new PauseMenuScreen(gameBase.score[0], gameBase.playerShip[0].Lives, gameBase.playerShip[0].Active, gameBase.score[1], gameBase.playerShip[1].Lives, gameBase.playerShip[1].Active));
                    }
                }

                // The game update runs before the collision pass in each frame.
                gameBase.Update(gameTime, game.Content);
                gameBase.UpdateCollisionThread(gameTime, game.Content);

                // The end screens appear after a 5-second delay so the finish of the level stays
                // visible. endTimer runs for both outcomes and starts again once they are pushed.
                if (gameBase.finished)
                {
                    endTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    // At 60 frames per second each frame adds about 0.0167 s, so this passes after
                    // roughly 300 frames.
                    if (endTimer > 5f)
                    {
                        gameBase.StopMusic();
                        ScreenManager.AddScreen(new BackgroundScreen());
                        ScreenManager.AddScreen(new LevelCompleteScreen(gameBase.score[0], gameBase.playerShip[0].Lives, gameBase.playerShip[0].Active, gameBase.score[1], gameBase.playerShip[1].Lives, gameBase.playerShip[1].Active));
                        endTimer = 0f;
                    }
                }

                if (gameBase.defeat)
                {
                    endTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (endTimer > 5f)
                    {
                        gameBase.StopMusic();
                        ScreenManager.AddScreen(new BackgroundScreen());
                        // DefeatScreen receives scores and active flags but no lives.
                        ScreenManager.AddScreen(new DefeatScreen(gameBase.score[0], gameBase.playerShip[0].Active, gameBase.score[1], gameBase.playerShip[1].Active));
                        endTimer = 0f;
                    }
                }
            }
            else
            {
                // gameBase is null until LoadContent has run.
                if (gameBase != null)
                {
                    gameBase.StopMusic();
                    gameBase.userInterface.isActive = false;
                }
            }

            
            // The real coveredByOtherScreen value is passed on, so unlike BackgroundScreen this
            // screen transitions off when it is covered.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
           
            // Other screens' SpriteBatch calls change device state, so depth, blend and sampler
            // states are set back before the 3D draw.
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            ScreenManager.GraphicsDevice.BlendState = BlendState.Opaque;

            ScreenManager.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            ScreenManager.GraphicsDevice.Clear(Color.Black);

            if (gameBase.DrawFlag)
            {
                gameBase.Draw(gameTime, ScreenManager.GraphicsDevice);
            }
            // TransitionAlpha 255 means fully on, which gives a fade of 0. At TransitionAlpha 128
            // the back buffer is darkened by 127.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }
    }
}
