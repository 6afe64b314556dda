/*
 * Checks the shared game's first frame. Separately, it runs the built program as its own process
 * from a copied folder with the splash image removed, and expects the process to stay up on its
 * crash screen rather than exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace TankGameSpace.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        readonly GameFixture fixture;

        public StartTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void GameStartsOnTheSplashScreen()
        {
            // StartScreens was captured after the first frame, before any test rebuilt the stack.
            Assert.Equal(1280, fixture.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(720, fixture.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            Assert.IsType<SplashScreen>(fixture.StartScreens.Single());
        }

        /// <summary>
        /// The built program, run from a copy whose splash screen image is missing, throws on its
        /// first screen; Program.Main then keeps the crash screen up until B.
        /// </summary>
        [Fact]
        public void WhenTheGameThrowsTheCrashScreenStaysUp()
        {
            // Copies every output file, keeping relative paths, then deletes the logo so that the
            // first screen's content load fails.
            string copy = Path.Combine(Path.GetTempPath(), "tankgame-crash-" + Guid.NewGuid());
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(copy, Path.GetRelativePath(AppContext.BaseDirectory, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            File.Delete(Path.Combine(copy, "Content", "Background Images", "Logo.xnb"));

            ProcessStartInfo start = new ProcessStartInfo("dotnet", "TankGame.dll") { WorkingDirectory = copy };
            // Selects OpenAL Soft's null backend so that no audio device is needed.
            start.Environment["ALSOFT_DRIVERS"] = "null";
            start.Environment["TANKGAME_STORAGE"] = Path.Combine(copy, "storage");
            using (Process game = Process.Start(start))
            {
                try
                {
                    // WaitForExit returns false if the process is still running after 15 seconds,
                    // and that is the passing case.
                    Assert.False(game.WaitForExit(15000), "the program ended instead of showing the crash screen");
                }
                finally
                {
                    // Runs even when the assertion fails. The process tree is killed and waited
                    // for before the copy is deleted.
                    if (!game.HasExited)
                        game.Kill(true);
                    game.WaitForExit();
                    Directory.Delete(copy, true);
                }
            }
        }
    }
}
