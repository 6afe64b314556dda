/*
 * Plays the main menu and the screens it opens on the one game that GameFixture shares across the
 * Game collection. Each test rebuilds the screen stack with Start and waits out transitions with
 * Frames. It then acts through Press or Select, which hand one pad press to the top active screen
 * and run a frame. Because the game outlives each test, the tests that raise the exit flag or turn
 * on the disconnect check reset them before ending.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace TankGameSpace.Tests
{
    /// <summary>
    /// The start, the main menu and the screens it opens, played with pad one.
    /// </summary>
    [Collection("Game")]
    public class MenuTests
    {
        // The main menu's entries, in the order MainMenuScreen adds them.
        const int Campaign = 0, Survival = 1, HighScores = 2, HowToPlay = 3, Options = 4, Exit = 5, Hard = 8;

        readonly GameFixture fixture;

        public MenuTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Leaves only a new main menu on the stack. The 40 frames let its transition finish so it
        /// takes input, and trial decides whether the full-version entries are locked.
        /// </summary>
        MainMenuScreen StartOnMainMenu(bool trial)
        {
            fixture.Start(trial, () => new MainMenuScreen());
            fixture.Frames(40);
            return fixture.Top<MainMenuScreen>();
        }

        [Fact]
        public void SplashLeadsToIntroWherePadASignsInAndOpensTheMainMenu()
        {
            fixture.Start(true, () => new SplashScreen("Background Images\\Logo", true));
            // Signing everyone out makes the later A press on the intro do the sign-in itself.
            Gamer.SignedInGamers.Clear();
            // 370 frames of 1/60 second is just over six seconds, by which the splash must have
            // given way to the intro, alone on the stack.
            fixture.Frames(6 * 60 + 10);
            Assert.IsType<IntroScreen>(fixture.ScreenManager.GetScreens().Single());

            fixture.Press(Buttons.A);

            MainMenuScreen menu = Assert.IsType<MainMenuScreen>(fixture.ScreenManager.GetScreens().Single());
            // Six entries, then the three difficulties that Campaign Mode opens.
            Assert.Equal(9, menu.menuEntries.Count);
            // The game was started in trial mode, so the Survival entry carries the full-version
            // suffix.
            Assert.EndsWith("-Full Version", menu.menuEntries[Survival].Text);
            Assert.Equal(Environment.UserName, Gamer.SignedInGamers[PlayerIndex.One].Gamertag);
        }

        [Fact]
        public void ExitAsksAndQuitsOnlyOnYes()
        {
            MainMenuScreen menu = StartOnMainMenu(true);
            fixture.Select(menu, Exit);
            // The 20 frames let the confirmation box finish opening before it gets a press.
            fixture.Frames(20);
            Assert.NotNull(fixture.Top<MessageBoxScreen>());

            fixture.Press(Buttons.B);
            fixture.Frames(20);
            Assert.Null(fixture.Top<MessageBoxScreen>());
            Assert.False(ExitRequested());

            fixture.Select(menu, Exit);
            fixture.Frames(20);
            fixture.Press(Buttons.A);
            Assert.True(ExitRequested());
            // The exit flag is cleared by reflection so that the shared game keeps running for
            // later tests.
            typeof(Game).GetField("_shouldExit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(fixture.Game, false);
        }

        /// <summary>
        /// Reads the framework Game's private flag, which these tests treat as the sign that an
        /// exit was asked for.
        /// </summary>
        bool ExitRequested()
        {
            return (bool)typeof(Game).GetField("_shouldExit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(fixture.Game);
        }

        [Fact]
        public void HowToPlayPagesThroughAndReturns()
        {
            MainMenuScreen menu = StartOnMainMenu(true);
            fixture.Select(menu, HowToPlay);
            StoryLineScreen pages = fixture.Top<StoryLineScreen>();
            Assert.NotNull(pages);

            // Allows at most ten pages. Each round waits 10 frames for the page's transition, then
            // A turns it, and the loop ends early once the last page has closed.
            for (int page = 0; page < 10 && fixture.Top<StoryLineScreen>() != null; page++)
            {
                fixture.Frames(10);
                fixture.Press(Buttons.A);
            }

            Assert.Null(fixture.Top<StoryLineScreen>());
            Assert.Same(menu, fixture.ScreenManager.GetScreens().Last());
        }

        [Fact]
        public void OptionsChangeMoodVolumesStorageAndShowCredits()
        {
            MainMenuScreen menu = StartOnMainMenu(true);
            fixture.Select(menu, Options);
            OptionsMenuScreen options = fixture.Top<OptionsMenuScreen>();
            fixture.Frames(40);

            // Entry 0 steps the background mood through four values and wraps: from mood 2 the
            // loop sees 3, 0, 1 and then 2 again after the fourth press.
            int mood = ScreenManager.currentMainMenuBGTexture;
            for (int i = 1; i <= 4; i++)
            {
                fixture.Select(options, 0);
                Assert.Equal((mood + i) % 4, ScreenManager.currentMainMenuBGTexture);
            }

            // The cursor is set directly and only the D-pad is pressed, because Select would press
            // A. Two presses from 9 reach only 10, and two presses down from 1 reach only 0, so
            // the volumes stay within 0 to 10.
            options.selectedEntry = 1;
            fixture.ScreenManager.musicVolume = 9;
            fixture.Press(Buttons.DPadRight);
            fixture.Press(Buttons.DPadRight);
            Assert.Equal(10, fixture.ScreenManager.musicVolume);
            options.selectedEntry = 2;
            fixture.ScreenManager.effectsVolume = 1;
            fixture.Press(Buttons.DPadLeft);
            fixture.Press(Buttons.DPadLeft);
            Assert.Equal(0, fixture.ScreenManager.effectsVolume);

            // Entry 3 shows a pop-up and leaves a storage device set; the test removes the pop-up
            // itself.
            fixture.Select(options, 3);
            Assert.NotNull(fixture.Top<PopUpScreen>());
            Assert.NotNull(ScreenManager.StorageDevice);
            fixture.ScreenManager.RemoveScreen(fixture.Top<PopUpScreen>());

            // Entry 4 shows the credits as a splash screen, which must leave on its own within 610
            // frames, just over ten seconds.
            fixture.Select(options, 4);
            Assert.NotNull(fixture.Top<SplashScreen>());
            fixture.Frames(10 * 60 + 10);
            Assert.Null(fixture.Top<SplashScreen>());

            fixture.Select(options, 5);
            Assert.Same(menu, fixture.ScreenManager.GetScreens().Last());
        }

        [Fact]
        public void HighScoresShowAndASavedScoreIsReadBackFromDisk()
        {
            // The full version is used so that High Scores opens a screen instead of staying
            // locked.
            MainMenuScreen menu = StartOnMainMenu(false);
            fixture.Select(menu, HighScores);
            Assert.NotNull(fixture.Top<HighScoresScreen>());
            fixture.Frames(40);

            // One campaign score and one survival score are saved, and the file must turn up under
            // the storage folder that the fixture set through TANKGAME_STORAGE.
            ScreenManager.SaveHighScores(48000, "tester", "Medium");
            ScreenManager.SaveHighScores(47000, "survivor", "3 - Sub");
            Assert.True(Directory.GetFiles(fixture.StoragePath, "highscoresSP.xml", SearchOption.AllDirectories).Any());

            // Nulling both lists forces LoadHighScores to rebuild them from disk.
            ScreenManager.highScoresSinglePlayer = null;
            ScreenManager.highScoreGamertagsSurvival = null;
            ScreenManager.LoadHighScores();

            // Score, gamertag and difficulty are parallel lists, so one index reads a whole entry.
            int at = ScreenManager.highScoresSinglePlayer.IndexOf(48000);
            Assert.Equal("tester", ScreenManager.highScoreGamertagsSinglePlayer[at]);
            Assert.Equal("Medium", ScreenManager.highScoreDifficultySinglePlayer[at]);
            Assert.Contains("survivor", ScreenManager.highScoreGamertagsSurvival);
            Assert.Equal(10, ScreenManager.highScoresSinglePlayer.Count);
        }

        [Fact]
        public void TrialLocksHardSurvivalAndHighScores()
        {
            // In trial mode none of these selections may open a screen. Campaign only adds the
            // difficulty entries to this menu, and Hard, one of them, stays locked.
            MainMenuScreen menu = StartOnMainMenu(true);
            fixture.Select(menu, Survival);
            fixture.Select(menu, HighScores);
            fixture.Select(menu, Campaign);
            fixture.Select(menu, Hard);
            fixture.Frames(20);

            Assert.Same(menu, fixture.ScreenManager.GetScreens().Single());
            Assert.Equal("Hard -Full Version", menu.menuEntries[Hard].Text);
        }

        [Fact]
        public void ControllerLostScreenStaysUntilThePadIsBack()
        {
            StartOnMainMenu(true);
            // With the disconnect check on and pad two made the active controller, the
            // lost-controller screen must appear within three frames and stay up.
            ScreenManager.startCheckingForDisconnect = true;
            ScreenManager.activeControllerIndex = PlayerIndex.Two;
            fixture.Frames(3);
            Assert.NotNull(fixture.Top<ControllerDisconnect>());
            fixture.Frames(20);
            Assert.NotNull(fixture.Top<ControllerDisconnect>());

            // Once the active controller is pad one again, the screen closes and its flag is
            // cleared. The check is then turned off so that later tests are not interrupted.
            ScreenManager.activeControllerIndex = PlayerIndex.One;
            fixture.Frames(20);
            Assert.Null(fixture.Top<ControllerDisconnect>());
            Assert.False(fixture.ScreenManager.disconnectScreenIsUp);
            ScreenManager.startCheckingForDisconnect = false;
        }
    }
}
