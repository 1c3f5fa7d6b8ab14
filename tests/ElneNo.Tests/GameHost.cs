using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ElneNo.Tests
{
    /// <summary>
    /// Runs the real game on a thread of its own for the whole test run, with its high scores in
    /// a fresh folder and one virtual controller attached (player one). Tests hand work to the
    /// game thread, where it runs between two frames.
    /// </summary>
    public sealed class GameHost : IDisposable
    {
        readonly ConcurrentQueue<Action> work = new ConcurrentQueue<Action>();
        readonly ManualResetEventSlim started = new ManualResetEventSlim();
        readonly Thread thread;
        Exception crash;
        long frame;

        public GameStateManagementGame Game { get; private set; }
        public ScreenManager Screens { get; private set; }
        public string DataFolder { get; private set; }
        public VirtualPad PadOne { get; private set; }

        public GameHost()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "elneno-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ELNENO_DATA", DataFolder);

            thread = new Thread(Run) { IsBackground = true, Name = "Game" };
            thread.Start();
            started.Wait();
            PadOne = Get(() => new VirtualPad());
            Until(() => GamePad.GetState(PlayerIndex.One).IsConnected);
        }

        void Run()
        {
            try
            {
                Game = new GameStateManagementGame();
                Screens = Game.Components.OfType<ScreenManager>().Single();
                Game.Components.Add(new Driver(this));
                Game.Run();
            }
            catch (Exception e)
            {
                crash = e;
            }
            finally
            {
                started.Set();
            }
        }

        /// <summary>
        /// Runs queued work once a frame, on the game thread.
        /// </summary>
        class Driver : GameComponent
        {
            readonly GameHost host;

            public Driver(GameHost host) : base(host.Game) { this.host = host; }

            public override void Update(GameTime gameTime)
            {
                host.started.Set();
                Interlocked.Increment(ref host.frame);
                Action action;
                while (host.work.TryDequeue(out action))
                    action();
            }
        }

        /// <summary>
        /// Runs a function on the game thread between two frames and gives its result.
        /// </summary>
        public T Get<T>(Func<T> function)
        {
            if (Thread.CurrentThread == thread)
                return function();
            T result = default(T);
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Enqueue(() =>
                {
                    try { result = function(); }
                    catch (Exception e) { error = e; }
                    done.Set();
                });
                while (!done.Wait(100))
                    Assert.True(crash == null && thread.IsAlive, "The game stopped: " + crash);
            }
            if (error != null)
                throw new AggregateException(error);
            return result;
        }

        public void Do(Action action)
        {
            Get(() => { action(); return 0; });
        }

        /// <summary>
        /// Lets the game run the given number of frames.
        /// </summary>
        public void Frames(int count)
        {
            long end = Interlocked.Read(ref frame) + count;
            while (Interlocked.Read(ref frame) < end)
            {
                Assert.True(crash == null && thread.IsAlive, "The game stopped: " + crash);
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Lets the game run until the condition, checked on the game thread each frame, holds;
        /// fails after the given number of seconds.
        /// </summary>
        public void Until(Func<bool> condition, double seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Get(condition))
            {
                Assert.True(DateTime.Now < end, "Timed out waiting for the game; screens: " +
                    string.Join(", ", All.Select(s => s.GetType().Name + " " + s.ScreenState)));
                Frames(1);
            }
        }

        public GameScreen[] All { get { return Get(() => Screens.GetScreens()); } }

        public GameScreen Top { get { return All.Last(); } }

        public T Find<T>() where T : GameScreen
        {
            return All.OfType<T>().LastOrDefault();
        }

        /// <summary>
        /// Hands the topmost screen one frame of input in which the buttons have just gone down on
        /// the given pad, and lets the game run a few frames after it.
        /// </summary>
        public void Press(PlayerIndex pad, params Buttons[] buttons)
        {
            InputState input = new InputState();
            input.CurrentGamePadStates[(int)pad] = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
            Do(() => Screens.GetScreens().Last().HandleInput(input));
            Frames(3);
        }

        public void Press(params Buttons[] buttons)
        {
            Press(PlayerIndex.One, buttons);
        }

        /// <summary>
        /// Removes every screen but the splash screens, which the game never removes: their
        /// content (the ball models among it) lives as long as they do.
        /// </summary>
        void Clear()
        {
            foreach (GameScreen screen in Screens.GetScreens())
                if (!(screen is SplashScreen))
                    Screens.RemoveScreen(screen);
        }

        /// <summary>
        /// As at boot: a new splash screen on top, its loading still to run.
        /// </summary>
        internal SplashScreen Boot()
        {
            return Get(() =>
            {
                Clear();
                SplashScreen.customAnimations[(int)SplashScreen.AnimationType.LosePose] = null;
                SplashScreen splash = new SplashScreen();
                Screens.AddScreen(splash, null);
                return splash;
            });
        }

        /// <summary>
        /// Waits for the splash screen's loading to end (its last chunk holds LosePose) and
        /// presses Start, which opens the main menu.
        /// </summary>
        internal void PressStart()
        {
            Until(() => SplashScreen.customAnimations.All(a => a != null));
            Frames(5);
            Press(Buttons.Start);
            Until(() => Find<MainMenuScreen>() != null);
        }

        /// <summary>
        /// Brings the game to the main menu over its background, as after a fresh start.
        /// </summary>
        internal MainMenuScreen MainMenu()
        {
            if (Top is SplashScreen)
                PressStart();
            Do(() =>
            {
                Clear();
                Screens.AddScreen(new BackgroundScreen(), null);
                Screens.AddScreen(new MainMenuScreen(), null);
            });
            Until(() => Top.ScreenState == ScreenState.Active);
            return (MainMenuScreen)Top;
        }

        /// <summary>
        /// From the main menu through the Join screen, as players would: each pad signs in with A,
        /// joins with A and readies with A. One pad opens the single-player menu, two the
        /// two-player menu.
        /// </summary>
        internal MenuScreen JoinedMenu(int players)
        {
            MainMenu();
            if (players == 2)
                Press(Buttons.DPadDown);
            Press(Buttons.A);
            Until(() => Top is SignInScreen && Top.IsActive);
            for (int pad = 0; pad < players; pad++)
            {
                if (Get(() => Gamer.SignedInGamers[(PlayerIndex)pad]) == null)
                    Press((PlayerIndex)pad, Buttons.A);
                Press((PlayerIndex)pad, Buttons.A);
                Press((PlayerIndex)pad, Buttons.A);
            }
            Until(() => Top is MenuScreen && Top.ScreenState == ScreenState.Active);
            return (MenuScreen)Top;
        }

        /// <summary>
        /// The second virtual controller (player two), attached on first use.
        /// </summary>
        public VirtualPad PadTwo
        {
            get
            {
                if (padTwo == null)
                {
                    padTwo = Get(() => new VirtualPad());
                    Until(() => GamePad.GetState(PlayerIndex.Two).IsConnected);
                }
                return padTwo;
            }
        }

        VirtualPad padTwo;

        public void Dispose()
        {
            if (thread.IsAlive)
            {
                work.Enqueue(() => Game.Exit());
                thread.Join(10000);
            }
            Guide.IsTrialMode = true;
            if (Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
        }
    }

    /// <summary>
    /// An SDL virtual game controller, which MonoGame's GamePad reads like a real one.
    /// </summary>
    public sealed class VirtualPad
    {
        const string Sdl = "libSDL2-2.0.so.0";

        [StructLayout(LayoutKind.Sequential)]
        struct Description
        {
            public ushort version, type, naxes, nbuttons, nhats, vendor, product, padding;
            public uint buttonMask, axisMask;
            public IntPtr name, userdata, update, setPlayerIndex, rumble, rumbleTriggers, setLED, sendEffect;
        }

        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtualEx(ref Description description);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        // SDL's game controller order of buttons and axes.
        static readonly Buttons[] order = { Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton,
            Buttons.Start, Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight };

        public enum Axis { LeftX, LeftY, RightX, RightY, LeftTrigger, RightTrigger }

        readonly IntPtr joystick;

        public VirtualPad()
        {
            Description description = new Description
            {
                version = 1, type = 1, naxes = 6, nbuttons = 15, buttonMask = 0x7FFF, axisMask = 0x3F,
                vendor = 0x045e, product = 0x028e, name = Marshal.StringToHGlobalAnsi("Virtual Pad")
            };
            joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtualEx(ref description));
        }

        public void Set(Buttons button, bool down)
        {
            SDL_JoystickSetVirtualButton(joystick, Array.IndexOf(order, button), (byte)(down ? 1 : 0));
        }

        /// <summary>
        /// Sticks take -1..1 (for Y, -1 is up), triggers 0..1.
        /// </summary>
        public void Set(Axis axis, float value)
        {
            if (axis >= Axis.LeftTrigger)
                value = value * 2 - 1;
            SDL_JoystickSetVirtualAxis(joystick, (int)axis, (short)(value * 32767));
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameHost>
    {
    }
}
