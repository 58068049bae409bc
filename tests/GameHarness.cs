// Runs the game's own NeonPrime class, joined as PadHost joins it (the stand-in pad as a
// component), with a script that steps frame by frame: each "yield return null" is one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using PadHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NeonPrime.Tests
{
    public class GameHarness : GameComponent
    {
        public NeonPrime game;
        public VirtualPad pad;
        private Stack<IEnumerator> script = new Stack<IEnumerator>();
        private Exception failure;
        public int frame;
        private int maxFrames;

        private GameHarness(NeonPrime newGame, int newMaxFrames)
            : base(newGame)
        {
            game = newGame;
            maxFrames = newMaxFrames;
        }

        //Function to give each run its own save folder, so runs do not share score files.
        public static string useFreshSaveFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "neonprime-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            return folder;
        }

        //Function to run a test's body in a process of its own: one game (SDL) to a process.
        public static void isolated(Delegate body, Action run, [CallerMemberName] string test = "")
        {
            if (Environment.GetEnvironmentVariable("NEONPRIME_TEST_CHILD") == "1")
            {
                run();
                return;
            }
            Type testClass = body.Method.DeclaringType;
            while (testClass.DeclaringType != null)
            {
                testClass = testClass.DeclaringType;
            }
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(GameHarness).Assembly.Location + "\" " + testClass.FullName + " " + test);
            start.Environment["NEONPRIME_TEST_CHILD"] = "1";
            start.RedirectStandardError = true;
            start.RedirectStandardOutput = true;
            using (Process child = Process.Start(start))
            {
                string output = child.StandardOutput.ReadToEndAsync().Result;
                string errors = child.StandardError.ReadToEnd();
                child.WaitForExit();
                Assert.True(child.ExitCode == 0, "The test's own process failed (" + child.ExitCode + "):\n" + errors + output);
            }
        }

        //Function for the test's own process: run the one test it was started for.
        public static int Main(string[] args)
        {
            try
            {
                Type testClass = typeof(GameHarness).Assembly.GetType(args[0]);
                testClass.GetMethod(args[1]).Invoke(Activator.CreateInstance(testClass), null);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception.InnerException ?? exception);
                Console.Error.Flush();
                Environment.Exit(1);
            }
            Console.Out.Flush();
            Environment.Exit(0);
            return 0;
        }

        //Function to run the game until the script ends; what the script throws fails the test.
        public static void play(Func<GameHarness, IEnumerable> steps, int maxFrames = 20000, [CallerMemberName] string test = "")
        {
            isolated(steps, () => run(steps, maxFrames), test);
        }

        private static void run(Func<GameHarness, IEnumerable> steps, int maxFrames)
        {
            useFreshSaveFolder();
            using (NeonPrime game = new NeonPrime())
            {
                game.IsFixedTimeStep = false;
                ((GraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager))).SynchronizeWithVerticalRetrace = false;
                GameHarness harness = new GameHarness(game, maxFrames);
                harness.pad = new VirtualPad(game, false);
                game.Components.Add(harness.pad);
                game.Components.Add(harness);
                harness.script.Push(steps(harness).GetEnumerator());
                game.Run();
                if (harness.failure != null)
                {
                    throw new Exception("Script failed at frame " + harness.frame + " in state " + harness.state + ", level " + harness.get<int>("currentLevel") + ", boss " + harness.get<string>("bossState") + ", ships " + harness.get<List<SpaceShip>>("enemyShips").Count + ", enemy bullets " + harness.get<List<Bullet>>("enemyBullets").Count + ", particles " + harness.get<System.Collections.IList>("explosionParticles").Count, harness.failure);
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            frame++;
            try
            {
                if (frame > maxFrames)
                {
                    throw new TimeoutException("The script did not end within " + maxFrames + " frames.");
                }
                while (script.Count > 0)
                {
                    IEnumerator top = script.Peek();
                    if (!top.MoveNext())
                    {
                        script.Pop();
                        continue;
                    }
                    if (top.Current is IEnumerable nested)
                    {
                        script.Push(nested.GetEnumerator());
                        continue;
                    }
                    break;
                }
            }
            catch (Exception exception)
            {
                failure = exception;
                script.Clear();
            }
            if (script.Count == 0)
            {
                game.Exit();
            }
        }

        public string state { get { return get<string>("gameState"); } }

        //The video player is the stand-in compiled into the game, so it is read by reflection.
        public Microsoft.Xna.Framework.Media.MediaState videoState
        {
            get
            {
                object player = get<object>("videoPlayer");
                return (Microsoft.Xna.Framework.Media.MediaState)player.GetType().GetProperty("State").GetValue(player);
            }
        }

        public T get<T>(string field)
        {
            return (T)typeof(NeonPrime).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
        }

        public void set(string field, object value)
        {
            typeof(NeonPrime).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, value);
        }

        public object call(string method, params object[] args)
        {
            return typeof(NeonPrime).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(game, args);
        }

        //Function to wait, a frame at a time, until the condition holds.
        public IEnumerable waitFor(Func<bool> condition, int frames = 3000)
        {
            for (int count = 0; !condition(); count++)
            {
                if (count > frames)
                {
                    throw new TimeoutException("Waited " + frames + " frames in state " + state);
                }
                yield return null;
            }
        }

        public IEnumerable wait(int frames)
        {
            for (int count = 0; count < frames; count++)
            {
                yield return null;
            }
        }

        //Function to press and release a pad button, then let the menus' 13-frame pause pass.
        public IEnumerable press(PadButton button, int holdFrames = 3)
        {
            pad.setButton(button, true);
            yield return wait(holdFrames);
            pad.setButton(button, false);
            yield return wait(14);
        }

        //Function to skip the intro and be on the main menu.
        public IEnumerable toMainMenu()
        {
            yield return waitFor(() => state == "playing video");
            yield return press(PadButton.Start);
            yield return waitFor(() => state == "main menu");
            yield return wait(15);
        }

        //Function to start a story game from the main menu and be in play.
        public IEnumerable toStoryGame()
        {
            yield return toMainMenu();
            yield return choose(0);
            yield return waitFor(() => state == "playing game");
        }

        //Function to hold a direction long enough to step a menu cursor several times.
        public IEnumerable hold(PadButton button)
        {
            pad.setButton(button, true);
            yield return wait(80);
            pad.setButton(button, false);
            yield return wait(14);
        }

        //Function to clear the wave on screen: each ship's health runs out and the game marks it dead.
        public void clearWave()
        {
            foreach (SpaceShip ship in get<List<SpaceShip>>("enemyShips"))
            {
                ship.setHealth(0);
            }
        }

        //The folder the stand-in save device keeps the game's score files in.
        public static string saveFolder
        {
            get { return Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "EasyStorage", "NeonPrime_Save"); }
        }

        //Function to move the main menu cursor to a button and choose it.
        public IEnumerable choose(int downs)
        {
            for (int index = 0; index < downs; index++)
            {
                yield return press(PadButton.DPadDown);
            }
            yield return press(PadButton.A);
        }
    }
}
