// Test harness: runs the real game (Taldadex.Main) frame by frame in this process, under Xvfb, with
// its saves in a storage directory of its own and pad input from the gamepad stand-in (the same SDL
// virtual controllers the README's start command gives). One game at a time; a new one may follow a
// disposed one, and sees the same storage when it is given the old one's Storage.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Taldadex.Screens;

namespace Taldadex.Tests
{
    sealed class GameHarness : IDisposable
    {
        public readonly Main Game;
        public readonly ScreenManager ScreenManager;

        /// <summary>The storage directory (TALDADEX_STORAGE) this game saves under.</summary>
        public readonly string Storage;

        /// <summary>True once the game has quit (Game.Exit ran its course).</summary>
        public bool Exited { get; private set; }

        readonly object platform;
        readonly MethodInfo pumpEvents;

        // Xvfb resets when its last client leaves and drops whoever connects meanwhile; SDL then starts
        // the next game on its offscreen driver, whose 800x480 surface never takes the game's size. A
        // connection held for the whole run keeps the server from resetting between games.
        static GameHarness()
        {
            XOpenDisplay(null);
        }

        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(string name);

        /// <summary>Starts the game on a fresh storage directory, or on the given one, and runs frames
        /// until both virtual pads are connected.</summary>
        public GameHarness(string storage = null)
        {
            StartupHook.Initialize();
            Storage = storage ?? Directory.CreateTempSubdirectory("taldadex").FullName;
            Environment.SetEnvironmentVariable("TALDADEX_STORAGE", Storage);

            Game = new Main();
            Game.Exiting += (sender, e) => Exited = true;
            ScreenManager = Game.Components.OfType<ScreenManager>().Single();

            // Game.RunOneFrame does not read SDL's events (Game.Run's loop does), so each frame reads
            // them first as that loop would: that is how pads connect and their state arrives.
            platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
            pumpEvents = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);

            if (!Until(() => GamePad.GetState(PlayerIndex.Two).IsConnected))
            {
                Game.Dispose();
                throw new InvalidOperationException("The virtual gamepads did not connect.");
            }
        }

        /// <summary>Path of the save file the game reads and writes.</summary>
        public string SavePath
        {
            get { return Path.Combine(Storage, "Akujin", "ASave.sav"); }
        }

        /// <summary>The top screen's class name (the screen classes are internal to the game).</summary>
        public string TopScreen
        {
            get { return ScreenManager.GetScreens().Last().GetType().Name; }
        }

        /// <summary>Runs this many frames (about 1/60 s each).</summary>
        public void Frames(int count)
        {
            for (int i = 0; i < count && !Exited; i++)
            {
                pumpEvents.Invoke(platform, null);
                Game.RunOneFrame();
            }
        }

        /// <summary>Runs frames until the condition holds or maxFrames have run; tells which.</summary>
        public bool Until(Func<bool> condition, int maxFrames = 600)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
                Frames(1);
            return condition();
        }

        /// <summary>Presses and releases a button on pad 0 or 1 (two frames down, two up).</summary>
        public void Press(int pad, PadButton button)
        {
            StartupHook.SetButton(pad, button, true);
            Frames(2);
            StartupHook.SetButton(pad, button, false);
            Frames(2);
        }

        public void Dispose()
        {
            for (int pad = 0; pad < 2; pad++)
            {
                foreach (PadButton button in Enum.GetValues<PadButton>())
                    StartupHook.SetButton(pad, button, false);
                foreach (PadAxis axis in Enum.GetValues<PadAxis>())
                    StartupHook.SetAxis(pad, axis, 0);
            }
            Game.Dispose();
        }
    }
}
