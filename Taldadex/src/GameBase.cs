using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TaldadexLibrary;
using TaldaDexLibrary.LevelData;


namespace Taldadex
{
    /// <summary>
    /// This is the main class of the Game, holding the level, the players and everything flying around
    /// </summary>
    public partial class GameBase
    {
        #region Device and Sprite Batch
        /// <summary>
        /// Holds the device that this game will draw to, and the batch that it will be drawn with
        /// </summary>
        GraphicsDevice device;
        SpriteBatch spriteBatch;
        #endregion

        #region Levels, Map, ShipData, and Projectile Data, Model Instances
        /// <summary>
        /// This a list of ship data, that tells our game what model to look for and how often to draw it
        /// </summary>
        List<ShipData> shipData;
        /// <summary>
        /// This is a list of carried ModelInstances, this holds things like tangible backgrounds and moons
        /// </summary>
        [ContentSerializerIgnore]
        List<ModelInstance> modelInstance;
        /// <summary>
        /// projectile data, each index lines up with the projectileID
        /// </summary>
        List<ProjectileData> projectileData;
        /// <summary>
        /// actual level data, motherfuckers are goign to fly here
        /// </summary>
        public Level myLevel;
        #endregion

        #region Camera and User Interface
        /// <summary>
        /// holds a camera to set the game on
        /// </summary>
        Camera camera;
        /// <summary>
        /// holds a number to help find the radius over which to let the object exist
        /// </summary>
        float aspectRatio;
        /// <summary>
        /// Holds the user interface for our game
        /// </summary>
        public UserInterface userInterface;
        #endregion

        #region Player and Projectiles
        /// <summary>
        /// This sets the amount of time that the game runs in seconds
        /// </summary>
        float runningGameTime;
        /// <summary>
        /// This list of projectiles holds all the active projectiles floating around in the game
        /// </summary>
        List<Projectiles> projectiles;
        /// <summary>
        /// This is a temporary GameTime gameTime holder...
        /// </summary>
        GameTime tempGameTime;
        /// <summary>
        /// This holds our player character
        /// </summary>
        public PlayerShip[] playerShip;
        #endregion

        #region Particles
        /// <summary>
        /// This is a temporary particle holder for checking collisions
        /// </summary>
        Particles particles;
        float particlesTimer;
        float objectsTimer;
        #endregion

        #region Difficulty and Level, Lighting, and Score
        /// <summary>
        /// lighting!
        /// </summary>
        List<Lights> lights;

        /// <summary>
        /// holds difficulty and the level so that we can pass that across
        /// </summary>
        int difficulty;
        int levelNum;
        /// <summary>
        /// This holds the score of each player
        /// </summary>
        public int[] score { get; set; }
        #endregion

        #region Framerate
        int frameRate;
        int frameCounter;
        TimeSpan elapsedTime;
        #endregion

        #region Player Control
        float p1RightRumble;
        float p1LeftRumble;
        float p2RightRumble;
        float p2LeftRumble;

        #endregion

        #region Player2 Addition
        public int Player1Pad { get; set; }
        public int Player2Pad { get; set; }
        #endregion

        #region Unload Flag and Audio
        /// <summary>
        /// Flag to show if we are handling a game state change
        /// </summary>
        AudioBank audio;
        public bool UnloadFlag { get; set; }
        public bool DrawFlag { get; set; }
        #endregion

        #region Screen
        /// <summary>
        /// Holds the screen size
        /// </summary>
        Vector2 screen;
        /// <summary>
        /// Holds the allowance for drawing projectiles outside the viewing window
        /// </summary>
        float difference;

        public bool finished { get; set; }
        public bool defeat { get; set; }
        #endregion

        #region Extra Lives
        /// <summary>
        /// holds points bank for free lives between unloads
        /// </summary>
        private float newLife1 = 50000;
        /// <summary>
        /// Kept per player and never reset by Initialize, so the thresholds carry over between
        /// levels as long as this object lives.
        /// </summary>
        private float newLife2 = 50000;
        #endregion

        #region Configurable Warp Post Process

        WarpPostProcessComponent warpComponent;
        #endregion

        /// <summary>
        /// A shared random generator for the whole game
        /// </summary>
        public static Random Random
        {
            get { return random; }
        }
        
        /// <summary>
        /// Returns a random float between min and max.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            // The result lies between min and max, with max itself excluded. If min is greater
            // than max, the range is simply reversed.
            return min + (float)random.NextDouble() * (max - min);
        }


        #region Constructor
        /// <summary>
        /// constructor for game base
        /// </summary>
        public GameBase()
        {
            //uhh nothing needed
        }
        #endregion


        #region Initialization 
        /// <summary>
        /// This will contain Fog, CC, the player (test purposes for now), and our level.
        /// </summary>
        public void Initialize(ContentManager content, GraphicsDevice device, Game game, int diff, int lvl, bool sound, bool music)
        {
            //set the game's device tracker since we're going to need to pass this around
            this.device = device;
            //load my player's data
            //create a player and sets its values BEFORE LoadContent()
            playerShip = new PlayerShip[2];
            // The player ships must exist before the difficulty switch below writes their energy.
            // LoadContent later relies on the same instances.
            playerShip[0] = content.Load<PlayerShip>("Levels\\PlayerData");
            playerShip[1] = content.Load<PlayerShip>("Levels\\PlayerData2");

            //every level's first start up, we are going to need a new camera
            camera = new Camera(device);

            //used to help with the unproject for the TransformViewModes
            screen.X = device.Viewport.Height / 3f * 4f;
            screen.Y = device.Viewport.Height * 0.9f;
            difference = (device.Viewport.Width - screen.X) / 2;

            //create a index for holding our model data for the levels
            shipData = new List<ShipData>();
            //load that same index into our custom level manager.
            shipData = content.Load<List<ShipData>>("Levels\\ShipData");

            //create a index for holding our ProjectileData for the levels
            //we're using a model here, but since its a projectile, we need to design the structure accordingly
            projectileData = new List<ProjectileData>();
            //load that files content into this list
            projectileData = content.Load<List<ProjectileData>>("Levels\\ProjectileData");


            //create an index for holding up the projectiles
            projectiles = new List<Projectiles>();

            
            //this one coming up creates the actual level
            myLevel = new Level();
            
            //difficulty stuff
            #region Difficulty Level
            //difficulty alterations!
            switch (diff)
            {
                //extra easy
                case (int)LevelMode.Cadet:
                    //make the player superpowered for this difficulty
                    playerShip[0].BlueEnergy = 50;
                    playerShip[0].GreenEnergy = 50;
                    playerShip[0].RedEnergy = 50;
                    playerShip[0].YellowEnergy = 50;

                    playerShip[1].BlueEnergy = 50;
                    playerShip[1].GreenEnergy = 50;
                    playerShip[1].RedEnergy = 50;
                    playerShip[1].YellowEnergy = 50;

                    //loads all the levels at once for each difficulty. Thus switch for lvl numbers as this
                    //is dependent on difficulty
                    switch (lvl)
                    {
                        case 1:
                            myLevel = content.Load<Level>("Levels\\Level1E");
                            break;
                        case 2:
                            myLevel = content.Load<Level>("Levels\\Level2E");
                            break;
                        case 3:
                            myLevel = content.Load<Level>("Levels\\Level3E");
                            break;
                        case 4:
                            myLevel = content.Load<Level>("Levels\\Level4E");
                            break;
                        case 5:
                            myLevel = content.Load<Level>("Levels\\Level5E");
                            break;
                        case 6:
                            myLevel = content.Load<Level>("Levels\\Level6E");
                            break;
                    }
                    //break from this type of difficulty
                    break;
                //Normal
                case (int)LevelMode.Officer:
                    //make the player less powered for this difficulty
                    playerShip[0].BlueEnergy = 25;
                    playerShip[0].GreenEnergy = 25;
                    playerShip[0].RedEnergy = 25;
                    playerShip[0].YellowEnergy = 25;

                    playerShip[1].BlueEnergy = 25;
                    playerShip[1].GreenEnergy = 25;
                    playerShip[1].RedEnergy = 25;
                    playerShip[1].YellowEnergy = 25;

                    //loads the normal level.
                    switch (lvl)
                    {
                        case 1:
                            myLevel = content.Load<Level>("Levels\\Level1N");
                            break;
                        case 2:
                            myLevel = content.Load<Level>("Levels\\Level2N");
                            break;
                        case 3:
                            myLevel = content.Load<Level>("Levels\\Level3N");
                            break;
                        case 4:
                            myLevel = content.Load<Level>("Levels\\Level4N");
                            break;
                        case 5:
                            myLevel = content.Load<Level>("Levels\\Level5N");
                            break;
                        case 6:
                            myLevel = content.Load<Level>("Levels\\Level6N");
                            break;
                    }

                    //break from this type of difficulty
                    break;
                case (int)LevelMode.Agent:
                    //hard
                    //the player starts without any energy
                    playerShip[0].BlueEnergy = 0;
                    playerShip[0].GreenEnergy = 0;
                    playerShip[0].RedEnergy = 0;
                    playerShip[0].YellowEnergy = 0;

                    playerShip[1].BlueEnergy = 0;
                    playerShip[1].GreenEnergy = 0;
                    playerShip[1].RedEnergy = 0;
                    playerShip[1].YellowEnergy = 0;

                    //loads the hard level.
                    switch (lvl)
                    {
                        case 1:
                            myLevel = content.Load<Level>("Levels\\Level1H");
                            break;
                        case 2:
                            myLevel = content.Load<Level>("Levels\\Level2H");
                            break;
                        case 3:
                            myLevel = content.Load<Level>("Levels\\Level3H");
                            break;
                        case 4:
                            myLevel = content.Load<Level>("Levels\\Level4H");
                            break;
                        case 5:
                            myLevel = content.Load<Level>("Levels\\Level5H");
                            break;
                        case 6:
                            myLevel = content.Load<Level>("Levels\\Level6H");
                            break;
                        case 7:
                            myLevel = content.Load<Level>("Levels\\Level7");
                            break;
                    }
                    //break from this type of difficulty
                    break;
            }
            #endregion


            //make a static copy of difficulty
            difficulty = diff;
            levelNum = lvl;
            //creates the holders for time and the time in between frames
            runningGameTime = 0;

            //creates the score holders
            score = new int[2];
            // Scores start at zero on every Initialize.
            score[0] = 0;
            score[1] = 0;

            //lighting instantiation
            lights = new List<Lights>();

            //gets the timer set up for particles
            particlesTimer = 0;
            objectsTimer = 0;
            //creates a new place to check for particles
            particles = new Particles(game, content);

            //turn off the flags
            defeat = false;

            //set up the sound and music engine
            audio = new AudioBank();
            audio.SoundToggle = !sound;
            audio.MusicToggle = !music;

            userInterface = new UserInterface(game);
            // The UI and warp components are added to game.Components on each call. Calling
            // Initialize again adds further instances unless the earlier ones were removed.
            game.Components.Add(userInterface);
            //set up the component to handle warp post processing
            //post process up warp
            warpComponent = new WarpPostProcessComponent(game);
            game.Components.Add(warpComponent);
        }
        #endregion

        #region LoadContent
        /// <summary>
        /// Called only once when the Microsoft.Xna.Framework.Game.Content manager
        /// is available and initializes the drawable component.
        /// </summary>
        public void LoadContent(ContentManager content, GraphicsDevice device)
        {
            //default load content stuff
            spriteBatch = new SpriteBatch(device);

            // One ModelInstance is created per ShipData entry, in list order. The level receives
            // this list by ref and may alter it.
            modelInstance = new List<ModelInstance>();
            for (int i = 0; i < shipData.Count; i++)
            {
                modelInstance.Add(new ModelInstance(content, shipData[i].ShipID, 
                    shipData[i].ShipAssetName, shipData[i].TechniqueSettings, device));
            }

            //with the new models loaded and loaded with stuff 

            //the the level content can load its models into a model data index
            myLevel.LoadContent(device, content, shipData, ref modelInstance);

            playerShip[0].LoadContent(content);
            playerShip[1].LoadContent(content);

            // Only player 1 starts in play. Player 2 starts inactive and marked dead until it is
            // activated elsewhere.
            playerShip[0].Active = true;
            playerShip[1].Active = false;
            playerShip[1].Dead = true;

            //then load all the sounds
            audio.LoadContent(content);

            //load any new projectilesomethings into the game.
            foreach (ProjectileData p in projectileData)
            {
                projectiles.Add(new Projectiles(content, p));
            }
        }
        #endregion

        #region UnloadContent
        /// <summary>
        /// Just for forcing the garbage collector to do work.
        /// </summary>
        public void UnloadContent()
        {
            // MediaPlayer is stopped before the collection, but audio.Music is left unchanged
            // here, unlike in StopMusic.
            particles.UnloadContent();
            myLevel.UnloadContent();
            
            audio.UnloadContent();
            spriteBatch.Dispose();
            MediaPlayer.Stop();
            GC.Collect();
        }
        #endregion

        #region StopMusic
        public void StopMusic()
        {
            MediaPlayer.Stop();
            // Clearing the flag lets the music section in UpdateCollisionThread start the track
            // again if MusicToggle is still on.
            audio.Music = false;
            
        }
        #endregion

        #region Update
        /// <summary>
        /// This method needs to control so, so many things at once.
        /// Good luck. FPS update
        /// Done.
        /// Level.Update() - this will update all my level's stuff when it gets to it.
        /// the player update along with his animation and input are here.
        /// projectile updates and animation is inside the player update, since it's all separate classes
        /// instantiating a new projectile each iteration of the game causes game slow down, so instead,
        /// we are going to instantiate the list here, and fill it up there, and use that for all our updates.
        /// </summary>
        public void Update(GameTime gameTime, ContentManager content)
        {
            #region FPS Update

            //fps update
            elapsedTime += gameTime.ElapsedGameTime;
            // The check is strict, and one second is subtracted rather than resetting to zero, so
            // leftover time carries into the next window. frameCounter is never incremented in the
            // shown code, so frameRate stays 0.
            if (elapsedTime > TimeSpan.FromSeconds(1))
            {
                elapsedTime -= TimeSpan.FromSeconds(1);
                frameRate = frameCounter;
                frameCounter = 0;
            }

            #endregion

            //updates my timer so I know how much I went earlier
            runningGameTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Keeps this frame's GameTime for the projectile updates further down.
            tempGameTime = gameTime;
            objectsTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            //my player's update controls should go here
            if (playerShip[0].Active == true && playerShip[0].Lives > -1)
            {
                // The player index passed in (0 or 1) picks the ship's own slot.
                playerShip[0].Update(gameTime, device, projectiles, 0);
                
            }

            if (playerShip[1].Active == true && playerShip[1].Lives > -1)
            {
                playerShip[1].Update(gameTime, device, projectiles, 1);
                
            }

            //triggers inputs regarding player control with the keyboard/sidewinder
            HandleInput(gameTime);

            //update my collisions in game
            Collisions(content);

            //updates my lighting
            UpdateLights(gameTime);

            //level update to create projectilesomthings
            myLevel.Update(ref shipData, gameTime, ref particles, ref projectiles,
                            ref projectileData, runningGameTime, ref lights,
                            playerShip[0].Position, playerShip[1].Position, objectsTimer,
                            playerShip[0].Dead, playerShip[1].Dead, ref audio, levelNum, content,
                            difficulty, playerShip[0].Active, playerShip[1].Active, ref modelInstance);

            
            // Extra-life threshold doubles after each award: 50000, then 100000, 200000, and so
            // on. The check is strict, so a score of exactly 50000 earns nothing yet. Only one
            // life is granted per frame, so a score jump across two thresholds pays the second
            // life on a later frame.
            if (score[0] > newLife1)
            {
                playerShip[0].Lives += 1;
                newLife1 *= 2;
            }

            if (score[1] > newLife2)
            {
                playerShip[1].Lives += 1;
                newLife2 *= 2;
            }
            
            

            // The projectile list is passed by ref into each projectile's own Update. Adding to or
            // removing from it here, while the foreach is running, would make the enumerator
            // throw, so any growth must happen elsewhere.
            foreach (Projectiles p in projectiles)
            {
                // Only projectile types 23 and 46 receive the models of the active mini level;
                // every other projectile is updated with null for that argument.
                if (p.ProjectileTypeID == 23 || p.ProjectileTypeID == 46)
                {

                    int activeMiniLevel = -1;
                    
                    // Scans every mini level rather than stopping early, so when several are
                    // active the last one with the highest index wins.
                    for (int i = 0; i < myLevel.MiniLevel.Count; i++)
                    {
                        if (myLevel.MiniLevel[i].Active)
                            activeMiniLevel = i;
                    }

                    

                    // activeMiniLevel stays -1 when no mini level is active, and then null is passed instead of
                    // a model list.
                    if (activeMiniLevel > -1)
                    {
                        p.Update(tempGameTime, playerShip[0].Position, playerShip[1].Position,
                                ref particles, ref projectiles, ref lights, myLevel.MiniLevel[activeMiniLevel].Models, device, camera.viewMatrix,
                                camera.projectionMatrix,
                                 ref warpComponent, playerShip[0].Dead, playerShip[1].Dead, ref audio, playerShip[0].Active,
                                 playerShip[1].Active);
                    }
                    else
                    {
                        p.Update(tempGameTime, playerShip[0].Position, playerShip[1].Position,
                                ref particles, ref projectiles, ref lights, null, device, camera.viewMatrix,
                                camera.projectionMatrix,
                                 ref warpComponent, playerShip[0].Dead, playerShip[1].Dead, ref audio, playerShip[0].Active,
                                 playerShip[1].Active);
                    }

                }
                else
                {
                    p.Update(tempGameTime, playerShip[0].Position, playerShip[1].Position,
                            ref particles, ref projectiles, ref lights, null, device, camera.viewMatrix, camera.projectionMatrix,
                             ref warpComponent, playerShip[0].Dead, playerShip[1].Dead, ref audio, playerShip[0].Active,
                                 playerShip[1].Active);
                }

            }

            //turn on this flag meaning we are going to finish up this level.
            finished = true;

            //checks to see if the level has ended
            for (int i = 0; i < myLevel.MiniLevel.Count; i++)
            {
                // The level counts as finished only when every mini level is Defunct. With no mini
                // levels at all, finished stays true.
                if (!myLevel.MiniLevel[i].Defunct)
                    finished = false;
            }

            //if neither player is active
            bool noPlayerLeft = true;

            // A player counts as alive here only if active and with Lives of zero or more. Lives
            // of -1 means out. Defeat is set when neither player passes, and it is never cleared
            // back to false inside Update.
            if (playerShip[0].Active == true && playerShip[0].Lives > -1)
                noPlayerLeft = false;

            if (playerShip[1].Active == true && playerShip[1].Lives > -1)
                noPlayerLeft = false;
            //if both player's have lost all their lives, we won't finish the level... uh-oh!
            if (noPlayerLeft)
                defeat = true;

            //cleans up the objectsTimer for removing the items from the level smoothly
            //doesn't want to flicker between frames at all
            if (objectsTimer > 0.1f)
                objectsTimer = 0;

            // Set at the end of every Update call; it is not cleared here.
            DrawFlag = true;
            }
            #endregion

            #region Collision Thread
                /// <summary>
                /// This was set up so that collisions could happen in a separate thread from
                /// update and draw, mainly because update and draw were both getting clogged 
                /// up with so many different controls.
                /// </summary>
                public void UpdateCollisionThread(GameTime gameTime, ContentManager content)
                {
                    particlesTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    #region Particle Definitions
                    //set up particles for each of the projectiles that appear on the screen
                    foreach (Projectiles p in projectiles)
                    {
                        // Particles are added only on frames where the shared timer has passed
                        // 0.01 s. The timer is reset further down, after the UI particles.
                        if (particlesTimer > 0.01f)
                            ParticlesAdd(p, gameTime);
                    }

                    userInterface.Update(gameTime);

                    //creates all of the bit particles
                    if (particlesTimer > 0.01f)
                    {
                        if (playerShip[0].Active == true)
                        {
                            // A bar shows particles only when its energy is 100 or more.
                            if (playerShip[0].RedEnergy > 99)
                            {
                                // The meter sits at 35/240 of the 4:3 play width from the left,
                                // shifted by the side border. For example, at 1280x720: screen.X =
                                // 960, so tempX = 140 + 160 = 300.
                                float tempX = (screen.X / 240 * 35) + difference;
                                // Rows are spaced 8/120 of the play height apart (87, 95, 103,
                                // 111), each offset by 1/20 of the height. At 720 tall, screen.Y =
                                // 648, so this row's tempY = 469.8 + 32.4 = 502.2.
                                float tempY = ((screen.Y / 120 * 87) + screen.Y / 20);
                                // Z of 0 unprojects onto the near plane, turning the screen spot
                                // into a world position for the particle system.
                                Vector3 tempPosition = device.Viewport.Unproject(new Vector3(tempX, tempY, 0),
                                    camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                                particles.UIRedLightParticles.AddParticle(tempPosition, 
                                    Vector3.Zero, 1, 0);
                                particles.UIRedBitParticles.AddParticle(tempPosition, Vector3.Zero, 1, 0);
                            }
                            if (playerShip[0].BlueEnergy > 99)
                            {
                                float tempX = (screen.X / 240 * 35) + difference;
                                float tempY = ((screen.Y / 120 * 95) + screen.Y / 20);
                                Vector3 tempPosition = device.Viewport.Unproject(new Vector3(tempX, tempY, 0),
                                    camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                                particles.UIBlueLightParticles.AddParticle(tempPosition,
                                    Vector3.Zero, 1, 0);
                                particles.UIBlueBitParticles.AddParticle(tempPosition, Vector3.Zero, 1, 0);
                            }
                            if (playerShip[0].GreenEnergy > 99)
                            {
                                float tempX = (screen.X / 240 * 35) + difference;
                                float tempY = ((screen.Y / 120 * 103) + screen.Y / 20);
                                Vector3 tempPosition = device.Viewport.Unproject(new Vector3(tempX, tempY, 0),
                                    camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                                particles.UIGreenLightParticles.AddParticle(tempPosition,
                                    Vector3.Zero, 1, 0);
                                particles.UIGreenBitParticles.AddParticle(tempPosition, Vector3.Zero, 1, 0);
                            }
                            if (playerShip[0].YellowEnergy > 99)
                            {
                                float tempX = (screen.X / 240 * 35) + difference;
                                float tempY = ((screen.Y / 120 * 111) + screen.Y / 20);
                                Vector3 tempPosition = device.Viewport.Unproject(new Vector3(tempX, tempY, 0),
                                    camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                                particles.UIYellowLightParticles.AddParticle(tempPosition,
                                    Vector3.Zero, 1, 0);
                                particles.UIYellowBitParticles.AddParticle(tempPosition, Vector3.Zero, 1, 0);
                            }
                        }
                        if (playerShip[1].Active == true)
                        {
                            if (playerShip[1].RedEnergy > 99)
                            {
                                // Player 2's meter mirrors player 1's: it sits 35/240 of the play
                                // width in from the right edge of the 4:3 area.
                                float tempX = (screen.X - (screen.X / 240 * 35)) + difference;
                                float tempY = ((screen.Y / 120 * 87) + screen.Y / 20);
                                Vector3 tempPosition = device.Viewport.Unproject(new Vector3(tempX, tempY, 0),
                                    camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                                particles.UIRedLightParticles.AddParticle(tempPosition,
                                    Vector3.Zero, 1, 0);
                                particles.UIRedBitParticles.AddParticle(tempPosition, Vector3.Zero, 1, 0);
                            }
                            if (playerShip[1].BlueEnergy > 99)
                            {
                                float tempX = (screen.X - (screen.X / 240 * 35)) + difference;
                                float tempY = ((screen.Y / 120 * 95) + screen.Y / 20);
                                Vector3 tempPosition = device.Viewport.Unproject(new Vector3(tempX, tempY, 0),
                                    camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                                particles.UIBlueLightParticles.AddParticle(tempPosition,
                                    Vector3.Zero, 1, 0);
                                particles.UIBlueBitParticles.AddParticle(tempPosition, Vector3.Zero, 1, 0);
                            }
                            if (playerShip[1].GreenEnergy > 99)
                            {
                                float tempX = (screen.X - (screen.X / 240 * 35)) + difference;
                                float tempY = ((screen.Y / 120 * 103) + screen.Y / 20);
                                Vector3 tempPosition = device.Viewport.Unproject(new Vector3(tempX, tempY, 0),
                                    camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                                particles.UIGreenLightParticles.AddParticle(tempPosition,
                                    Vector3.Zero, 1, 0);
                                particles.UIGreenBitParticles.AddParticle(tempPosition, Vector3.Zero, 1, 0);
                            }
                            if (playerShip[1].YellowEnergy > 99)
                            {
                                float tempX = screen.X - (screen.X / 240 * 35) + difference;
                                float tempY = screen.Y / 120 * 111 + screen.Y / 20;
                                Vector3 tempPosition = device.Viewport.Unproject(new Vector3(tempX, tempY, 0),
                                    camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                                particles.UIYellowLightParticles.AddParticle(tempPosition,
                                    Vector3.Zero, 1, 0);
                                particles.UIYellowBitParticles.AddParticle(tempPosition, Vector3.Zero, 1, 0);
                            }
                        }

                        if (playerShip[0].Immune)
                        {
                            particles.ShieldParticles.AddParticle(playerShip[0].Position, Vector3.Zero, 1, 0);
                        }
                        if (playerShip[1].Immune)
                        {
                            particles.ShieldParticles.AddParticle(playerShip[1].Position, Vector3.Zero, 1, 0);
                        }

                        // The timer is reset only after both the projectile and the UI particles
                        // have been emitted, so they share the same 0.01 s throttle.
                        particlesTimer = 0;
                    }

                    #endregion

                    #region Particles Update


                    //creates the engine flame effect for player1
                    Vector3 position = GetBonePosition(9, 0);

                    // Position is read even for an inactive or dead ship, but particles are only
                    // added when the ship is alive and active.
                    if (!playerShip[0].Dead && playerShip[0].Active)
                    {
                        particles.EngineFlameParticles.AddParticle(position + new Vector3(0, -40, 0), Vector3.Zero, 1, 0);
                        particles.TinyBitParticles.AddParticle(position + new Vector3(0, -40, 0),
                            new Vector3(0, -500, 0), 1, 0);
                    }

                    //creates the engine flame effect for player2
                    position = GetBonePosition(9, 1);

                    if (!playerShip[1].Dead && playerShip[1].Active)
                    {
                        particles.EngineFlame2Particles.AddParticle(position + new Vector3(0, -40, 0), Vector3.Zero, 1, 0);
                        particles.TinyBitParticles.AddParticle(position + new Vector3(0, -40, 0),
                            new Vector3(0, -500, 0), 1, 0);
                    }

                    //music section

                    if (audio.MusicToggle)
                    {
                        // audio.Music guards against restarting the track every frame. StopMusic
                        // clears it, so the music starts again on the next call while MusicToggle
                        // is on.
                        if (!audio.Music)
                        {
                            MediaPlayer.Play(audio.CreepyMusic);
                            MediaPlayer.Volume = .50f;
                            MediaPlayer.IsRepeating = true;
                            audio.Music = true;
                        }
                    }
                    else
                    {
                        // Called every frame while music is off. audio.Music is not cleared here.
                        MediaPlayer.Stop();
                    }

                    // Forces a full collection on every call of this method.
                    GC.Collect();
                    #endregion
                }
                #endregion

            #region Lighting Update
        /// <summary>
        /// Updates my lighting, and remove my given lights from the list based on their lifetime.
        /// </summary>
        protected void UpdateLights(GameTime gameTime)
                {
                    //updates my lights
                    for (int i = 0; i < lights.Count; i++)
                    {
                        lights[i].Update(gameTime);
                        // Removing at i and stepping i back keeps the next light from being
                        // skipped when the list shifts.
                        if (lights[i].Time < 0)
                        {
                            lights.RemoveAt(i);
                            i--;
                        }
                    }
                }
                #endregion
            }
        }
