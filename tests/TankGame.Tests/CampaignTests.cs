/*
 * Plays the single-player campaign through a running game held by the shared GameFixture. Each
 * test opens a screen, steps frames, feeds pad one through GamePad.Simulated or fixture.Press, and
 * checks which screens are on top and what the game's fields hold. Instead of playing each case
 * out, the tests write straight into GameplayScreen, Player, Vehicle and ScreenManager fields such
 * as health, score, the level clock or pickup counts, so a boss, a death or a level end comes
 * within a few frames. StartLevel is the usual way in: it sets the difficulty, opens a level's
 * story screen and pages it into gameplay with PlayStoryInto. Much of this state is static and
 * carries from test to test, and xUnit runs the tests of the Game collection one at a time.
 */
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
        /// <summary>
        /// xUnit makes one fixture for the whole Game collection and hands it to each test
        /// instance, so whatever it holds is shared between tests.
        /// </summary>
        readonly GameFixture fixture;

        public CampaignTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        public void Dispose()
        {
            // xUnit builds a new instance for each test and disposes it afterwards. Clearing the
            // simulated pad here keeps stick positions or buttons that a test left held from
            // reaching the next test, which drives the same fixture.
            GamePad.Simulated = null;
        }

        /// <summary>
        /// Pages through a story screen until the given level's GameplayScreen is on.
        /// </summary>
        GameplayScreen PlayStoryInto(int level)
        {
            // Each page gets 180 frames, three seconds at 60 frames a second, before A is pressed.
            // The loop stops as soon as a GameplayScreen is on top. After 20 pages it gives up, so
            // the assertions below fail instead of the test hanging.
            for (int page = 0; page < 20 && fixture.Top<GameplayScreen>() == null; page++)
            {
                fixture.Frames(60 * 3);
                fixture.Press(Buttons.A);
            }
            GameplayScreen gameplay = fixture.Top<GameplayScreen>();
            Assert.NotNull(gameplay);
            // This is the level the game actually loaded, read back from GameplayScreen's static
            // field.
            Assert.Equal(level, Level);
            Assert.Equal("singleplayer", gameplay.gameType);
            return gameplay;
        }

        static int Level
        {
            // GameplayScreen.level is a private static field, so it is read by reflection with no
            // instance. If it were renamed or made an instance field, GetField would return null
            // and this line would throw.
            get { return (int)typeof(GameplayScreen).GetField("level", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null); }
        }

        [Fact]
        public void EasyCampaignOpensTheFirstStoryAndThenLevelOne()
        {
            fixture.Start(true, () => new MainMenuScreen());
            MainMenuScreen menu = fixture.Top<MainMenuScreen>();
            fixture.Frames(40);
            // Entry 0 and then entry 6 of the main menu lead into the first story, and the
            // assertion below shows they leave the difficulty mode at 0.
            fixture.Select(menu, 0);
            fixture.Select(menu, 6);
            fixture.Frames(5);

            StoryLineScreen story = fixture.Top<StoryLineScreen>();
            Assert.NotNull(story);
            Assert.Equal(0, ScreenManager.mode);

            // B on the first briefing goes back to the main menu, its music at the set volume.
            fixture.Press(Buttons.B);
            menu = fixture.Top<MainMenuScreen>();
            Assert.NotNull(menu);
            // volumeLevels maps the menu's music volume step to the value the music cue gets, so
            // the cue playing after the return must carry the value for the current step.
            Assert.Equal(fixture.ScreenManager.volumeLevels[fixture.ScreenManager.musicVolume],
                AudioManager.GetMusicCue().GetVariable("Volume"));
            fixture.Frames(40);
            fixture.Select(menu, 0);
            fixture.Select(menu, 6);
            fixture.Frames(5);

            // The second pass along the same menu path must now page the story into level 1 as a
            // singleplayer game.
            PlayStoryInto(1);
            fixture.Frames(60);
        }
    
        /// <summary>
        /// Starts the given campaign level from its story screen, on Easy, with the pad at rest.
        /// </summary>
        GameplayScreen StartLevel(int level)
        {
            // mode is static on ScreenManager and is set before the screen opens. 0 is the value
            // the first test's Easy path leaves, and the game-over test expects its high score
            // saved as Easy.
            ScreenManager.mode = 0;
            fixture.Start(false, () => new StoryLineScreen(null, "singleplayer", level, true, false));
            GameplayScreen gameplay = PlayStoryInto(level);
            // The level begins with the sticks centred, the trigger up and no button down, and
            // each test then sets the pad it wants.
            GamePad.Simulated = Pad(Vector2.Zero, 0);
            return gameplay;
        }

        /// <summary>
        /// A pad state as a real pad reports it: the trigger and stick direction held show as
        /// buttons too.
        /// </summary>
        static GamePadState Pad(Vector2 leftStick, float rightTrigger, Buttons buttons = 0, Vector2 rightStick = default)
        {
            // Only the directions the tests steer with become buttons: the right trigger, the left
            // stick pushed right, and the right stick pushed left, right or up. For example,
            // Pad(Vector2.Zero, 1, 0, new Vector2(-1, 1)) gives RightTrigger, RightThumbstickLeft
            // and RightThumbstickUp, while a stick Y below zero or a left stick X below zero adds
            // no button.
            if (rightTrigger > 0)
                buttons |= Buttons.RightTrigger;
            if (leftStick.X > 0)
                buttons |= Buttons.LeftThumbstickRight;
            if (rightStick.X != 0)
                buttons |= rightStick.X > 0 ? Buttons.RightThumbstickRight : Buttons.RightThumbstickLeft;
            if (rightStick.Y > 0)
                buttons |= Buttons.RightThumbstickUp;
            // The left trigger is always 0, and the combined Buttons value goes in as the
            // constructor's one button argument.
            return new GamePadState(leftStick, rightStick, 0, rightTrigger, buttons);
        }

        [Fact]
        public void InALevelTheVehicleMovesAndFiresAndEnemiesComeShootAndDieForPoints()
        {
            GameplayScreen gameplay = StartLevel(1);
            Player player = GameplayScreen.Players[0];
            Vehicle vehicle = player.Vehicles[player.currentVehicle];
            fixture.Frames(10);
            float startX = vehicle.position.X;

            // The left stick is fully right and the trigger fully down for 180 frames. The vehicle
            // must end further right, and its primary weapon must have spent ammo.
            GamePad.Simulated = Pad(new Vector2(1, 0), 1);
            int ammo = vehicle.primaryWeapon.ammo;
            fixture.Frames(3 * 60);
            Assert.True(vehicle.position.X > startX);
            Assert.True(vehicle.primaryWeapon.ammo < ammo);

            GamePad.Simulated = Pad(Vector2.Zero, 0);
            Enemy enemy = null;
            bool enemyFired = false;
            // This runs up to 3600 frames, a minute at 60 frames a second, until at least one live
            // enemy has been seen and any live enemy has a live projectile. The vehicle's health
            // is refilled every frame so that enemy fire cannot end the level first.
            for (int frame = 0; frame < 60 * 60 && !(enemy != null && enemyFired); frame++)
            {
                fixture.Frames(1);
                Enemy[] alive = gameplay.enemies.SelectMany(group => group).Where(e => e.alive).ToArray();
                // The first enemy seen alive is kept; the enemy whose shot ends the loop need not
                // be the same one.
                enemy = enemy ?? alive.FirstOrDefault();
                enemyFired |= alive.Any(e => e.Weapons.Any(w => w.projectiles.Any(p => p.alive)));
                vehicle.health = vehicle.maxHealth;
            }
            Assert.NotNull(enemy);
            Assert.True(enemyFired);

            int score = player.score;
            // The enemy is killed by zeroing its health and calling the health check directly. No
            // frame runs between the two reads of the score, so the score must grow by exactly the
            // enemy's pointValue.
            enemy.health = 0;
            gameplay.CheckEnemyHealth(player, enemy);
            Assert.False(enemy.alive);
            Assert.Equal(score + enemy.pointValue, player.score);
        }
    
        /// <summary>
        /// Runs frames until the upgrade is picked up or ten seconds have passed.
        /// </summary>
        void PickUp(GameplayScreen gameplay, UpgradeObject[] kind, Vehicle vehicle)
        {
            // The upgrade is dropped at the vehicle's position, so the vehicle is on it without
            // moving. The object tracked is the first live one in that pool, which is the one just
            // deployed when none of its kind was live before.
            gameplay.DeployUpgrade(kind, vehicle.position);
            UpgradeObject upgrade = kind.First(u => u.alive);
            // 600 frames is the summary's ten seconds; if the pickup is still alive then, the
            // assertion fails.
            for (int frame = 0; frame < 600 && upgrade.alive; frame++)
                fixture.Frames(1);
            Assert.False(upgrade.alive);
        }

        [Fact]
        public void UpgradesArePickedUpAndYFiresANukeAndXCallsAnAirStrike()
        {
            GameplayScreen gameplay = StartLevel(1);
            ScreenManager.seenNuke = ScreenManager.seenAirStrike = true;
            Player player = GameplayScreen.Players[0];
            Vehicle vehicle = player.Vehicles[player.currentVehicle];
            fixture.Frames(10);

            // Each value is set low or to zero before its pickup so the effect shows: health 10
            // must rise, ammo 1 must rise, and the nuke and air strike counts must go from exactly
            // 0 to 1.
            vehicle.health = 10;
            PickUp(gameplay, gameplay.healthUpgrades, vehicle);
            Assert.True(vehicle.health > 10);

            vehicle.primaryWeapon.ammo = 1;
            PickUp(gameplay, gameplay.ammoUpgrades, vehicle);
            Assert.True(vehicle.primaryWeapon.ammo > 1);

            player.nukeUpgrades = 0;
            PickUp(gameplay, gameplay.nukeUpgrades, vehicle);
            Assert.Equal(1, player.nukeUpgrades);

            player.airStrikeUpgrades = 0;
            PickUp(gameplay, gameplay.airStrikeUpgrades, vehicle);
            Assert.Equal(1, player.airStrikeUpgrades);

            // Holding Y for one frame fires the nuke: its first projectile slot comes alive and
            // the count goes back to 0.
            GamePad.Simulated = Pad(Vector2.Zero, 0, Buttons.Y);
            fixture.Frames(1);
            Assert.True(player.nukeWeapon.projectiles[0].alive);
            Assert.Equal(0, player.nukeUpgrades);

            // This state drops Y and holds X. The air strike count is spent on the first frame,
            // but its projectiles are checked alive only after another 60 frames.
            GamePad.Simulated = Pad(Vector2.Zero, 0, Buttons.X);
            fixture.Frames(1);
            Assert.Equal(0, player.airStrikeUpgrades);
            fixture.Frames(60);
            Assert.Contains(player.AirStrikeWeapons, w => w.projectiles.Any(p => p.alive));
        }
    
        [Fact]
        public void PauseResumesChangesVolumeShowsHowToPlayAndQuitsToTheMainMenu()
        {
            StartLevel(1);
            fixture.Frames(10);

            // Escape on the keyboard opens the pause menu, and entry 0 then closes it again,
            // resuming the level.
            fixture.Press(0, Keys.Escape);
            PauseMenuScreen pause = fixture.Top<PauseMenuScreen>();
            Assert.NotNull(pause);
            fixture.Frames(40);
            fixture.Select(pause, 0);
            fixture.Frames(40);
            Assert.Null(fixture.Top<PauseMenuScreen>());

            // Start is held for one frame and released at once, so the pad opens the pause menu a
            // second time.
            GamePad.Simulated = Pad(Vector2.Zero, 0, Buttons.Start);
            fixture.Frames(1);
            GamePad.Simulated = Pad(Vector2.Zero, 0);
            pause = fixture.Top<PauseMenuScreen>();
            Assert.NotNull(pause);
            fixture.Frames(40);

            // Both volumes start at 5 so that one step can go either way. DPadRight on entry 1
            // raises the music volume to 6, and DPadLeft on entry 2 lowers the effects volume to
            // 4.
            pause.selectedEntry = 1;
            fixture.ScreenManager.musicVolume = 5;
            fixture.Press(Buttons.DPadRight);
            Assert.Equal(6, fixture.ScreenManager.musicVolume);
            pause.selectedEntry = 2;
            fixture.ScreenManager.effectsVolume = 5;
            fixture.Press(Buttons.DPadLeft);
            Assert.Equal(4, fixture.ScreenManager.effectsVolume);

            // Entry 3 opens a story screen. It is paged with A, at most ten times, until none is
            // left on top.
            fixture.Select(pause, 3);
            Assert.NotNull(fixture.Top<StoryLineScreen>());
            for (int page = 0; page < 10 && fixture.Top<StoryLineScreen>() != null; page++)
            {
                fixture.Frames(10);
                fixture.Press(Buttons.A);
            }
            Assert.Null(fixture.Top<StoryLineScreen>());

            // Entry 4 quits, and the A pressed 20 frames later answers what it brings up. Sixty
            // frames after that, the main menu must be the only screen: Single throws when there
            // are none or more than one.
            fixture.Select(pause, 4);
            fixture.Frames(20);
            fixture.Press(Buttons.A);
            fixture.Frames(60);
            Assert.IsType<MainMenuScreen>(fixture.ScreenManager.GetScreens().Single());
        }

        [Fact]
        public void WhenTheVehicleDiesTheGameIsOverAndTheScoreGoesIntoTheHighScores()
        {
            StartLevel(1);
            fixture.Frames(10);
            Player player = GameplayScreen.Players[0];
            // 77777 marks this run's score, so IndexOf finds its entry among any high scores kept
            // from earlier tests. Zero health on the current vehicle must bring the game-over menu
            // within three frames.
            player.score = 77777;
            player.Vehicles[player.currentVehicle].health = 0;
            fixture.Frames(3);

            GameOverMenuScreen gameOver = fixture.Top<GameOverMenuScreen>();
            Assert.NotNull(gameOver);
            fixture.Frames(40);
            fixture.Select(gameOver, 0);

            int at = ScreenManager.highScoresSinglePlayer.IndexOf(77777);
            Assert.True(at >= 0);
            // highScoreDifficultySinglePlayer runs alongside the score list, so the same index
            // gives this score's difficulty: Easy, from the mode StartLevel set.
            Assert.Equal("Easy", ScreenManager.highScoreDifficultySinglePlayer[at]);
            fixture.Frames(40);
            Assert.NotNull(fixture.Top<MainMenuScreen>());
            Assert.Null(fixture.Top<GameplayScreen>());
            Assert.Null(fixture.Top<GameOverMenuScreen>());
        }
    
        [Fact]
        public void LevelEndShowsTheTallyAndUpgradeMenusThenTheNextLevel()
        {
            GameplayScreen gameplay = StartLevel(1);
            ScreenManager.seenUpgradeMenu = true;
            fixture.Frames(10);
            // With the level clock at 200 seconds, the tally screen must be on top two frames
            // later.
            gameplay.gamespan = TimeSpan.FromSeconds(200);
            fixture.Frames(2);

            Assert.NotNull(fixture.Top<EndOfGameScreen>());
            fixture.Frames(40);
            fixture.Press(Buttons.A);
            Assert.NotNull(fixture.Top<UpgradeMenuScreen>());
            fixture.Frames(40);

            Player player = GameplayScreen.Players[0];
            Vehicle tank = player.Vehicles[0];
            // One achievement point and 1500 score pay for one purchase at a time: a max health
            // level costs the point, and health and ammo cost 1000 score each, as the asserts
            // below check. Health starts 20 under the maximum so the health buy has room to add,
            // and ammo starts at 0 so the ammo buy shows as exactly 10.
            player.achievementPoints = 1;
            player.score = 1500;
            int maxHealth = tank.maxHealth;
            int health = tank.health = tank.maxHealth - 20;
            tank.primaryWeapon.ammo = 0;
            // Two max health levels bought at earlier levels.
            tank.UpgradeValues[0] = 2;
            fixture.Press(Buttons.DPadUp);
            VehicleUpgradeMenuScreen vehicleMenu = fixture.Top<VehicleUpgradeMenuScreen>();
            Assert.NotNull(vehicleMenu);
            fixture.Frames(40);

            vehicleMenu.selectedEntry = 0;
            fixture.Press(Buttons.A);
            // A on entry 0 raises the maximum by 5 and spends the point, and B on the same entry
            // refunds both.
            Assert.Equal(maxHealth + 5, tank.maxHealth);
            Assert.Equal(0, player.achievementPoints);
            fixture.Press(Buttons.B);
            Assert.Equal(maxHealth, tank.maxHealth);
            Assert.Equal(1, player.achievementPoints);

            vehicleMenu.selectedEntry = 4;
            fixture.Press(Buttons.A);
            // Entry 4 sells 10 health for 1000 score: 1500 becomes 500, and health goes from 20 to
            // 10 under the maximum.
            Assert.Equal(500, player.score);
            Assert.Equal(tank.maxHealth - 10, tank.health);

            // Health bought, then a max health level, then both refunded: the level's 5 health
            // stays with the level.
            vehicleMenu.selectedEntry = 0;
            fixture.Press(Buttons.A);
            vehicleMenu.selectedEntry = 4;
            fixture.Press(Buttons.B);
            // Take h as the health before any purchase. The health buy gave h + 10, and the max
            // health level made it h + 15. Refunding the health buy takes its 10 and returns the
            // 1000 score, which leaves h + 5. Refunding the level then restores both the maximum
            // and h.
            Assert.Equal(1500, player.score);
            Assert.Equal(health + 5, tank.health);
            vehicleMenu.selectedEntry = 0;
            fixture.Press(Buttons.B);
            Assert.Equal(maxHealth, tank.maxHealth);
            Assert.Equal(health, tank.health);

            vehicleMenu.selectedEntry = 5;
            fixture.Press(Buttons.A);
            // Entry 5 sells ammo for 1000 score: 1500 becomes 1000, and the weapon goes from 0 to
            // 10.
            Assert.Equal(1000, player.score);
            Assert.Equal(10, tank.primaryWeapon.ammo);

            // The last entry leaves the vehicle menu and its A confirms. Two more presses of A
            // must then lead to a story screen that pages into level 2.
            fixture.Select(vehicleMenu, vehicleMenu.menuEntries.Count - 1);
            fixture.Frames(20);
            fixture.Press(Buttons.A);
            fixture.Frames(20);
            Assert.Null(fixture.Top<VehicleUpgradeMenuScreen>());

            fixture.Press(Buttons.A);
            fixture.Frames(20);
            fixture.Press(Buttons.A);
            Assert.NotNull(fixture.Top<StoryLineScreen>());
            PlayStoryInto(2);
        }

        [Fact]
        public void ABossLevelPlaysToItsBossAndEndsWhenTheBossDies()
        {
            GameplayScreen gameplay = StartLevel(2);
            fixture.Frames(10);
            // Moving the level clock to bossTime calls the boss. Health is held at 100 each frame
            // while the loop waits up to 3600 frames for it to spawn.
            gameplay.gamespan = TimeSpan.FromSeconds(gameplay.bossTime);
            for (int frame = 0; frame < 60 * 60 && !gameplay.Boss.spawn; frame++)
            {
                fixture.Frames(1);
                GameplayScreen.Players[0].Vehicles[GameplayScreen.Players[0].currentVehicle].health = 100;
            }
            Assert.True(gameplay.Boss.spawn);
            fixture.Frames(60);

            // The boss is killed directly, as the enemy is in the first level test, and the tally
            // screen then has up to 300 frames to appear.
            gameplay.Boss.health = 0;
            gameplay.CheckEnemyHealth(GameplayScreen.Players[0], gameplay.Boss);
            for (int frame = 0; frame < 5 * 60 && fixture.Top<EndOfGameScreen>() == null; frame++)
                fixture.Frames(1);
            Assert.NotNull(fixture.Top<EndOfGameScreen>());
        }

        /// <summary>
        /// On each boss level, once its boss has come, the player holds fire with the right stick
        /// at the one of its eight directions, as the keys give them, nearest to the boss; the
        /// boss loses health. Level 10 is played in the helicopter, which level 2's upgrade menu
        /// unlocks: its boss comes with the ground sunk below the screen. The levels run without
        /// drawing, and the vehicle is kept alive.
        /// </summary>
        [Fact]
        public void EachBossIsHitByThePlayersAimedFire()
        {
            StartLevel(1);
            foreach (int level in new[] { 2, 4, 6, 8, 10 })
            {
                GameplayScreen gameplay = StartLevel(level);
                Player player = GameplayScreen.Players[0];
                if (level == 10)
                {
                    // The helicopter is unlocked by hand, as level 2's upgrade menu would do. One
                    // frame later, DPadLeft held for a frame must switch the current vehicle to
                    // it.
                    player.activateVehicles[1] = player.Vehicles[1].alive = true;
                    fixture.Frames(1);
                    GamePad.Simulated = Pad(Vector2.Zero, 0, Buttons.DPadLeft);
                    fixture.Frames(1);
                    Assert.Equal(1, player.currentVehicle);
                }
                Vehicle vehicle = player.Vehicles[player.currentVehicle];
                // A level that opens in a transition has its clock moved to transitionTime to end
                // it. After that, the clock is raised to bossTime on any frame where it is lower,
                // and the loop runs up to 7200 frames until the boss has spawned.
                if (gameplay.transition)
                    gameplay.gamespan = TimeSpan.FromSeconds(gameplay.transitionTime);
                for (int frame = 0; frame < 120 * 60 && (gameplay.transition || !gameplay.Boss.spawn); frame++)
                {
                    if (!gameplay.transition && gameplay.gamespan.TotalSeconds < gameplay.bossTime)
                        gameplay.gamespan = TimeSpan.FromSeconds(gameplay.bossTime);
                    GamePad.Simulated = Pad(Vector2.Zero, 0);
                    fixture.Frames(1, null, false);
                    vehicle.health = vehicle.maxHealth;
                }
                Assert.True(gameplay.Boss.spawn);

                // Fire is held for up to 1200 frames and stops as soon as the boss's health falls
                // below its maximum.
                for (int frame = 0; frame < 20 * 60 && gameplay.Boss.health == gameplay.Boss.maxHealth; frame++)
                {
                    // Y is negated because screen Y grows downward, the angle is rounded to the
                    // nearest multiple of 45 degrees, and the rounded cosine and sine give -1, 0
                    // or 1 on each stick axis. For example, a boss 100 right of and 100 above the
                    // gun gives toBoss (100, -100) and angle π/4. Cosine and sine are 0.707 each,
                    // which round to the stick (1, 1), and Pad turns that into
                    // RightThumbstickRight and RightThumbstickUp with the trigger down.
                    Vector2 toBoss = new Vector2(gameplay.Boss.rect.Center.X, gameplay.Boss.rect.Center.Y) - vehicle.primaryWeapon.position;
                    double angle = Math.Round(Math.Atan2(-toBoss.Y, toBoss.X) / MathHelper.PiOver4) * MathHelper.PiOver4;
                    GamePad.Simulated = Pad(Vector2.Zero, 1, 0, new Vector2((float)Math.Round(Math.Cos(angle)), (float)Math.Round(Math.Sin(angle))));
                    fixture.Frames(1, null, false);
                    vehicle.health = vehicle.maxHealth;
                }
                Assert.True(gameplay.Boss.health < gameplay.Boss.maxHealth, "level " + level + "'s boss was not hit");

                if (level == 6)
                {
                    // The laser's shots move one step each frame.
                    Projectile laser = null;
                    // The loop waits up to 600 frames for a live shot from the boss's first weapon
                    // and then steps one frame. The shot's new position must equal its old one
                    // plus its velocity, read after the step, with the Y part times 1.02.
                    // Assert.Equal on Vector2 compares the floats exactly.
                    for (int frame = 0; frame < 10 * 60 && laser == null; frame++)
                    {
                        fixture.Frames(1, null, false);
                        vehicle.health = vehicle.maxHealth;
                        laser = gameplay.Boss.Weapons[0].projectiles.FirstOrDefault(p => p.alive);
                    }
                    Assert.NotNull(laser);
                    Vector2 from = laser.position;
                    fixture.Frames(1, null, false);
                    Assert.Equal(from + new Vector2(laser.velocity.X, laser.velocity.Y * 1.02f), laser.position);
                }
            }
        }

        /// <summary>
        /// On level 9 the paratroopers drop, walk off the left edge and drop in again, each with
        /// its gun on its body. The tank waits at the right edge, out of their way; the level runs
        /// without drawing, and the vehicle is kept alive.
        /// </summary>
        [Fact]
        public void ParatroopersThatWalkOffDropInAgainWithTheirGuns()
        {
            GameplayScreen gameplay = StartLevel(9);
            Player player = GameplayScreen.Players[0];
            Vehicle vehicle = player.Vehicles[player.currentVehicle];
            // 300 frames with the left stick pushed right take the tank to the right edge before
            // the watching starts.
            GamePad.Simulated = Pad(new Vector2(1, 0), 0);
            fixture.Frames(5 * 60, null, false);
            GamePad.Simulated = Pad(Vector2.Zero, 0);
            // Only the paratroopers present at this frame are tracked. wasAlive holds each one's
            // state on the previous frame, and gone marks one that was seen alive and later was
            // not.
            StickParatrooper[] paratroopers = gameplay.enemies.SelectMany(group => group).OfType<StickParatrooper>().ToArray();
            bool[] wasAlive = new bool[paratroopers.Length], gone = new bool[paratroopers.Length];
            bool again = false;
            // This runs up to 6600 frames and stops once a paratrooper that had gone is alive
            // again. On every frame, each live paratrooper must have its gun at its position plus
            // (33, 61).
            for (int frame = 0; frame < 110 * 60 && !again; frame++)
            {
                fixture.Frames(1, null, false);
                vehicle.health = vehicle.maxHealth;
                for (int i = 0; i < paratroopers.Length; i++)
                {
                    if (paratroopers[i].alive)
                    {
                        Assert.Equal(paratroopers[i].position + new Vector2(33, 61), paratroopers[i].primaryWeapon.position);
                        again |= gone[i];
                    }
                    else
                        gone[i] |= wasAlive[i];
                    wasAlive[i] = paratroopers[i].alive;
                }
            }
            Assert.True(again);
        }

        [Fact]
        public void AfterTheLastLevelTheCreditsShowAndReturnToTheMainMenu()
        {
            // Level 10's boss music is playing when its tally leads here.
            AudioManager.PlayBossMusic("boss");
            // Story 11 follows the last level. It is paged every 180 frames until the credits are
            // on top, and after 20 × 60 + 10 more frames the main menu must be back.
            fixture.Start(false, () => new StoryLineScreen(null, "singleplayer", 11, true, false));
            for (int page = 0; page < 20 && fixture.Top<CreditsScreen>() == null; page++)
            {
                fixture.Frames(60 * 3);
                fixture.Press(Buttons.A);
            }
            Assert.NotNull(fixture.Top<CreditsScreen>());
            fixture.Frames(20 * 60 + 10);
            Assert.NotNull(fixture.Top<MainMenuScreen>());
        }

        [Fact]
        public void HardPlaysOnceTheGameIsFull()
        {
            fixture.Start(false, () => new MainMenuScreen());
            MainMenuScreen menu = fixture.Top<MainMenuScreen>();
            fixture.Frames(40);
            fixture.Select(menu, 0);
            // Entry 8, in place of the first test's entry 6, leaves mode at 2, and the story must
            // still page into level 1.
            fixture.Select(menu, 8);
            fixture.Frames(5);
            Assert.Equal(2, ScreenManager.mode);
            PlayStoryInto(1);
            fixture.Frames(60);
        }
    
        [Fact]
        public void SigningOutDuringALevelReturnsToTheMainMenuWithThePopUp()
        {
            StartLevel(1);
            fixture.Frames(10);
            Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers.Clear();
            fixture.Frames(3);

            Assert.Null(fixture.Top<GameplayScreen>());
            Assert.NotNull(fixture.Top<MainMenuScreen>());
            Assert.IsType<PopUpScreen>(fixture.ScreenManager.GetScreens().Last());
        }
    }
}
