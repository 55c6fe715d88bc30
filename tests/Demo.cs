using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;

namespace ASM2011_demo.Tests
{
    [CollectionDefinition("Demo")]
    public class DemoCollection : ICollectionFixture<Demo>
    {
    }

    /// <summary>
    /// One Game1 for all the tests, started as Program starts it: MonoGame runs one Game in a
    /// process. Each test runs inside its loop and drives the clock itself, calling Update and
    /// Draw with game times that it builds, and reads private state by reflection.
    /// </summary>
    public class Demo : IDisposable
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        BlockingCollection<Action> work = new BlockingCollection<Action>();
        Thread thread;
        Game1 game;
        Exception stopped;

        public Demo()
        {
            thread = new Thread(() =>
            {
                try
                {
                    using (game = new Game1())
                    {
                        game.Components.Add(new Driver(game, work));
                        game.Run();
                    }
                }
                catch (Exception e)
                {
                    stopped = e;
                }
            });
            thread.Start();
        }

        public void Run(Action<Game1> body)
        {
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { body(game); }
                    catch (Exception e) { failure = e; }
                    finally { done.Set(); }
                });
                while (!done.Wait(100))
                {
                    if (!thread.IsAlive)
                        throw new InvalidOperationException("The demo stopped before the test ran.", stopped);
                }
            }
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public void Dispose()
        {
            work.CompleteAdding();
            thread.Join();
        }

        class Driver : GameComponent
        {
            BlockingCollection<Action> work;
            int updates = 0;

            public Driver(Game game, BlockingCollection<Action> work) : base(game)
            {
                this.work = work;
            }

            public override void Update(GameTime gameTime)
            {
                // The first updates give the window time to open full screen. Then the loop waits
                // here and runs the tests one by one, so no frame of its own comes between them;
                // the tests' calls to Update come back here and are passed over.
                if (++updates == 10)
                {
                    foreach (Action body in work.GetConsumingEnumerable())
                        body();
                    Game.Exit();
                }
            }
        }

        public static GameTime At(double seconds)
        {
            return new GameTime(TimeSpan.FromSeconds(seconds), TimeSpan.FromTicks(333333));
        }

        public static object Get(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Members);
                if (field != null)
                    return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static void Call(object target, string name, params object[] args)
        {
            try { target.GetType().GetMethod(name, Members).Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        public static object Part(Game1 game, int index)
        {
            return Get(((IList)Get(game, "parts"))[index], "part");
        }

        /// <summary>
        /// Makes the part at index the active one, as Game1.Update does when the one before ends.
        /// </summary>
        public static void Play(Game1 game, int index)
        {
            game.GetType().GetField("active", Members).SetValue(game, ((IList)Get(game, "parts"))[index]);
        }

        public static void Frame(Game1 game, double seconds)
        {
            Call(game, "Update", At(seconds));
            Call(game, "Draw", At(seconds));
        }

        public static Color[] Screen(Game1 game)
        {
            Color[] pixels = new Color[480 * 800];
            game.GraphicsDevice.GetBackBufferData(pixels);
            return pixels;
        }

        /// <summary>
        /// How many pixels are more than just off black.
        /// </summary>
        public static int Lit(Color[] screen)
        {
            return screen.Count(c => c.R + c.G + c.B > 30);
        }
    }
}
