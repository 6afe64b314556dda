/*
 * Holds one controller's state for a game: current and previous gamepad states, rumble timing,
 * vehicles and weapon sets, score and kill counts, airstrike and nuke timers, and per-achievement
 * award amounts. All fields are public and are read or set directly by other code. The constructor
 * only fixes the controller index, zeroes the counters, and sets the achievement amounts and the
 * silver colour.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;


namespace TankGameSpace {
      class Player {
            // (watch out - timespan is a struct so is a value type, not a reference type)
            public TimeSpan vibrationTimer;
            /// <summary>
            /// Rumble strength; starts at zero.
            /// </summary>
            public float vibrationIntensity = 0;

            // Current state of gamepad
            public GamePadState gamePadState, previousgamePadState;

            // A player-specific ship and position data
            public PlayerIndex playerIndex;
            public Vehicle[] Vehicles;
            public Weapon[] PrimaryWeapons;
            public Weapon[] SecondaryWeapons;
            public Vector2 position;
            public int currentVehicle;
            public int previousVehicle;
            public int score;
            public int totalEnemiesKilled;
            public int achievementPoints;
            public bool[] activateVehicles;

            public bool isPlayingAirstrike = false;
            public bool untouchable;
            public bool got80Percent;
            public int nukeUpgrades;
            public int airStrikeUpgrades;
            public Weapon nukeWeapon;
            public Weapon[] AirStrikeWeapons;
            public Weapon airStrikeWeapon1;
            public Weapon airStrikeWeapon2;
            public TimeSpan airStrikeTimeSpan;
            public TimeSpan airStrikeDoneSpan;
            public TimeSpan nukeSpan;
            public GameObject bubble;
            public GameObject nukeBackground;

            public Color color;
            public int levelAchievementAmount;
            public int bossAchievementAmount;
            public int untouchableAchievementAmount;
            public int percentAchievementAmount;
            public int allEnemiesAchievementAmount;

            // set player data
            public Player(PlayerIndex playerIndex) {
                  this.playerIndex = playerIndex;
                  totalEnemiesKilled = 0;
                  achievementPoints = 0;
                  nukeUpgrades = 0;
                  airStrikeUpgrades = 0;
                  levelAchievementAmount = 1;
                  // Boss achievements start at 2; every other achievement amount starts at 1.
                  bossAchievementAmount = 2;
                  untouchableAchievementAmount = 1;
                  percentAchievementAmount = 1;
                  allEnemiesAchievementAmount = 1;
                  got80Percent = false;
                  color = Color.Silver;
            }

            /// <summary>
            /// Returns the Vehicles array itself rather than a copy, so changes made by the caller
            /// affect this player; it is null until some code assigns it, because the constructor
            /// does not.
            /// </summary>
            public virtual Vehicle[] getVehicle() {
                  return Vehicles;
            }
      }
}
