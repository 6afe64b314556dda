using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TankGameSpace.Tests
{
    /// <summary>
    /// One running game for all tests: HangmansRevenge with its real ScreenManager, started with
    /// RunOneFrame and then driven by calling ScreenManager.Update and Draw with a game time that
    /// the test advances.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public readonly string StoragePath = Path.Combine(Path.GetTempPath(), "tankgame-tests-" + Guid.NewGuid());
        internal HangmansRevenge Game;
        internal ScreenManager ScreenManager;
        /// <summary>The screens after the first frame, before any test changed them.</summary>
        internal GameScreen[] StartScreens;
        TimeSpan total;

        public GameFixture()
        {
            Environment.SetEnvironmentVariable("TANKGAME_STORAGE", StoragePath);
            Game = new HangmansRevenge();
            Game.RunOneFrame();
            ScreenManager = Game.Components.OfType<ScreenManager>().Single();
            StartScreens = ScreenManager.GetScreens();
        }

        /// <summary>
        /// Runs the screens for the given number of frames of 1/60 second each; without draw,
        /// only their updates run.
        /// </summary>
        public void Frames(int count, InputState input = null, bool draw = true)
        {
            for (int i = 0; i < count; i++)
            {
                total += TimeSpan.FromSeconds(1 / 60.0);
                GameTime gameTime = new GameTime(total, TimeSpan.FromSeconds(1 / 60.0));
                if (input == null)
                    ScreenManager.Update(gameTime);
                else
                    foreach (GameScreen screen in ScreenManager.GetScreens().Reverse())
                    {
                        screen.Update(gameTime, false, false);
                        if (screen.IsActive)
                        {
                            screen.HandleInput(input);
                            break;
                        }
                    }
                if (draw)
                    ScreenManager.Draw(gameTime);
            }
        }

        /// <summary>
        /// Clears the stack and starts from the given screens, made once the purchase check is as
        /// the test sets it, with a signed-in profile and the controller chosen.
        /// </summary>
        internal void Start(bool trial, params Func<GameScreen>[] screens)
        {
            Guide.IsTrialMode = trial;
            Guide.ShowSignIn(1, false);
            ScreenManager.activeControllerIndex = PlayerIndex.One;
            ScreenManager.RemoveAllScreens();
            foreach (Func<GameScreen> screen in screens)
                ScreenManager.AddScreen(screen());
        }

        /// <summary>
        /// One fresh press of the given pad one buttons, or of the given keys, handed to the top
        /// active screen as ScreenManager hands on its InputState; then one frame.
        /// </summary>
        internal void Press(Buttons buttons, params Keys[] keys)
        {
            InputState input = new InputState();
            input.CurrentGamePadStates[0] = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
            input.CurrentKeyboardStates[0] = new KeyboardState(keys);
            GameScreen top = ScreenManager.GetScreens().LastOrDefault(screen =>
                screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active);
            top.HandleInput(input);
            Frames(1);
        }

        /// <summary>
        /// Moves the cursor of a menu to the given entry and selects it with A.
        /// </summary>
        internal void Select(MenuScreen menu, int entry)
        {
            menu.selectedEntry = entry;
            Press(Buttons.A);
        }

        internal T Top<T>() where T : GameScreen
        {
            return ScreenManager.GetScreens().OfType<T>().LastOrDefault();
        }

        public void Dispose()
        {
            Game.Dispose();
            if (Directory.Exists(StoragePath))
                Directory.Delete(StoragePath, true);
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
