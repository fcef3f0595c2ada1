using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Base;
using TempleDeath;
using Xunit;

namespace TempleDeath.Tests
{
    /// <summary>
    /// One started game for all the tests that need a GraphicsDevice (run them under Xvfb).
    /// Frames are stepped by hand with a fixed time step, and input is given as pad or keyboard
    /// states, so the tests do not depend on the clock or on real devices.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public readonly TempleDeathGameStateManagementGame Game;
        public readonly ScreenManager Screens;
        TimeSpan m_total = TimeSpan.Zero;

        public GameFixture()
        {
            Game = new TempleDeathGameStateManagementGame();
            Game.RunOneFrame();
            Screens = Game.Components.OfType<ScreenManager>().First();
        }

        /// <summary>
        /// Runs the screen manager for a number of 1/60 s frames, drawing each.
        /// </summary>
        public void Step(int a_frames = 1)
        {
            for (int i = 0; i < a_frames; i++)
            {
                TimeSpan step = TimeSpan.FromTicks(166666L);
                m_total += step;
                GameTime time = new GameTime(m_total, step);
                Screens.Update(time);
                Screens.Draw(time);
            }
        }

        /// <summary>
        /// Hands one frame of input to a screen: the keys are down now and were up before.
        /// </summary>
        public static void Press(GameScreen a_screen, params Keys[] a_keys)
        {
            InputState input = new InputState();
            input.CurrentKeyboardStates[0] = new KeyboardState(a_keys);
            input.LastKeyboardStates[0] = new KeyboardState();
            a_screen.HandleInput(input);
        }

        /// <summary>
        /// The game's protected store switch: false plays through the simulated store, which tests
        /// alone use to play paid; true puts the real (always trial) store back.
        /// </summary>
        public void SetRealMarketPlace(bool a_real)
        {
            typeof(GameStateManagementGame).GetMethod("SetRealMarketPlace", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Game, new object[] { a_real });
        }

        public GameScreen Top
        {
            get { return Screens.GetScreens().Last(); }
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    /// <summary>
    /// Before any game starts, points the data folder that .NET's isolated storage uses on Linux
    /// at a new temporary folder: the tests start from an empty store and leave the player's alone.
    /// </summary>
    static class TestStore
    {
        [ModuleInitializer]
        internal static void UseAStoreOfTheirOwn()
        {
            string folder = Path.Combine(Path.GetTempPath(), "TempleDeath.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            AppDomain.CurrentDomain.ProcessExit += delegate { Directory.Delete(folder, true); };
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
