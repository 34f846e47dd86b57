using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using SurvivalGame;
using SurvivalGame.Screens;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SurvivalGame.Tests
{
    /// <summary>
    /// The real Game1 lives on one thread of its own (its GL context is bound to it); tests hand
    /// their work to that thread. Saves go to a fresh folder.
    /// </summary>
    public static class GameHost
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        public static Game1 Game;
        public static Screen FirstScreen;
        public const float Frame = 1 / 60f;

        static GameHost()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "sgtest" + Guid.NewGuid()));
            // The thread touches only locals: GameHost's own statics are not ready until this ends.
            Exception err = null;
            Game1 game = null;
            BlockingCollection<Action> queue = work;
            ManualResetEventSlim ready = new ManualResetEventSlim();
            Thread t = new Thread(() =>
            {
                try { game = new Game1(); game.RunOneFrame(); }
                catch (Exception e) { err = e; }
                ready.Set();
                foreach (Action a in queue.GetConsumingEnumerable()) a();
            }) { IsBackground = true };
            t.Start();
            ready.Wait();
            if (err != null) ExceptionDispatchInfo.Capture(err).Throw();
            Game = game;
            FirstScreen = Screens.active;
        }

        public static void Run(Action a)
        {
            Exception err = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() => { try { a(); } catch (Exception e) { err = e; } done.Set(); });
            done.Wait();
            if (err != null) ExceptionDispatchInfo.Capture(err).Throw();
        }

        /// <summary>
        /// A left click at (x, y): the mouse moves there, the button goes down, then up.
        /// </summary>
        public static void Click(int x, int y)
        {
            Step(1, x, y);
            Step(1, x, y, left: true);
            Step(1, x, y);
        }

        /// <summary>
        /// Draws the active screen as Game1 does, into an off-screen target, and returns its pixels.
        /// </summary>
        public static Microsoft.Xna.Framework.Color[] Render()
        {
            var device = Game.GraphicsDevice;
            using var target = new Microsoft.Xna.Framework.Graphics.RenderTarget2D(device, Settings.ScreenWidth, Settings.ScreenHeight);
            using var batch = new Microsoft.Xna.Framework.Graphics.SpriteBatch(device);
            device.SetRenderTarget(target);
            device.Clear(Microsoft.Xna.Framework.Color.Transparent);
            batch.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.FrontToBack, null, Microsoft.Xna.Framework.Graphics.SamplerState.PointClamp, null, null);
            Screens.Draw(batch);
            batch.End();
            device.SetRenderTarget(null);
            var pixels = new Microsoft.Xna.Framework.Color[Settings.ScreenWidth * Settings.ScreenHeight];
            target.GetData(pixels);
            return pixels;
        }

        /// <summary>
        /// How many pixels of the region differ between two renders.
        /// </summary>
        public static int Changed(Microsoft.Xna.Framework.Color[] a, Microsoft.Xna.Framework.Color[] b, Microsoft.Xna.Framework.Rectangle r)
        {
            int n = 0;
            for (int y = r.Top; y < r.Bottom; y++)
                for (int x = r.Left; x < r.Right; x++)
                    if (a[x + y * Settings.ScreenWidth] != b[x + y * Settings.ScreenWidth]) n++;
            return n;
        }

        public static ScreenManager Screens =>
            (ScreenManager)typeof(Game1).GetField("screenMan", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);

        /// <summary>
        /// Sets the mouse and the given keys as a player would hold them, then runs the active
        /// screen's own update (scroll moves the wheel by that much each frame) for the given number of frames.
        /// </summary>
        public static void Step(int frames = 1, int x = -1, int y = -1, bool left = false, bool right = false, int scroll = 0, params Keys[] keys)
        {
            for (int f = 0; f < frames; f++)
            {
                Input.mousePrev = Input.mouseCur;
                Input.keyPrev = Input.keyCur;
                if (x < 0) { x = (int)Input.mouseX; y = (int)Input.mouseY; }
                int wheel = Input.mousePrev.ScrollWheelValue + scroll;
                Input.mouseCur = new MouseState(x, y, wheel, left ? ButtonState.Pressed : ButtonState.Released,
                    ButtonState.Released, right ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released, ButtonState.Released);
                Input.keyCur = new KeyboardState(keys);
                Input.mouseX = x; Input.mouseY = y; Input.mouseScroll = wheel;
                foreach (Input.key k in Input.keys) k.CheckPresses(Input.keyCur, Input.keyPrev);
                Screens.active.Update(Frame);
            }
        }
    }
}
