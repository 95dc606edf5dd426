using System;
using System.Linq;
using System.Reflection;
using Crisis;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Crisis.Tests
{
    /// <summary>
    /// One running Main for all tests (MonoGame's sound cannot start twice in one process): its
    /// first frame initializes the ScreenManager and loads the content, as when the program starts.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public readonly Main Game;
        public readonly ScreenManager Screens;
        /// <summary>The screens as the program's first frame left them.</summary>
        public readonly GameScreen[] StartScreens;
        TimeSpan total;

        public GameFixture()
        {
            Game = new Main();
            Game.RunOneFrame();
            Screens = Game.Components.OfType<ScreenManager>().Single();
            StartScreens = Screens.GetScreens();
        }

        /// <summary>Runs ScreenManager updates of the given length, as the game loop would.</summary>
        public void Step(int frames = 1, double seconds = 1.0 / 60)
        {
            for (int i = 0; i < frames; i++)
            {
                TimeSpan elapsed = TimeSpan.FromSeconds(seconds);
                total += elapsed;
                Screens.Update(new GameTime(total, elapsed));
            }
        }

        /// <summary>Leaves only the given screen on the stack.</summary>
        public void Show(GameScreen screen)
        {
            foreach (GameScreen old in Screens.GetScreens())
                Screens.RemoveScreen(old);
            Screens.AddScreen(screen, null);
            Step();
        }

        public GameScreen Top
        {
            get { return Screens.GetScreens().Last(); }
        }

        /// <summary>Gives the screen on top one frame of input with these keys newly down.</summary>
        public void Press(params Keys[] keys)
        {
            InputState input = new InputState();
            input.CurrentKeyboardState = new KeyboardState(keys);
            Top.HandleInput(input);
        }

        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
