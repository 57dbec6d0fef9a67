/*
 * Keeps the stack of game screens. Each frame it updates them from the top down, hands input to
 * the topmost screen that is on or transitioning on, and draws them from the bottom up. It also
 * holds the state that screens share across a session: chosen level, difficulty, scores, sound
 * settings and which gamepads belong to players one and two. It runs the sign-in and
 * storage-device flow that reads and writes the SaveAccess record as an XML file. Choosing a
 * storage device is asynchronous: LoadData and SaveData start the selector and set loadShow or
 * storageShow, and Update keeps calling them each frame until the request completes. Screens must
 * be added with AddScreen so they get this manager and their content.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Taldadex.Screens
{
    public class ScreenManager : DrawableGameComponent
    {
        /// <summary>
        /// Two-state setting used by the Sound and Music fields.
        /// </summary>
        public enum Toggle
        {
            On,
            Off
        }

        /// <summary>
        /// The save record in memory. LoadData replaces the whole object when it reads a file, and
        /// SaveData writes it out.
        /// </summary>
        public TaldaDexLibrary.SaveAccess saveAccess { get; set; }
        /// <summary>
        /// Gamepad index 0 to 3 owned by player one, or -1 until ActiveControllers sees a Start
        /// press. It is cast to PlayerIndex for sign-in and every storage call.
        /// </summary>
        public int Active1controller { get; set; }
        public int Active2controller { get; set; }
        public int Difficulty { get; set; }
        public int Level { get; set; }
        public int SessionScore { get; set; }

        public int HighScoreNumber { get; set; }

        /// <summary>
        /// Sum of the top entry of the level1 through level6 tables, recomputed after loading the
        /// save.
        /// </summary>
        public int CombinedTotal { get; set; }

        /// <summary>
        /// Top entry of the overall table, TotalHighscore[0].
        /// </summary>
        public int Highscore { get; set; }
        public Toggle Sound;
        public Toggle Music;

        /// <summary>
        /// Pending storage selector request. LoadData and SaveData share it, and each polls it for
        /// IsCompleted on later frames.
        /// </summary>
        public IAsyncResult result { get; set; }
        public IAsyncResult result2 { get; set; }

        public AsyncCallback callback { get; set; }

        /// <summary>
        /// Storage device picked in the selector. SaveData writes straight to it while it stays
        /// connected, with no new prompt.
        /// </summary>
        public StorageDevice device { get; set; }
        /// <summary>
        /// LoadData and SaveData each declare a local with this name, so their containers never go
        /// through this property.
        /// </summary>
        public StorageContainer container { get; set; }
        public string filename { get; set; }
        public System.IO.FileStream file { get; set; }
        public System.Xml.Serialization.XmlSerializer serializer { get; set; }

        /// <summary>
        /// Screens in draw order. The last one is the topmost, and it gets input first.
        /// </summary>
        public List<GameScreen> screens = new List<GameScreen>();
        /// <summary>
        /// Scratch copy rebuilt every Update so screens can be added or removed while the stack is
        /// being walked.
        /// </summary>
        List<GameScreen> screensToUpdate = new List<GameScreen>();

        /// <summary>
        /// Read once per frame in Update, and only while the Guide is closed.
        /// </summary>
        InputState input = new InputState();

        SpriteBatch spriteBatch;
        SpriteFont font;
        SpriteFont font2;
        SpriteFont font3;
        /// <summary>
        /// Texture drawn full screen with a black tint by FadeBackBufferToBlack.
        /// </summary>
        Texture2D blankTexture;

        /// <summary>
        /// Set once Initialize has run. Before that, AddScreen and RemoveScreen skip loading and
        /// unloading content, and screens already in the list get content from the loop in
        /// LoadContent.
        /// </summary>
        bool isInitialized;

        bool traceEnabled;

        public bool gameActive { get; set; }

        /// <summary>
        /// A default SpriteBatch shared by all the screens. This saves
        /// each screen having to bother creating their own local instance.
        /// </summary>
        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }


        /// <summary>
        /// A default font shared by all the screens. This saves
        /// each screen having to bother loading their own local copy.
        /// </summary>
        public SpriteFont Font
        {
            get { return font; }
        }

        /// <summary>
        /// Font3 is loaded from the asset named gamefont and Font from gamefont3, so each
        /// property's number doesn't match its asset name.
        /// </summary>
        public SpriteFont Font2
        {
            get { return font2; }
        }

        public SpriteFont Font3
        {
            get { return font3; }
        }


        /// <summary>
        /// If true, the manager prints out a list of all the screens
        /// each time it is updated. This can be useful for making sure
        /// everything is being added and removed at the right times.
        /// </summary>
        public bool TraceEnabled
        {
            get { return traceEnabled; }
            set { traceEnabled = value; }
        }

        /// <summary>
        /// Same record as the saveAccess property, under a second name.
        /// </summary>
        public TaldaDexLibrary.SaveAccess SaveAccess
        {
            get { return saveAccess; }
            set { saveAccess = value; }
        }
        /// <summary>
        /// True once LoadData has opened the save container. It goes back to false on any read or
        /// write failure, and whenever the loaded record has ActiveEasyLevel below 1. While it is
        /// false, Update retries LoadData.
        /// </summary>
        public bool dataLoaded;
        /// <summary>
        /// Set by SignIn when a gamer is signed in on player one's pad. Update keeps calling SignIn
        /// until then.
        /// </summary>
        public bool signedIn;
        /// <summary>
        /// Update starts no sign-in or loading until this is true.
        /// </summary>
        public bool pastFirst;

        /// <summary>
        /// Constructs a new screen manager component.
        /// </summary>
        public ScreenManager(Game game)
            : base(game)
        {
        }

        /// <summary>
        /// Initializes the screen manager component.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // base.Initialize on a DrawableGameComponent runs LoadContent, so by the time this
            // flag is set the shared fonts and SpriteBatch exist.
            isInitialized = true;
        }


        /// <summary>
        /// Load your graphics content.
        /// </summary>
        protected override void LoadContent()
        {
            // Load content belonging to the screen manager.
            ContentManager content = Game.Content;

            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = content.Load<SpriteFont>("gamefont3");
            font2 = content.Load<SpriteFont>("gamefont2");
            font3 = content.Load<SpriteFont>("gamefont");
            blankTexture = content.Load<Texture2D>("bg1");


            // -1 marks both player slots as unclaimed, so ActiveControllers assigns them from
            // later Start presses.
            Active1controller = -1;
            Active2controller = -1;

            // A fresh record is needed here because Update reads its ActiveEasyLevel every frame,
            // even before any save is loaded.
            saveAccess = new TaldaDexLibrary.SaveAccess();
                

            // Tell each of the screens to load their content.
            foreach (GameScreen screen in screens)
            {
                screen.LoadContent();
            }

        }

        /// <summary>
        /// Does nothing while the Guide is open. Otherwise it looks up the gamer signed in on
        /// player one's pad. A failing lookup, for example while Active1controller is still -1, is
        /// swallowed, and the sign-in panel is shown for one player without requiring an online
        /// profile.
        /// </summary>
        public void SignIn()
        {
            SignedInGamer gamervalue = null;
            if (!Guide.IsVisible)
            {
                try
                {
                    gamervalue = Gamer.SignedInGamers[(PlayerIndex)Active1controller];
                }
                catch { }
                if (gamervalue == null)
                {
                    Guide.ShowSignIn(1, false);
                }
                else
                {
                    signedIn = true;
                }
            }
            
        }

        /// <summary>
        /// Each call moves the load forward by one frame's worth. It makes sure a gamer is signed
        /// in, starts the storage selector once, and on a later call, after the selector completes,
        /// opens the container and either creates a new save file or reads the existing one. The
        /// same steps run whether or not the Guide is visible.
        /// </summary>
        public void LoadData()
        {
            SignedInGamer gamervalue = null;

            try
            {
                gamervalue = Gamer.SignedInGamers[(PlayerIndex)Active1controller];

            }
            catch
            {
                // A failing gamer lookup triggers a sign-in attempt instead, and the rest of this
                // call then finds gamervalue null and does nothing.
                SignIn();
            }

            if (gamervalue != null && !Guide.IsVisible)
            {

                try
                {
                    // While the Guide is already showing, this call throws and the error is
                    // swallowed, so result keeps the earlier request and that request is polled.
                    // A request still pending (loadShow) is polled and not replaced.
                    if (!loadShow)
                    {
                        result = Guide.BeginShowStorageDeviceSelector((PlayerIndex)Active1controller, null, null);
                        // loadShow keeps Update calling this method each frame until the request
                        // completes.
                        loadShow = true;
                    }
                }
                catch
                { }

                if (result.IsCompleted)
                {
                    try
                    {
                        device = Guide.EndShowStorageDeviceSelector(result);
                    }
                    catch { }
                    if (device != null && device.IsConnected)
                    {
                        
                        try
                        {
                            using (StorageContainer container = device.OpenContainer("Akujin"))
                            {
                                // This is set as soon as the container opens, and any failure
                                // below clears it so Update tries the whole load again.
                                dataLoaded = true;
                               
                                try
                                {
                                    filename = System.IO.Path.Combine(container.Path, "ASave.sav");
                                }
                                catch
                                {
                                    dataLoaded = false;
                                }

                                try
                                {

                                    // On first run there is no file. The three active levels start
                                    // at 1, ten slots of level1 through level6 and the overall
                                    // table are zeroed, and that record is written out as the new
                                    // file. level7 keeps the values SaveAccess was constructed
                                    // with.
                                    if (!System.IO.File.Exists(filename))
                                    {
                                        saveAccess.ActiveEasyLevel = 1;
                                        saveAccess.ActiveNormalLevel = 1;
                                        saveAccess.ActiveHardLevel = 1;

                                        for (int i = 0; i < 10; i++)
                                        {
                                            saveAccess.Highscores.level1[i] = 0;
                                            saveAccess.Highscores.level2[i] = 0;
                                            saveAccess.Highscores.level3[i] = 0;
                                            saveAccess.Highscores.level4[i] = 0;
                                            saveAccess.Highscores.level5[i] = 0;
                                            saveAccess.Highscores.level6[i] = 0;
                                            saveAccess.TotalHighscore[i] = 0;
                                        }

                                        try
                                        {
                                            file = System.IO.File.Open(filename, System.IO.FileMode.OpenOrCreate);

                                            serializer = new System.Xml.Serialization.XmlSerializer(typeof(TaldaDexLibrary.SaveAccess));

                                            serializer.Serialize(file, saveAccess);

                                            file.Close();
                                        }
                                        catch
                                        {
                                            dataLoaded = false;
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            file = System.IO.File.Open(filename, System.IO.FileMode.OpenOrCreate);

                                            serializer = new System.Xml.Serialization.XmlSerializer(typeof(TaldaDexLibrary.SaveAccess));

                                            // Reading replaces saveAccess with the deserialized
                                            // object, so any reference to the old record held
                                            // elsewhere stops matching.
                                            saveAccess = (TaldaDexLibrary.SaveAccess)serializer.Deserialize(file);
                                        }
                                        catch
                                        {
                                            dataLoaded = false;
                                        }
                                    }
                                }
                                catch
                                {
                                    dataLoaded = false;
                                }

                                file.Close();

                                filename.Clone();

                                container.Dispose();

                                // For example, top entries of 100, 200, 0, 0, 0 and 0 give a
                                // CombinedTotal of 300. level7 is not included.
                                CombinedTotal = saveAccess.Highscores.level1[0] + saveAccess.Highscores.level2[0] + saveAccess.Highscores.level3[0] + saveAccess.Highscores.level4[0] + saveAccess.Highscores.level5[0] + saveAccess.Highscores.level6[0];
                                Highscore = saveAccess.TotalHighscore[0];
                            }
                        }
                        catch
                        {
                            dataLoaded = false;
                        }
                        

                    }
                    // Cleared only after the request completes, so a later LoadData can start a
                    // new selector.
                    loadShow = false;
                }
            }
            else if (gamervalue != null && Guide.IsVisible)
            {

                // Same flow for when the Guide is already showing. Here, a failure opening the
                // container leaves dataLoaded as it was instead of clearing it.
                try
                {
                    if (!loadShow)
                    {
                        result = Guide.BeginShowStorageDeviceSelector((PlayerIndex)Active1controller, null, null);
                        loadShow = true;
                    }
                }
                catch
                { }

                if (result.IsCompleted)
                {
                    try
                    {
                        device = Guide.EndShowStorageDeviceSelector(result);
                    }
                    catch { }
                    if (device != null && device.IsConnected)
                    {

                        try
                        {
                            using (StorageContainer container = device.OpenContainer("Akujin"))
                            {
                                dataLoaded = true;

                                try
                                {
                                    filename = System.IO.Path.Combine(container.Path, "ASave.sav");
                                }
                                catch
                                {
                                    dataLoaded = false;
                                }

                                try
                                {

                                    if (!System.IO.File.Exists(filename))
                                    {
                                        saveAccess.ActiveEasyLevel = 1;
                                        saveAccess.ActiveNormalLevel = 1;
                                        saveAccess.ActiveHardLevel = 1;

                                        for (int i = 0; i < 10; i++)
                                        {
                                            saveAccess.Highscores.level1[i] = 0;
                                            saveAccess.Highscores.level2[i] = 0;
                                            saveAccess.Highscores.level3[i] = 0;
                                            saveAccess.Highscores.level4[i] = 0;
                                            saveAccess.Highscores.level5[i] = 0;
                                            saveAccess.Highscores.level6[i] = 0;
                                            saveAccess.TotalHighscore[i] = 0;
                                        }

                                        try
                                        {
                                            file = System.IO.File.Open(filename, System.IO.FileMode.OpenOrCreate);

                                            serializer = new System.Xml.Serialization.XmlSerializer(typeof(TaldaDexLibrary.SaveAccess));

                                            serializer.Serialize(file, saveAccess);

                                            file.Close();
                                        }
                                        catch
                                        {
                                            dataLoaded = false;
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            file = System.IO.File.Open(filename, System.IO.FileMode.OpenOrCreate);

                                            serializer = new System.Xml.Serialization.XmlSerializer(typeof(TaldaDexLibrary.SaveAccess));

                                            saveAccess = (TaldaDexLibrary.SaveAccess)serializer.Deserialize(file);
                                        }
                                        catch
                                        {
                                            dataLoaded = false;
                                        }
                                    }
                                }
                                catch
                                {
                                    dataLoaded = false;
                                }

                                file.Close();

                                filename.Clone();

                                container.Dispose();

                                CombinedTotal = saveAccess.Highscores.level1[0] + saveAccess.Highscores.level2[0] + saveAccess.Highscores.level3[0] + saveAccess.Highscores.level4[0] + saveAccess.Highscores.level5[0] + saveAccess.Highscores.level6[0];
                                Highscore = saveAccess.TotalHighscore[0];
                            }
                        }
                        catch { }


                    }
                    loadShow = false;
                }

            }
        }

        /// <summary>
        /// loadShow marks a selector request started by LoadData and storageShow one started by
        /// SaveData. While either is set, Update calls its method every frame.
        /// </summary>
        bool loadShow = false;
        bool storageShow = false;

        /// <summary>
        /// Writes saveAccess to the save file. If a connected device is known, a gamer is signed in
        /// and the Guide is closed, it writes immediately. Otherwise it starts the storage
        /// selector, if none is pending, and writes once the request completes on a later call from
        /// Update.
        /// </summary>
        public void SaveData()
        {

            SignedInGamer gamervalue = null;

            try
            {
                gamervalue = Gamer.SignedInGamers[(PlayerIndex)Active1controller];

            }
            catch
            {
                SignIn();
            }

            if (device != null && device.IsConnected && gamervalue != null && !Guide.IsVisible)
            {

                try
                {
                    using (StorageContainer container = device.OpenContainer("Akujin"))
                    {
                        filename = System.IO.Path.Combine(container.Path, "ASave.sav");

                        try
                        {
                            if (System.IO.File.Exists(filename))
                            {
                                // The file is deleted first because OpenOrCreate doesn't truncate
                                // an existing file. A shorter XML document written over a longer
                                // one would leave the old trailing bytes in place.
                                System.IO.File.Delete(filename);
                            }

                            file = System.IO.File.Open(filename, System.IO.FileMode.OpenOrCreate);

                            serializer = new System.Xml.Serialization.XmlSerializer(typeof(TaldaDexLibrary.SaveAccess));

                            serializer.Serialize(file, saveAccess);

                            file.Close();

                            filename.Clone();

                        }
                        catch
                        {

                        }
                    }
                }
                catch { }
            }
            else
            {

                // Reached when the device is missing or disconnected, no gamer is signed in, or
                // the Guide is open. The selector is started only when the Guide is closed and no
                // SaveData request is pending.
                if (!Guide.IsVisible && !storageShow)
                {

                    try
                    {
                        result = Guide.BeginShowStorageDeviceSelector((PlayerIndex)Active1controller, null, null);
                        storageShow = true;
                    }
                    catch
                    { }
                }

                if (result.IsCompleted)
                {
                    try
                    {
                        device = Guide.EndShowStorageDeviceSelector(result);
                    }
                    catch { }
                    if (device != null && device.IsConnected)
                    {

                        try
                        {
                            using (StorageContainer container = device.OpenContainer("Akujin"))
                            {
                                filename = System.IO.Path.Combine(container.Path, "ASave.sav");

                                try
                                {
                                    if (System.IO.File.Exists(filename))
                                    {
                                        System.IO.File.Delete(filename);
                                    }

                                    file = System.IO.File.Open(filename, System.IO.FileMode.OpenOrCreate);

                                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(TaldaDexLibrary.SaveAccess));

                                    serializer.Serialize(file, saveAccess);

                                    file.Close();

                                    filename.Clone();

                                }
                                catch
                                {

                                }
                            }
                        }
                        catch { }
                    }
                    // Cleared only once the request has completed, whether or not the write
                    // succeeded, so a failed save isn't retried unless SaveData is called again.
                    storageShow = false;
                }
            }
        }



        /// <summary>
        /// Unload your graphics content.
        /// </summary>
        protected override void UnloadContent()
        {
            // Tell each of the screens to unload their content.
            foreach (GameScreen screen in screens)
            {
                screen.UnloadContent();
                System.GC.Collect();
            }
        }


        /// <summary>
        /// Allows each screen to run logic.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // A record with ActiveEasyLevel below 1 counts as not loaded, which is the case for a
            // SaveAccess that was never read or created by LoadData.
            if (saveAccess.ActiveEasyLevel < 1)
            {
                dataLoaded = false;
            }
            // Read the keyboard and gamepad.
            
                if (!Guide.IsVisible)
                {
                    // Sign-in comes first. Only once signedIn is true does a missing save trigger
                    // LoadData, and at most one of the two runs per frame from here.
                    if (pastFirst)
                    {
                        if (!signedIn)
                        {
                            SignIn();
                        }
                        else
                            if (!dataLoaded)
                            {
                                LoadData();
                            }
                    }


                    input.Update();

                    // Controllers are claimed from this frame's input, so a Start press made while
                    // the Guide is open isn't seen here.
                    ActiveControllers();
                }

                // Pending selector requests are polled even while the Guide is open, since the
                // selector is itself shown by the Guide.
                if (loadShow)
                {
                    LoadData();
                }

                if (storageShow)
                {
                    SaveData();
                }
            
            

            // Make a copy of the master screen list, to avoid confusion if
            // the process of updating one screen adds or removes others.
            screensToUpdate.Clear();

            foreach (GameScreen screen in screens)
                screensToUpdate.Add(screen);

            // When the game window is inactive this starts true, so no screen gets input this
            // frame.
            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            // Loop as long as there are screens waiting to be updated.
            while (screensToUpdate.Count > 0)
            {
                // Pop the topmost screen off the waiting list.
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];

                // Screens are taken from the end of the list, so they update from the topmost
                // down. That lets the first screen that is on or transitioning on take the input
                // and mark the ones below as covered.
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                // Update the screen.
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    // If this is the first active screen we came across,
                    // give it a chance to handle input.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);

                        otherScreenHasFocus = true;
                    }

                    // If this is an active non-popup, inform any subsequent
                    // screens that they are covered by it.
                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }

            // Print debug trace?
            if (traceEnabled)
                TraceScreens();
        }

        /// <summary>
        /// Scans the four gamepads. The first pad pressing Start claims player one, and player two
        /// needs Start on a different pad. For example, if pads 0 and 2 both press Start in the
        /// same frame with nothing claimed yet, player one gets 0 and player two gets 2. If only
        /// pad 0 presses, player two stays -1. The index is copied into the InputState too.
        /// </summary>
        public void ActiveControllers()
        {
            if (Active1controller == -1)
            {
                for(int i = 0; i < 4; i++)
                if (input.CurrentGamePadStates[i].Buttons.Start == ButtonState.Pressed)
                {
                    Active1controller = i;
                    input.active1controller = i;
                    break;
                }
            }

            if (Active2controller == -1)
            {
                for (int i = 0; i < 4; i++)
                    if (input.CurrentGamePadStates[i].Buttons.Start == ButtonState.Pressed && Active1controller != i)
                    {
                        Active2controller = i;
                        input.active2controller = i;
                        break;
                    }
            }
        }
        /// <summary>
        /// Prints a list of all the screens, for debugging.
        /// </summary>
        void TraceScreens()
        {
            List<string> screenNames = new List<string>();

            foreach (GameScreen screen in screens)
                screenNames.Add(screen.GetType().Name);

            // Writes one line such as "BackgroundScreen, MainMenuScreen", bottom screen first.
            Trace.WriteLine(string.Join(", ", screenNames.ToArray()));
        }


        /// <summary>
        /// Tells each screen to draw itself.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Drawn from the start of the list, so screens added later paint over earlier ones.
            // Hidden screens are skipped entirely.
            foreach (GameScreen screen in screens)
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.Draw(gameTime);
            }
        }


        /// <summary>
        /// Adds a new screen to the screen manager.
        /// </summary>
        public void AddScreen(GameScreen screen)
        {
            // The manager is assigned before LoadContent so the screen can reach the shared fonts
            // and SpriteBatch while loading. IsExiting is reset so a screen that exited before can
            // be added again.
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // If we have a graphics device, tell the screen to load content.
            if (isInitialized)
            {
                screen.LoadContent();
            }

            // Appending makes the new screen the topmost, the first to get input on the next
            // Update.
            screens.Add(screen);
        }


        /// <summary>
        /// Removes a screen from the screen manager. You should normally
        /// use GameScreen.ExitScreen instead of calling this directly, so
        /// the screen can gradually transition off rather than just being
        /// instantly removed.
        /// </summary>
        public void RemoveScreen(GameScreen screen)
        {
            // If we have a graphics device, tell the screen to unload content.
            if (isInitialized)
            {
                screen.UnloadContent();
            }

            screens.Remove(screen);
            // Also removing it from the scratch list means a screen removed during Update, as
            // LoadingScreen does to itself, is not updated later in the same frame.
            screensToUpdate.Remove(screen);
            System.GC.Collect();
        }


        /// <summary>
        /// Expose an array holding all the screens. We return a copy rather
        /// than the real master list, because screens should only ever be added
        /// or removed using the AddScreen and RemoveScreen methods.
        /// </summary>
        public GameScreen[] GetScreens()
        {
            // A copy, so a caller looping over it can exit or add screens without changing the
            // list it is walking.
            return screens.ToArray();
        }


        /// <summary>
        /// Helper draws a translucent black fullscreen sprite, used for fading
        /// screens in and out, and for darkening the background behind popups.
        /// </summary>
        public void FadeBackBufferToBlack(int alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;

            spriteBatch.Begin();

            // The texture is stretched over the whole viewport and tinted black, with alpha
            // setting how much of the frame below shows through. 255 covers it completely.
            spriteBatch.Draw(blankTexture,
                             new Rectangle(0, 0, viewport.Width, viewport.Height),
                             new Color(0, 0, 0, alpha));

            spriteBatch.End();
        }
    }
}
