// Stand-in for the two Xbox 360 gamepads the game is played with. Loaded into the game by
// DOTNET_STARTUP_HOOKS, so the game's code is unchanged: once the game has initialised SDL, two SDL
// virtual game controllers (standard layout: 15 buttons, both sticks, both triggers) are attached in
// the game's own SDL library and driven from the keyboard, pad 1 and pad 2 on separate keys (see
// Keys below and the README). With a real controller plugged in, nothing is attached. Tests press
// the virtual buttons through SetButton and SetAxis.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>The virtual controllers' buttons, in SDL_GameControllerButton order.</summary>
public enum PadButton { A, B, X, Y, Back, Guide, Start, LeftStick, RightStick, LeftShoulder, RightShoulder, DPadUp, DPadDown, DPadLeft, DPadRight }

/// <summary>The virtual controllers' axes, in SDL_GameControllerAxis order.</summary>
public enum PadAxis { LeftX, LeftY, RightX, RightY, LeftTrigger, RightTrigger }

public static class StartupHook
{
    const uint SDL_INIT_GAMECONTROLLER = 0x2000;
    const ushort SDL_JOYSTICK_TYPE_GAMECONTROLLER = 1;
    const int Buttons = 15, Axes = 6;

    /// <summary>SDL scancodes per pad: the button keys in PadButton order (0 = none), then the left
    /// stick's up, left, down and right keys, then the left and right trigger keys.</summary>
    static readonly int[][] Keys =
    {
        // Pad 1: K J L I = A X B Y (a diamond), Backspace Back, Return Start, C V stick clicks, Q E shoulders,
        // T F G H d-pad, W A S D stick, 1 3 triggers.
        new[] { 14, 15, 13, 12, 42, 0, 40, 6, 25, 20, 8, 23, 10, 9, 11, 26, 4, 22, 7, 30, 32 },
        // Pad 2 (keypad): 2 4 6 8 = A X B Y, - Back, Enter Start, 0 . stick clicks, 7 9 shoulders,
        // Home Delete End PageDown d-pad, arrow keys stick, 1 3 triggers.
        new[] { 90, 94, 92, 96, 86, 0, 88, 98, 99, 95, 97, 74, 77, 76, 78, 82, 80, 81, 79, 89, 91 },
    };

    static readonly bool[,] heldButtons = new bool[2, Buttons];
    static readonly float[,] heldAxes = new float[2, Axes];
    static readonly IntPtr[] joysticks = new IntPtr[2];
    static IntPtr sdl;
    static int started;

    /// <summary>Called by the runtime before the game's Main (or once by the tests).</summary>
    public static void Initialize()
    {
        if (Interlocked.Exchange(ref started, 1) == 1)
            return;

        NativeLibrary.SetDllImportResolver(typeof(StartupHook).Assembly, (name, assembly, path) => sdl);
        new Thread(Attach) { IsBackground = true, Name = "VirtualGamePad" }.Start();
    }

    /// <summary>Holds (or releases) a button on pad 0 or 1, on top of the keyboard.</summary>
    public static void SetButton(int pad, PadButton button, bool down)
    {
        heldButtons[pad, (int)button] = down;
    }

    /// <summary>Holds an axis of pad 0 or 1 as MonoGame reports it: sticks -1 to 1 with Y up,
    /// triggers 0 to 1.</summary>
    public static void SetAxis(int pad, PadAxis axis, float value)
    {
        heldAxes[pad, (int)axis] = value;
    }

    /// <summary>Waits for the game to initialise SDL, and attaches the two controllers each time it
    /// does (a new Game initialises SDL again) unless SDL already sees a real one.</summary>
    static void Attach()
    {
        sdl = LoadSdl();
        while (sdl != IntPtr.Zero)
        {
            if (SDL_WasInit(SDL_INIT_GAMECONTROLLER) != 0)
            {
                // Checked again under SDL's joystick lock, so the game cannot quit SDL between the
                // check and the attach: pads attached after its SDL_Quit would outlive it, never
                // announced, in the next game's SDL (which would then get no pads at all).
                SDL_LockJoysticks();
                if (SDL_WasInit(SDL_INIT_GAMECONTROLLER) != 0 && SDL_NumJoysticks() == 0)
                {
                    for (int pad = 0; pad < 2; pad++)
                    {
                        joysticks[pad] = IntPtr.Zero;
                        joysticks[pad] = SDL_JoystickOpen(AttachVirtual(pad));
                    }
                }
                SDL_UnlockJoysticks();
            }
            Thread.Sleep(10);
        }
    }

    /// <summary>The SDL library MonoGame loads, in runtimes/RID/native beside the game (or beside it);
    /// zero in a process that has none, such as the dotnet command that starts the game.</summary>
    static IntPtr LoadSdl()
    {
        string dir = AppContext.BaseDirectory;
        string rid = "linux-" + RuntimeInformation.OSArchitecture.ToString().ToLowerInvariant();
        foreach (string path in new[] { Path.Combine(dir, "runtimes", rid, "native", "libSDL2-2.0.so.0"), Path.Combine(dir, "libSDL2-2.0.so.0") })
        {
            if (File.Exists(path))
                return NativeLibrary.Load(path);
        }
        return IntPtr.Zero;
    }

    static unsafe int AttachVirtual(int pad)
    {
        SDL_VirtualJoystickDesc desc = new SDL_VirtualJoystickDesc
        {
            version = 1,
            type = SDL_JOYSTICK_TYPE_GAMECONTROLLER,
            naxes = Axes,
            nbuttons = Buttons,
            button_mask = (1u << Buttons) - 1,
            axis_mask = (1u << Axes) - 1,
            name = Marshal.StringToHGlobalAnsi("Virtual Gamepad " + (pad + 1)),
            userdata = (IntPtr)pad,
            Update = (IntPtr)(delegate* unmanaged[Cdecl]<IntPtr, void>)&Update,
        };
        return SDL_JoystickAttachVirtualEx(ref desc);
    }

    /// <summary>SDL calls this on the game's thread while it pumps events: the pad takes the
    /// keyboard's state plus whatever the tests hold.</summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    static unsafe void Update(IntPtr userdata)
    {
        int pad = (int)userdata;
        IntPtr joystick = joysticks[pad];
        if (joystick == IntPtr.Zero)
            return;
        byte* keyboard = SDL_GetKeyboardState(IntPtr.Zero);
        float[] key = new float[Keys[pad].Length];
        for (int i = 0; i < key.Length; i++)
            key[i] = Keys[pad][i] != 0 && keyboard[Keys[pad][i]] != 0 ? 1 : 0;

        for (int b = 0; b < Buttons; b++)
            SDL_JoystickSetVirtualButton(joystick, b, (byte)(heldButtons[pad, b] || key[b] == 1 ? 1 : 0));

        float x = heldAxes[pad, 0] + key[18] - key[16];
        float y = heldAxes[pad, 1] + key[15] - key[17];
        SDL_JoystickSetVirtualAxis(joystick, 0, (short)(Math.Clamp(x, -1, 1) * 32767));
        SDL_JoystickSetVirtualAxis(joystick, 1, (short)(Math.Clamp(y, -1, 1) * -32767));
        SDL_JoystickSetVirtualAxis(joystick, 2, (short)(heldAxes[pad, 2] * 32767));
        SDL_JoystickSetVirtualAxis(joystick, 3, (short)(heldAxes[pad, 3] * -32767));
        SDL_JoystickSetVirtualAxis(joystick, 4, (short)(Math.Max(heldAxes[pad, 4], key[19]) * 65535 - 32768));
        SDL_JoystickSetVirtualAxis(joystick, 5, (short)(Math.Max(heldAxes[pad, 5], key[20]) * 65535 - 32768));
    }

    [StructLayout(LayoutKind.Sequential)]
    struct SDL_VirtualJoystickDesc
    {
        public ushort version, type, naxes, nbuttons, nhats, vendor_id, product_id, padding;
        public uint button_mask, axis_mask;
        public IntPtr name, userdata, Update, SetPlayerIndex, Rumble, RumbleTriggers, SetLED, SendEffect;
    }

    [DllImport("SDL2", CallingConvention = CallingConvention.Cdecl)]
    static extern uint SDL_WasInit(uint flags);

    [DllImport("SDL2", CallingConvention = CallingConvention.Cdecl)]
    static extern int SDL_NumJoysticks();

    [DllImport("SDL2", CallingConvention = CallingConvention.Cdecl)]
    static extern void SDL_LockJoysticks();

    [DllImport("SDL2", CallingConvention = CallingConvention.Cdecl)]
    static extern void SDL_UnlockJoysticks();

    [DllImport("SDL2", CallingConvention = CallingConvention.Cdecl)]
    static extern int SDL_JoystickAttachVirtualEx(ref SDL_VirtualJoystickDesc desc);

    [DllImport("SDL2", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr SDL_JoystickOpen(int deviceIndex);

    [DllImport("SDL2", CallingConvention = CallingConvention.Cdecl)]
    static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

    [DllImport("SDL2", CallingConvention = CallingConvention.Cdecl)]
    static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

    [DllImport("SDL2", CallingConvention = CallingConvention.Cdecl)]
    static extern unsafe byte* SDL_GetKeyboardState(IntPtr numkeys);
}
