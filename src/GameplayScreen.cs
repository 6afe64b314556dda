/*
 * Holds the state of the gameplay screen: loaded textures, fonts and content path tables, pools of
 * enemies, upgrades and display effects, survival spawn arrays, per-level counts and transition
 * flags, plus the two constructors. The main constructor records the network session and game
 * type, then writes the game type and chosen level into static fields. The level, stage, game type
 * and player array therefore live on the class and are shared by every instance instead of being
 * held per screen. Whether the screen counts as active depends on whether a network session was
 * supplied, as the IsActive property shows.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
#endregion

namespace TankGameSpace
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    partial class GameplayScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Matches the four entries in each of VehicleName, VehicleBodyTextures,
        /// VehiclePrimaryWeaponTextures and VehicleSecondaryWeaponTextures; changing this count or
        /// one array without the others puts them out of step.
        /// </summary>
        public const int numOfVehicles = 4;

        /// <summary>
        /// Null when the parameterless constructor is used, which makes IsActive defer to the base
        /// class.
        /// </summary>
        NetworkSession networkSession;

        ContentManager content;
        SpriteBatch spriteBatch;
        
        /// <summary>
        /// Static, so every GameplayScreen instance reads and writes the same player array.
        /// </summary>
        public static Player[] Players;
        /// <summary>
        /// Static and overwritten by each call to the main constructor, so creating a new screen
        /// changes the level seen by any screen that already exists.
        /// </summary>
        private static int level;
        private static int stage;
        private static double upgradePercentDeal;
        private static int[][] stageSpawnTimes;

        

        
        /// <summary>
        /// Jagged array, so each inner array can have its own length.
        /// </summary>
        public UpgradeObject[][] upgradeObjects;


        public HealthUpgrade[] healthUpgrades;
        public AmmoUpgrade[] ammoUpgrades;
        public NukeUpgrade[] nukeUpgrades;
        public Texture2D nukeTexture;
        public AirStrikeUpgrade[] airStrikeUpgrades;
        public Texture2D airStrikeTexture;
        
        public BulletHoleDisplay[] bulletHoles;

        public EnemyDeathDisplay[] enemyDeathDisplays;


        SpriteFont gameFont;
        SpriteFont pointDisplayFont;
        SpriteFont pointDisplayFontSmall;
        SpriteFont gamerTagFont;
        SpriteFont titleFont;
        

        Texture2D[] enemyDeathDisplayTextures;
        Texture2D[] enemyDeathDisplayTexturesSmall;

        Texture2D afterTransitionBG1, afterTransitionBG2, transitionTank,transitionTexture;
        Rectangle transitionRect;
        /// <summary>
        /// Four entries that pair by position with the four cues in bgMusicSurvivalCues; for
        /// example, index 1 gives the neworleans background with the level2 cue.
        /// </summary>
        string[] survivalModeTextureNames = { "Background Images\\desert_bg", "Background Images\\neworleans_bg",
                                             "Background Images\\water_bg", "Background Images\\niagrafalls_bg"};
        /// <summary>
        /// Eleven entries that pair by position with the eleven cues in bgMusicCues; for example,
        /// index 3 gives neworleans with level2 and index 7 gives water with level1.
        /// </summary>
        string[] backgroundTextureNames = {"Background Images\\desert_bg", "Background Images\\desert_bg",
                                             "Background Images\\desert_bg", "Background Images\\neworleans_bg",
                                             "Background Images\\neworleans_bg", "Background Images\\water_bg",
                                             "Background Images\\water_bg", "Background Images\\water_bg" ,
                                             "Background Images\\water_bg", "Background Images\\niagrafalls_bg",
                                             "Background Images\\niagrafalls_bg"};

        /// <summary>
        /// Positions 1 to 5 hold boss background paths in rising order, and position 0 holds no
        /// path.
        /// </summary>
        string[] bossbackgroundTextureNames = { "",
                                                  "Background Images\\lvl2boss_background",
                                                  "Background Images\\lvl4boss_background",
                                                  "Background Images\\lvl6boss_background",
                                                  "Background Images\\lvl8boss_background",
                                                  "Background Images\\lvl10boss_background"};

        Texture2D bossbackgroundTexture;
        Rectangle bossviewportRect;
        Texture2D backgroundTexture1, backgroundTexture2;
        Rectangle viewportRect1, viewportRect2, gamePlayArea;

        
        Texture2D bar,sidebar,topbottombar;
        Texture2D bar2,bar3,sidebar2,topbottombar2,topbottombar3;
        
        

        /// <summary>
        /// Twenty entries that cycle poof1 to poof5 four times; the small list below has the same
        /// length and order, so the same index selects matching large and small textures.
        /// </summary>
        string[] enemyDeathDisplayTextureNames = {"PoofDisplays\\poof1", "PoofDisplays\\poof2",
                                                             "PoofDisplays\\poof3", "PoofDisplays\\poof4",
                                                             "PoofDisplays\\poof5", "PoofDisplays\\poof1",
                                                             "PoofDisplays\\poof2", "PoofDisplays\\poof3",
                                                             "PoofDisplays\\poof4", "PoofDisplays\\poof5",
                                                             "PoofDisplays\\poof1", "PoofDisplays\\poof2",
                                                             "PoofDisplays\\poof3", "PoofDisplays\\poof4",
                                                             "PoofDisplays\\poof5", "PoofDisplays\\poof1",
                                                             "PoofDisplays\\poof2","PoofDisplays\\poof3",
                                                             "PoofDisplays\\poof4","PoofDisplays\\poof5"};
        string[] enemyDeathDisplayTextureSmallNames = {"PoofDisplays\\poof1_small", "PoofDisplays\\poof2_small",
                                                         "PoofDisplays\\poof3_small", "PoofDisplays\\poof4_small",
                                                         "PoofDisplays\\poof5_small", "PoofDisplays\\poof1_small",
                                                         "PoofDisplays\\poof2_small", "PoofDisplays\\poof3_small", 
                                                         "PoofDisplays\\poof4_small", "PoofDisplays\\poof5_small", 
                                                         "PoofDisplays\\poof1_small", "PoofDisplays\\poof2_small", 
                                                         "PoofDisplays\\poof3_small","PoofDisplays\\poof4_small", 
                                                         "PoofDisplays\\poof5_small", "PoofDisplays\\poof1_small", 
                                                         "PoofDisplays\\poof2_small", "PoofDisplays\\poof3_small",
                                                         "PoofDisplays\\poof4_small","PoofDisplays\\poof5_small"};
        public int transitionTime;
        public int groundLevel;
        public int defaultGroundLevel;
        public int seaGroundLevel;
        public int seaLevel;
        public string gameType;

        public static string type;

       
        public Random random;

        public Enemy[][] enemies;
        public StickPlane[] StickPlanes;
        public StickJeep[] StickJeeps;
        public StickTank[] StickTanks;
        public StickCopter[] StickCopters;
        public StickCopterGunner[] StickCopterGunners;
        public StickBomber[] StickBombers;
        public StickBoat[] StickBoats;
        public CopterKiller[] CopterKillers;
        public StickSub[] StickSubs;
        public StickTug[] StickTugs;
        public StickMine[] StickMines;
        public StickBattleShip[] StickBattleShips;
        public StickMan[] StickMans;
        public StickManJetPack[] StickManJetPacks;
        public StickParatrooper[] StickParatroopers;
        public int[] SurvivalSpawnPlanes;
        public int[] SurvivalSpawnJeeps;
        public int[] SurvivalSpawnTanks;
        public int[] SurvivalSpawnCopters;
        public int[] SurvivalSpawnCopterGunners;
        public int[] SurvivalSpawnBombers;
        public int[] SurvivalSpawnBoats;
        public int[] SurvivalSpawnCopterKillers;
        public int[] SurvivalSpawnSubs;
        public int[] SurvivalSpawnMines;
        public int[] SurvivalSpawnBattleShips;
        public int[] SurvivalSpawnMans;
        public int[] SurvivalSpawnParatroopers;
        public Boss Boss;
        /// <summary>
        /// With a session the screen reports active whenever it is not exiting, whatever the base
        /// property would say; without one it reports exactly what the base class reports.
        /// </summary>
        private bool IsActive { get { return networkSession == null ? base.IsActive : !this.IsExiting; } }

        private bool recordTime = true;
        private float stopDisplayTime = 9999999f;

        public bool transition = false;
        public bool canFireDuringTransition = false;

        bool playBossMusic = false;
        public int timetoDeploy = 0;
        /// <summary>
        /// Three amounts, so valid indexes are 0 to 2.
        /// </summary>
        public int[] lvl4BossProjectileFiringAmounts = { 300, 350, 400 };
        public int bossTime; public bool lvl8BossStartMoveGoodNowPlayBall = false;
        /// <summary>
        /// Pairs by position with backgroundTextureNames, and both tables have eleven entries;
        /// adding a background without adding a cue makes the two tables disagree.
        /// </summary>
        public string[] bgMusicCues = { "level1", "level1", "level1", "level2", "level2", "level3", "level3", "level1", "level1", "level3", "level3" };
        /// <summary>
        /// Pairs by position with survivalModeTextureNames, four entries each.
        /// </summary>
        public string[] bgMusicSurvivalCues = { "level1", "level2", "level3", "level3" };

        /// <summary>
        /// Survival mode and levels 1 to 10 each have their own count.
        /// </summary>
        public int survivalModeNumofArrays = 9;
        public int lvl1NumofArrays = 3;
        public int lvl2NumofArrays = 4;
        public int lvl3NumofArrays = 5;
        public int lvl4NumofArrays = 6;
        public int lvl5NumofArrays = 6;
        public int lvl6NumofArrays = 11;
        public int lvl7NumofArrays = 8;
        public int lvl8NumofArrays = 12;
        public int lvl9NumofArrays = 7;
        public int lvl10NumofArrays = 10;
        /// <summary>
        /// Declared without an initializer, so it stays null until something assigns it.
        /// </summary>
        public int[] lvlNumArrays;
        /// <summary>
        /// Used as a delay before the game ends, counted in the same units as transitionTime.
        /// </summary>
        public int EndOfGameBuffer = 250;
        public GameTime gameTime;
        public TimeSpan gamespan;
        public TimeSpan[] timespaners;
        

        public string[] VehicleName = {
                                          "Tank", "Helicopter", "Sub", "Hovercraft"
                                      };
        public string[] VehicleBodyTextures = {
                                               "Vehicles\\Tank\\tank_body3", "Vehicles\\Heli\\heli", "Vehicles\\Sub\\sub2",
                                               "Vehicles\\Hovercraft\\hover"
                                           };
        public string[] VehiclePrimaryWeaponTextures = {
                                                       "Vehicles\\Tank\\tank_turret3", "Vehicles\\Heli\\heli_turretlong", "Vehicles\\Sub\\sub_turretmini2",
                                                       "Vehicles\\Hovercraft\\hover_turret"
                                                   };
        public string[] VehicleSecondaryWeaponTextures = {
                                                         "Vehicles\\Tank\\tank_turretmini2", "Vehicles\\Heli\\heli_turretmini2", "Vehicles\\Sub\\sub_turretmini2",
                                                         "Vehicles\\Hovercraft\\hover_turretmini2"
                                                     };
        #endregion
        /// <summary>
        /// Sets both transition times to half a second. Storing gameType in the instance field and
        /// in the static type field keeps the two equal until another screen is constructed, after
        /// which type reflects the newer screen only.
        /// </summary>
        public GameplayScreen(NetworkSession networkSession,string gameType, int gameLevel)
        {
            this.networkSession = networkSession;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            this.gameType = gameType;
            type = gameType;
            level = gameLevel;
        }

        /// <summary>
        /// Leaves networkSession and gameType null, keeps the default transition times and does not
        /// touch the static level or type, so these keep whatever the last main-constructor call
        /// wrote.
        /// </summary>
        public GameplayScreen()
        {
        }
    }
}
