using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace TankGameSpace.Tests
{
    /// <summary>
    /// The campaign, from the main menu through a level and its end screens, with pad one played
    /// through the pad stand-in.
    /// </summary>
    [Collection("Game")]
    public class CampaignTests : IDisposable
    {
        readonly GameFixture fixture;

        public CampaignTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        public void Dispose()
        {
            GamePad.Simulated = null;
        }

        /// <summary>
        /// Pages through a story screen until the given level's GameplayScreen is on.
        /// </summary>
        GameplayScreen PlayStoryInto(int level)
        {
            for (int page = 0; page < 20 && fixture.Top<GameplayScreen>() == null; page++)
            {
                fixture.Frames(60 * 3);
                fixture.Press(Buttons.A);
            }
            GameplayScreen gameplay = fixture.Top<GameplayScreen>();
            Assert.NotNull(gameplay);
            Assert.Equal(level, Level);
            Assert.Equal("singleplayer", gameplay.gameType);
            return gameplay;
        }

        static int Level
        {
            get { return (int)typeof(GameplayScreen).GetField("level", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null); }
        }

        [Fact]
        public void EasyCampaignOpensTheFirstStoryAndThenLevelOne()
        {
            fixture.Start(true, new MainMenuScreen());
            MainMenuScreen menu = fixture.Top<MainMenuScreen>();
            fixture.Frames(40);
            fixture.Select(menu, 0);
            fixture.Select(menu, 6);
            fixture.Frames(5);

            StoryLineScreen story = fixture.Top<StoryLineScreen>();
            Assert.NotNull(story);
            Assert.Equal(0, ScreenManager.mode);

            PlayStoryInto(1);
            fixture.Frames(60);
        }
    
        /// <summary>
        /// Starts the given campaign level from its story screen, on Easy, with the pad at rest.
        /// </summary>
        GameplayScreen StartLevel(int level)
        {
            ScreenManager.mode = 0;
            fixture.Start(false, new StoryLineScreen(null, "singleplayer", level, true, false));
            GameplayScreen gameplay = PlayStoryInto(level);
            GamePad.Simulated = Pad(Vector2.Zero, 0);
            return gameplay;
        }

        /// <summary>
        /// A pad state as a real pad reports it: the trigger and stick direction held show as
        /// buttons too.
        /// </summary>
        static GamePadState Pad(Vector2 leftStick, float rightTrigger, Buttons buttons = 0)
        {
            if (rightTrigger > 0)
                buttons |= Buttons.RightTrigger;
            if (leftStick.X > 0)
                buttons |= Buttons.LeftThumbstickRight;
            return new GamePadState(leftStick, Vector2.Zero, 0, rightTrigger, buttons);
        }

        [Fact]
        public void InALevelTheVehicleMovesAndFiresAndEnemiesComeShootAndDieForPoints()
        {
            GameplayScreen gameplay = StartLevel(1);
            Player player = GameplayScreen.Players[0];
            Vehicle vehicle = player.Vehicles[player.currentVehicle];
            fixture.Frames(10);
            float startX = vehicle.position.X;

            GamePad.Simulated = Pad(new Vector2(1, 0), 1);
            int ammo = vehicle.primaryWeapon.ammo;
            fixture.Frames(3 * 60);
            Assert.True(vehicle.position.X > startX);
            Assert.True(vehicle.primaryWeapon.ammo < ammo);

            GamePad.Simulated = Pad(Vector2.Zero, 0);
            Enemy enemy = null;
            bool enemyFired = false;
            for (int frame = 0; frame < 60 * 60 && !(enemy != null && enemyFired); frame++)
            {
                fixture.Frames(1);
                Enemy[] alive = gameplay.enemies.SelectMany(group => group).Where(e => e.alive).ToArray();
                enemy = enemy ?? alive.FirstOrDefault();
                enemyFired |= alive.Any(e => e.Weapons.Any(w => w.projectiles.Any(p => p.alive)));
                vehicle.health = vehicle.maxHealth;
            }
            Assert.NotNull(enemy);
            Assert.True(enemyFired);

            int score = player.score;
            enemy.health = 0;
            gameplay.CheckEnemyHealth(player, enemy);
            Assert.False(enemy.alive);
            Assert.Equal(score + enemy.pointValue, player.score);
        }
    }
}
