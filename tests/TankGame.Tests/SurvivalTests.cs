/*
 * Plays survival mode on the shared game. Each test opens the vehicle select from a full-version
 * main menu and starts a vehicle. It then sets GamePad.Simulated to an idle pad so that gameplay
 * reads no input, and Dispose clears it after the test. Long waits are loops capped by frame
 * counts that refill the vehicle's health each frame, so a stage that never advances fails an
 * assertion instead of hanging or ending in game over.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace TankGameSpace.Tests
{
    /// <summary>
    /// Survival mode, opened from the main menu of the full game.
    /// </summary>
    [Collection("Game")]
    public class SurvivalTests : IDisposable
    {
        /// <summary>
        /// The order matches the select screen's entries and the suffix of gameType, so index 2 is
        /// the Sub.
        /// </summary>
        static readonly string[] vehicles = { "Tank", "Helicopter", "Sub", "Hovercraft" };

        readonly GameFixture fixture;

        public SurvivalTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        public void Dispose()
        {
            GamePad.Simulated = null;
        }

        /// <summary>
        /// Entry 1 of the main menu is Survival. The frames let each screen's transition finish
        /// before it gets input.
        /// </summary>
        SurvivalSelectScreen OpenVehicleSelect()
        {
            fixture.Start(false, () => new MainMenuScreen());
            MainMenuScreen menu = fixture.Top<MainMenuScreen>();
            fixture.Frames(40);
            fixture.Select(menu, 1);
            fixture.Frames(5);
            SurvivalSelectScreen select = fixture.Top<SurvivalSelectScreen>();
            Assert.NotNull(select);
            fixture.Frames(40);
            return select;
        }

        /// <summary>
        /// Choosing a vehicle needs a second A press after 20 frames before gameplay is on the
        /// stack. The idle pad has no stick, trigger or button input.
        /// </summary>
        GameplayScreen StartSurvival(SurvivalSelectScreen select, int vehicle)
        {
            fixture.Select(select, vehicle);
            fixture.Frames(20);
            fixture.Press(Buttons.A);
            GameplayScreen gameplay = fixture.Top<GameplayScreen>();
            Assert.NotNull(gameplay);
            Assert.Equal("survival" + vehicles[vehicle], gameplay.gameType);
            GamePad.Simulated = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, 0);
            fixture.Frames(10);
            return gameplay;
        }

        [Fact]
        public void EachVehicleStartsItsSurvivalLevel()
        {
            // Start clears the stack, so every vehicle gets a fresh menu and a fresh select
            // screen.
            for (int vehicle = 0; vehicle < vehicles.Length; vehicle++)
            {
                GameplayScreen gameplay = StartSurvival(OpenVehicleSelect(), vehicle);
                Player player = GameplayScreen.Players[0];
                Assert.Equal(vehicles[vehicle], player.Vehicles[player.currentVehicle].name);
            }
        }

        [Fact]
        public void StagesKeepComingWithTheUpgradeMenuAfterSixtyFiveSeconds()
        {
            GameplayScreen gameplay = StartSurvival(OpenVehicleSelect(), 0);
            Player player = GameplayScreen.Players[0];
            Vehicle vehicle = player.Vehicles[player.currentVehicle];
            int stage = ScreenManager.stage;

            bool enemies = false;
            // Waits up to 3960 frames, which is 66 seconds, for the upgrade menu, and live enemies
            // must be seen on some frame along the way.
            for (int frame = 0; frame < 66 * 60 && fixture.Top<SurvivalVehicleUpgradeMenuScreen>() == null; frame++)
            {
                fixture.Frames(1);
                vehicle.health = vehicle.maxHealth;
                enemies |= gameplay.enemies.SelectMany(group => group).Any(e => e.alive);
            }
            Assert.True(enemies);

            SurvivalVehicleUpgradeMenuScreen upgrades = fixture.Top<SurvivalVehicleUpgradeMenuScreen>();
            Assert.NotNull(upgrades);
            fixture.Frames(40);
            // With one point, entry 0 raises max health by 5 and spends that point.
            player.achievementPoints = 1;
            int maxHealth = vehicle.maxHealth;
            upgrades.selectedEntry = 0;
            fixture.Press(Buttons.A);
            Assert.Equal(maxHealth + 5, vehicle.maxHealth);
            Assert.Equal(0, player.achievementPoints);

            // Entry 4 followed by A leaves the menu and hands control back to the gameplay screen.
            fixture.Select(upgrades, 4);
            fixture.Frames(20);
            fixture.Press(Buttons.A);
            fixture.Frames(40);
            Assert.Same(gameplay, fixture.ScreenManager.GetScreens().Last());

            // The next stage must begin within 600 frames, and the gameplay clock restarts, so
            // less than a second has passed in it.
            for (int frame = 0; frame < 10 * 60 && ScreenManager.stage == stage; frame++)
            {
                fixture.Frames(1);
                vehicle.health = vehicle.maxHealth;
            }
            Assert.Equal(stage + 1, ScreenManager.stage);
            Assert.True(gameplay.gamespan.TotalSeconds < 1);

            // At the next menu, four main weapon levels and three machine gun levels are bought
            // in one visit: three missiles, and the double shot.
            for (int frame = 0; frame < 66 * 60 && fixture.Top<SurvivalVehicleUpgradeMenuScreen>() == null; frame++)
            {
                // Skips Draw to shorten this long wait.
                fixture.Frames(1, null, false);
                vehicle.health = vehicle.maxHealth;
            }
            upgrades = fixture.Top<SurvivalVehicleUpgradeMenuScreen>();
            Assert.NotNull(upgrades);
            fixture.Frames(40);
            player.achievementPoints = 7;
            upgrades.selectedEntry = 2;
            for (int press = 0; press < 4; press++)
                fixture.Press(Buttons.A);
            upgrades.selectedEntry = 3;
            for (int press = 0; press < 3; press++)
                fixture.Press(Buttons.A);
            fixture.Select(upgrades, 4);
            fixture.Frames(20);
            fixture.Press(Buttons.A);
            fixture.Frames(40);
            // Three missiles are fired at once, and every secondary projectile now carries the
            // double-shot sprite.
            Assert.Equal(3, vehicle.primaryWeapon.numberToFire);
            Assert.All(vehicle.secondaryWeapon.projectiles, p => Assert.Same(vehicle.secondaryDouble, p.sprite));

            // Stage 3 brings the tanks, and the copters are still held back.
            for (int frame = 0; frame < 10 * 60 && ScreenManager.stage == stage + 1; frame++)
                fixture.Frames(1, null, false);
            Assert.Equal(stage + 2, ScreenManager.stage);
            bool tanks = false;
            // Waits up to 1200 frames for a live StickTank, and no StickCopter may be alive on any
            // frame.
            for (int frame = 0; frame < 20 * 60 && !tanks; frame++)
            {
                fixture.Frames(1, null, false);
                vehicle.health = vehicle.maxHealth;
                tanks = gameplay.enemies.SelectMany(group => group).OfType<StickTank>().Any(e => e.alive);
                Assert.DoesNotContain(gameplay.enemies.SelectMany(group => group).OfType<StickCopter>(), e => e.alive);
            }
            Assert.True(tanks);
        }

        [Fact]
        public void WhenTheVehicleDiesTheScoreGoesIntoTheSurvivalHighScores()
        {
            GameplayScreen gameplay = StartSurvival(OpenVehicleSelect(), 2);
            Player player = GameplayScreen.Players[0];
            player.score = 88888;
            // Zero health ends the run, and within three frames the game-over menu must be up.
            player.Vehicles[player.currentVehicle].health = 0;
            fixture.Frames(3);

            GameOverMenuScreen gameOver = fixture.Top<GameOverMenuScreen>();
            Assert.NotNull(gameOver);
            fixture.Frames(40);
            // Entry 0 saves the score and leads back to the main menu.
            fixture.Select(gameOver, 0);

            int at = ScreenManager.highScoresSurvival.IndexOf(88888);
            Assert.True(at >= 0);
            // The mode is stored as the stage and the vehicle, so at stage 3 the entry reads "3 -
            // Sub".
            Assert.Equal(ScreenManager.stage + " - Sub", ScreenManager.highScoreModeSurvival[at]);
            fixture.Frames(40);
            Assert.NotNull(fixture.Top<MainMenuScreen>());
        }
    }
}
