// Stand-in for the Xbox 360 controller (a device, not rebuilt): an SDL virtual game controller,
// made on the very SDL library MonoGame loaded, so MonoGame's GamePad sees it as PlayerIndex.One.
// With followKeys, its buttons follow keys of the game window: Enter = A, Escape = B, X = X,
// Y = Y, P = Start, Backspace = Back, arrow keys = D-pad, U = unplug / plug in again. It records
// the motor strengths that GamePad.SetVibration asks for.
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace PadHost
{
    /// <summary>
    /// Attaches an SDL virtual game controller through the SDL library the game itself loads, so
    /// MonoGame reads it as a connected pad, and mirrors a 15-entry buttons array onto it; plugIn
    /// replays that array after each attach, so held buttons survive an unplug. Unlike a real Xbox
    /// 360 controller, its six axes are never moved, so sticks and triggers always read at rest,
    /// and rumble is only stored and reported through RumbleChanged.
    /// </summary>
    public enum PadButton
    {
        A, B, X, Y, Back, Guide, Start, LeftStick, RightStick, LeftShoulder, RightShoulder,
        DPadUp, DPadDown, DPadLeft, DPadRight
    }

    public class VirtualPad : GameComponent
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct VirtualJoystickDesc
        {
            public ushort version;
            public ushort type;
            public ushort naxes;
            public ushort nbuttons;
            public ushort nhats;
            public ushort vendorId;
            public ushort productId;
            public ushort padding;
            public uint buttonMask;
            public uint axisMask;
            public IntPtr name;
            public IntPtr userdata;
            public IntPtr update;
            public IntPtr setPlayerIndex;
            public IntPtr rumble;
            public IntPtr rumbleTriggers;
            public IntPtr setLed;
            public IntPtr sendEffect;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int RumbleCallback(IntPtr userdata, ushort low, ushort high);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int AttachVirtualEx(ref VirtualJoystickDesc desc);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int IndexCall(int deviceIndex);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr JoystickOpen(int deviceIndex);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int SetVirtualButton(IntPtr joystick, int button, byte value);

        private const ushort GameControllerType = 1;
        private static readonly IntPtr padName = Marshal.StringToHGlobalAnsi("Virtual Xbox 360 Controller");

        private AttachVirtualEx attachVirtualEx;
        private IndexCall detachVirtual;
        private JoystickOpen joystickOpen;
        private SetVirtualButton setVirtualButton;
        private RumbleCallback rumbleCallback;

        private bool followKeys;
        private bool unplugKeyDown;
        private int deviceIndex = -1;
        private IntPtr joystick = IntPtr.Zero;
        private bool[] buttons = new bool[15];
        private float leftMotor;
        private float rightMotor;

        public event Action<float, float> RumbleChanged;

        public VirtualPad(Game game, bool newFollowKeys)
            : base(game)
        {
            followKeys = newFollowKeys;
        }

        public float getLeftMotor() { return leftMotor; }
        public float getRightMotor() { return rightMotor; }
        public bool getIsPluggedIn() { return joystick != IntPtr.Zero; }

        //Function to find SDL in the app folder, as MonoGame loads it, and plug the pad in.
        public override void Initialize()
        {
            IntPtr sdl = NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "runtimes", "linux-x64", "native", "libSDL2-2.0.so.0"));
            attachVirtualEx = Marshal.GetDelegateForFunctionPointer<AttachVirtualEx>(NativeLibrary.GetExport(sdl, "SDL_JoystickAttachVirtualEx"));
            detachVirtual = Marshal.GetDelegateForFunctionPointer<IndexCall>(NativeLibrary.GetExport(sdl, "SDL_JoystickDetachVirtual"));
            joystickOpen = Marshal.GetDelegateForFunctionPointer<JoystickOpen>(NativeLibrary.GetExport(sdl, "SDL_JoystickOpen"));
            setVirtualButton = Marshal.GetDelegateForFunctionPointer<SetVirtualButton>(NativeLibrary.GetExport(sdl, "SDL_JoystickSetVirtualButton"));
            rumbleCallback = onRumble;
            plugIn();
            base.Initialize();
        }

        public void plugIn()
        {
            if (joystick != IntPtr.Zero)
            {
                return;
            }
            VirtualJoystickDesc desc = new VirtualJoystickDesc();
            desc.version = 1;
            desc.type = GameControllerType;
            desc.naxes = 6;
            desc.nbuttons = (ushort)buttons.Length;
            desc.name = padName;
            desc.rumble = Marshal.GetFunctionPointerForDelegate(rumbleCallback);
            deviceIndex = attachVirtualEx(ref desc);
            if (deviceIndex < 0)
            {
                throw new InvalidOperationException("SDL could not attach the virtual controller.");
            }
            joystick = joystickOpen(deviceIndex);
            for (int index = 0; index < buttons.Length; index++)
            {
                setVirtualButton(joystick, index, (byte)(buttons[index] ? 1 : 0));
            }
        }

        public void unplug()
        {
            if (joystick == IntPtr.Zero)
            {
                return;
            }
            detachVirtual(deviceIndex);
            joystick = IntPtr.Zero;
        }

        public void setButton(PadButton button, bool pressed)
        {
            buttons[(int)button] = pressed;
            if (joystick != IntPtr.Zero)
            {
                setVirtualButton(joystick, (int)button, (byte)(pressed ? 1 : 0));
            }
        }

        private int onRumble(IntPtr userdata, ushort low, ushort high)
        {
            leftMotor = low / 65535f;
            rightMotor = high / 65535f;
            if (RumbleChanged != null)
            {
                RumbleChanged(leftMotor, rightMotor);
            }
            return 0;
        }

        //Function to copy the window's keys onto the pad each frame.
        public override void Update(GameTime gameTime)
        {
            if (followKeys)
            {
                KeyboardState keys = Keyboard.GetState();
                setButton(PadButton.A, keys.IsKeyDown(Keys.Enter));
                setButton(PadButton.B, keys.IsKeyDown(Keys.Escape));
                setButton(PadButton.X, keys.IsKeyDown(Keys.X));
                setButton(PadButton.Y, keys.IsKeyDown(Keys.Y));
                setButton(PadButton.Start, keys.IsKeyDown(Keys.P));
                setButton(PadButton.Back, keys.IsKeyDown(Keys.Back));
                setButton(PadButton.DPadUp, keys.IsKeyDown(Keys.Up));
                setButton(PadButton.DPadDown, keys.IsKeyDown(Keys.Down));
                setButton(PadButton.DPadLeft, keys.IsKeyDown(Keys.Left));
                setButton(PadButton.DPadRight, keys.IsKeyDown(Keys.Right));
                if (keys.IsKeyDown(Keys.U) && !unplugKeyDown)
                {
                    if (getIsPluggedIn())
                    {
                        unplug();
                    }
                    else
                    {
                        plugIn();
                    }
                }
                unplugKeyDown = keys.IsKeyDown(Keys.U);
            }
            base.Update(gameTime);
        }
    }
}
