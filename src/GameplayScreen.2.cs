/*
 * Sets up everything a gameplay session uses: it creates or reuses the content manager, loads HUD,
 * font, background and weapon textures, lays out the scrolling and play-area rectangles, and
 * starts the level's music. Player state is reset each load, while the four vehicles and their
 * weapon lists are built from scratch only when level is 0 or 1; later levels just re-skin and
 * reposition them, so they rely on Players, Vehicles and the Mode difficulty tables still holding
 * what an earlier load put there. The gameType string and level then pick one branch that fills
 * enemies and timespaners with the arrays returned by LoadEnemy, feeding it per-difficulty rows
 * from Mode, and builds a Boss on levels 2, 4, 6, 8 and 10. Upgrade pools, death displays and
 * backgrounds follow, and the method ends by starting the current vehicle's sound and resetting
 * the game clock.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using System.IO.IsolatedStorage;

#endregion

namespace TankGameSpace
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    partial class GameplayScreen : GameScreen
    {
        #region Initialization

        /// <summary>
        /// Reads level, gameType, ScreenManager.mode and ScreenManager.survivalMode, and writes
        /// nearly every gameplay field of the screen. The order of the sections matters: later
        /// sections use gamePlayArea, groundLevel, random and the Players array set up by earlier
        /// ones, and level itself is reassigned to 0 by the survival branches only after music and
        /// vehicles have already been chosen from its incoming value.
        /// </summary>
        public override void LoadContent()
        {
            // A screen that already owns a ContentManager keeps it; otherwise a new one is rooted
            // at "Content", so every asset path below is relative to that folder. ContentManager
            // caches by asset name, so repeated Load calls for the same path hand back the same
            // texture object.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // A new Random on every load; it supplies the air strike drop positions and the level
            // 4 boss gun fire rates below, so those values differ from one load to the next.
            random = new Random();
            spriteBatch = ScreenManager.SpriteBatch;

            bar = content.Load<Texture2D>("Sprites\\bar");
            sidebar = content.Load<Texture2D>("Sprites\\sidesbar");
            topbottombar = content.Load<Texture2D>("Sprites\\topbottombar");
            bar2 = content.Load<Texture2D>("Sprites\\bar2");
            bar3 = content.Load<Texture2D>("Sprites\\bar3");
            sidebar2 = content.Load<Texture2D>("Sprites\\sidesbar2");
            topbottombar2 = content.Load<Texture2D>("Sprites\\topbottombar2");
            topbottombar3 = content.Load<Texture2D>("Sprites\\topbottombar3");

            // Upgrade icons loaded on their own; the same asset names are loaded again for the
            // upgrade objects further down and come back from the content cache.
            nukeTexture = content.Load<Texture2D>("Upgrades\\nuke");
            airStrikeTexture = content.Load<Texture2D>("Upgrades\\airStrike");

            //Rectangle that is used for scrolling background1
            viewportRect1 = new Rectangle(0,
                                          0,
                                          ScreenManager.GraphicsDevice.Viewport.Width,
                                          ScreenManager.GraphicsDevice.Viewport.Height);

            //Rectangle that is used for scrolling background2
            viewportRect2 = new Rectangle(ScreenManager.GraphicsDevice.Viewport.Width,
                                          0,
                                          ScreenManager.GraphicsDevice.Viewport.Width,
                                          ScreenManager.GraphicsDevice.Viewport.Height);

            // Level 10 gets a boss background rectangle of a fixed 1280 by 1320 (700 + 620) pixels
            // instead of the viewport size. Like the other scrolling rectangles it begins one
            // viewport width to the right, e.g. at x = 1280 on a 1280-wide viewport, so it starts
            // just past the right edge.
            if(level == 10)
            {
                //Rectangle that is used for scrolling boss background
                bossviewportRect = new Rectangle(ScreenManager.GraphicsDevice.Viewport.Width,
                                         0,
                                         1280,
                                         700 + 620);
            }
            else
            {
                //Rectangle that is used for scrolling boss background
                bossviewportRect = new Rectangle(ScreenManager.GraphicsDevice.Viewport.Width,
                                         0,
                                         ScreenManager.GraphicsDevice.Viewport.Width,
                                         ScreenManager.GraphicsDevice.Viewport.Height);
            }            

            //Rectangle that is used for scrolling transition levels
            transitionRect = new Rectangle(ScreenManager.GraphicsDevice.Viewport.Width,
                                        -290,
                                        ScreenManager.GraphicsDevice.Viewport.Width,
                                        ScreenManager.GraphicsDevice.Viewport.Height + 290);

            //Rectangle that is the size of the screen
            gamePlayArea = new Rectangle(0,
                                          0,
                                          ScreenManager.GraphicsDevice.Viewport.Width,
                                          ScreenManager.GraphicsDevice.Viewport.Height);
            // Heights are measured down from the top of the play area: on a 720-pixel-high
            // viewport defaultGroundLevel is 620 and seaGroundLevel is 685, so the sea floor sits
            // lower on screen than the land ground.
            defaultGroundLevel = gamePlayArea.Height - 100;
            seaGroundLevel = gamePlayArea.Height - 35;
            // Every load starts from the land values, with seaLevel equal to groundLevel; only the
            // branches that use water move groundLevel down to the sea floor and lift seaLevel to
            // Height - 330, so a land level does not inherit a previous water setup.
            groundLevel = defaultGroundLevel;
            seaLevel = groundLevel;

            // Twenty-five reusable bullet-hole sprites. Because ContentManager returns the cached
            // texture for each Load of "bullethole", the loop makes 25 display objects that all
            // share one texture.
            bulletHoles = new BulletHoleDisplay[25];
            for (int i = 0; i < 25; i++)
            {
                bulletHoles[i] = new BulletHoleDisplay(content.Load<Texture2D>("bullethole"));
            }            

            titleFont = content.Load<SpriteFont>("Fonts\\titlefont");
            gameFont = content.Load<SpriteFont>("Fonts\\gamefont");
            gamerTagFont = content.Load<SpriteFont>("Fonts\\gamerTagFont");
            pointDisplayFont = content.Load<SpriteFont>("Fonts\\pointDisplayFont");
            pointDisplayFontSmall = content.Load<SpriteFont>("Fonts\\pointDisplayFontSmall");

            // Level 0 is survival, whose track is chosen by ScreenManager.survivalMode; every
            // other level indexes bgMusicCues directly by level number, so that array needs an
            // entry at each level index used, up to 10.
            if (level == 0)
            {
                //default survival background music                
                AudioManager.PlayMusic(bgMusicSurvivalCues[ScreenManager.survivalMode]);
            }
            else
            {
                AudioManager.PlayMusic(bgMusicCues[level]);
            }

            //**********For Multi Players
            if (level == 0 || level == 1)//if in survival mode or in normal levels
            {
                // Only level 0 and level 1 create a fresh one-player array bound to the active
                // controller. Any other level keeps the Players array, and every vehicle and
                // weapon hanging off it, from the previous load, which is how progress carries
                // from level to level.
                Players = new Player[1];
                Players[0] = new Player(ScreenManager.activeControllerIndex);
            }

            // Per-level counters are cleared for every player, new or carried over: kills, the
            // untouchable and got80Percent flags, and the three power-up timers start again from
            // their initial values.
            foreach (Player player in Players)
            {
                player.totalEnemiesKilled = 0;
                player.untouchable = true;
                player.got80Percent = false;
                // totalUndestroyedEnemies belongs to the screen rather than the player, so it is
                // reset once per pass of this loop; with a single player that is one reset.
                totalUndestroyedEnemies = 0;

                // TimeSpan.Zero clears the air strike and nuke timers so no elapsed time from the
                // previous level remains in them.
                player.airStrikeTimeSpan = TimeSpan.Zero;
                player.airStrikeDoneSpan = TimeSpan.Zero;
                player.nukeSpan = TimeSpan.Zero;
            }                             

            // Second pass over players: builds or refreshes the vehicles, then lets the survival
            // game types pick the starting one.
            foreach (Player player in Players)
            {
                // Level 0 or 1 means a new run, so the four vehicles are constructed here. Any
                // other level requires player.Vehicles to exist already from an earlier load and
                // only swaps textures and positions.
                if (level == 1 || level == 0) // Initialize the vehicles and weapons if they are in survival mode(level == 0) or level 1 only
                {
                    //Initialize all vehicles
                    player.Vehicles = new Vehicle[4];
                    // One activation flag per vehicle slot; all four start false and only the
                    // starting vehicle is switched on below.
                    player.activateVehicles = new bool[4];
                    player.activateVehicles[0] = false;
                    player.activateVehicles[1] = false;
                    player.activateVehicles[2] = false;
                    player.activateVehicles[3] = false;

                    // Slot order is fixed: 0 Tank, 1 Helicopter, 2 Sub, 3 Hovercraft. Every
                    // index-based access in this method relies on it, such as currentVehicle
                    // values in the survival branches and activateVehicles[2] being cleared on
                    // levels 9 and 10 to remove the sub.
                    for (int i = 0; i < 4; i++)
                    {
                        if (i == 0)
                        {
                            // The tank is the default current vehicle: currentVehicle and
                            // previousVehicle both point at slot 0 and its activation flag is set.
                            // groundLevel still holds defaultGroundLevel at this point, so on a
                            // 720-pixel viewport the start is (500, 520).
                            player.Vehicles[i] = new Tank(content.Load<Texture2D>(VehicleBodyTextures[i]),
                                                           content.Load<Texture2D>(VehiclePrimaryWeaponTextures[i]),
                                                           content.Load<Texture2D>(VehicleSecondaryWeaponTextures[i]),
                                                           new Vector2(500.0f, groundLevel - 100));
                            // Only the tank is marked current during construction; the survival
                            // branches below can move the current slot elsewhere.
                            player.Vehicles[i].isCurrentVehicle = true;
                            player.Vehicles[i].alive = true;
                            player.currentVehicle = 0;
                            player.previousVehicle = 0;
                            player.activateVehicles[player.currentVehicle] = true;
                        }
                        else if (i == 1)
                        {
                            // The helicopter starts alive but neither current nor active, at the
                            // same point as the tank, 100 pixels above groundLevel.
                            player.Vehicles[i] = new Helicopter(content.Load<Texture2D>(VehicleBodyTextures[i]),
                                                           content.Load<Texture2D>(VehiclePrimaryWeaponTextures[i]),
                                                           content.Load<Texture2D>(VehicleSecondaryWeaponTextures[i]),
                                                           new Vector2(500.0f, groundLevel - 100));
                            player.Vehicles[i].alive = true;
                        }
                        else if (i == 2)
                        {
                            // The sub is the one vehicle placed at groundLevel itself rather than
                            // 100 pixels above it, e.g. y = 620 instead of 520.
                            player.Vehicles[i] = new Sub(content.Load<Texture2D>(VehicleBodyTextures[i]),
                                                           content.Load<Texture2D>(VehiclePrimaryWeaponTextures[i]),
                                                           content.Load<Texture2D>(VehicleSecondaryWeaponTextures[i]),
                                                           new Vector2(500.0f, groundLevel));
                            player.Vehicles[i].alive = true;
                        }
                        else if (i == 3)
                        {
                            player.Vehicles[i] = new Hovercraft(content.Load<Texture2D>(VehicleBodyTextures[i]),
                                                           content.Load<Texture2D>(VehiclePrimaryWeaponTextures[i]),
                                                           content.Load<Texture2D>(VehicleSecondaryWeaponTextures[i]),
                                                           new Vector2(500.0f, groundLevel - 100));
                            player.Vehicles[i].alive = true;
                        }

                        // textureData receives a copy of every pixel in the body sprite. The array
                        // is sized width times height, exactly what GetData<Color> needs to fill
                        // from the whole texture, e.g. a 100 by 50 sprite gives 5000 entries.
                        player.Vehicles[i].textureData = new Color[player.Vehicles[i].sprite.Width * player.Vehicles[i].sprite.Height];
                        player.Vehicles[i].sprite.GetData<Color>(player.Vehicles[i].textureData);

                        // Double and triple shot textures are assigned only when vehicles are
                        // built; later levels keep the ones set here.
                        player.Vehicles[i].secondaryDouble = content.Load<Texture2D>("Projectiles\\doubleshot_black10x6");
                        player.Vehicles[i].secondaryTriple = content.Load<Texture2D>("Projectiles\\tripleshot_black10x13");
                    }
                }
                else //  if it is a later level
                {                    
                    //all vehicles and weapons were created in an earlier level, so only update the textures and settings for this level
                    for (int i = 0; i < 4; i++)
                    {
                        
                        // Later levels reuse each Vehicle object, so health and every other field
                        // not touched here carry over; only the body and the two weapon sprites
                        // are reloaded from this level's texture names.
                        player.Vehicles[i].sprite = content.Load<Texture2D>(VehicleBodyTextures[i]);                        
                        player.Vehicles[i].primaryWeapon.sprite = content.Load<Texture2D>(VehiclePrimaryWeaponTextures[i]);
                        player.Vehicles[i].secondaryWeapon.sprite = content.Load<Texture2D>(VehicleSecondaryWeaponTextures[i]);
                        // Every vehicle, the sub included, is put back at x = 500 and 100 pixels
                        // above groundLevel. groundLevel is only changed to the sea value further
                        // down in this method, so this uses the land height, e.g. 620 - 100 = 520.
                        player.Vehicles[i].position = new Vector2(500.0f, groundLevel - 100);

                        // The body sprite was just replaced, so textureData is rebuilt to match
                        // the new texture's size and pixels.
                        player.Vehicles[i].textureData = new Color[player.Vehicles[i].sprite.Width * player.Vehicles[i].sprite.Height];
                        player.Vehicles[i].sprite.GetData<Color>(player.Vehicles[i].textureData);                        
                    }
                }
                
                // The survival game type chooses the starting vehicle. survivalTank repeats the
                // tank defaults; campaign game types match none of these tests and keep the tank
                // default or the carried-over vehicle.
                if (gameType.Equals("survivalTank"))
                {
                    player.Vehicles[0].isCurrentVehicle = true;
                    player.Vehicles[0].alive = true;
                    player.currentVehicle = 0;
                    player.previousVehicle = 0;
                    player.activateVehicles[0] = true;
                }
                else if (gameType.Equals("survivalHelicopter"))
                {
                    // Switching to the helicopter clears both the active and current flags on slot
                    // 0 and sets them on slot 1; currentVehicle and previousVehicle are set to the
                    // same slot so they agree from the start.
                    player.activateVehicles[0] = false;
                    player.Vehicles[1].isCurrentVehicle = true;
                    player.Vehicles[0].isCurrentVehicle = false;
                    player.Vehicles[1].alive = true;
                    player.currentVehicle = 1;
                    player.previousVehicle = 1;
                    player.activateVehicles[1] = true;
                }
                else if (gameType.Equals("survivalSub"))
                {
                    // Same switch as the helicopter case, moving the current and active vehicle to
                    // slot 2, the sub.
                    player.activateVehicles[0] = false;
                    player.Vehicles[2].isCurrentVehicle = true;
                    player.Vehicles[0].isCurrentVehicle = false;
                    player.Vehicles[2].alive = true;
                    player.currentVehicle = 2;
                    player.previousVehicle = 2;
                    player.activateVehicles[2] = true;
                }
                else if (gameType.Equals("survivalHovercraft"))
                {
                    // Same switch again, moving the current and active vehicle to slot 3, the
                    // hovercraft.
                    player.activateVehicles[0] = false;
                    player.Vehicles[3].isCurrentVehicle = true;
                    player.Vehicles[0].isCurrentVehicle = false;
                    player.Vehicles[3].alive = true;
                    player.currentVehicle = 3;
                    player.previousVehicle = 3;
                    player.activateVehicles[3] = true;
                }
            }

            // Third pass: weapon setup for every vehicle of every player. It runs on every level,
            // so projectile objects are recreated on each load even when the vehicles themselves
            // are carried over.
            foreach (Player player in Players)
            {
                foreach (Vehicle vehicle in player.Vehicles)
                {
                    // Inside the vehicle loop, this block repeats once per vehicle on levels 0 and
                    // 1; each pass rebuilds both arrays from all four Vehicles slots, so the
                    // result after the last pass is the same as after the first.
                    if (level == 1 || level == 0) // Initialize the vehicles and weapons if they are in survival mode(level == 0) or level 1 only
                    {
                        player.PrimaryWeapons = new Weapon[4];
                        player.SecondaryWeapons = new Weapon[4];

                        for (int i = 0; i < 4; i++)
                        {
                            // PrimaryWeapons[i] and SecondaryWeapons[i] hold references to the
                            // vehicle's own weapon objects, not copies, so a change made through
                            // either the vehicle or these arrays is seen through both.
                            player.PrimaryWeapons[i] = player.Vehicles[i].primaryWeapon;
                            player.SecondaryWeapons[i] = player.Vehicles[i].secondaryWeapon;
                        }
                    }

                    //Initialize the primary weapons for each player
                    for (int i = 0; i < vehicle.primaryWeapon.MaxProjectiles; i++)
                    {
                        // One projectile object per MaxProjectiles slot, textured from the asset
                        // name in projectileSprite; the weapon's projectiles array must already
                        // have at least MaxProjectiles entries, because it is not allocated here.
                        vehicle.primaryWeapon.projectiles[i] = new Projectile(content.Load<Texture2D>(vehicle.primaryWeapon.projectileSprite));
                        // Idle projectiles start at the bottom-right corner of the play area, e.g.
                        // (1280, 720).
                        vehicle.primaryWeapon.projectiles[i].startingPosition = new Vector2(gamePlayArea.Width, gamePlayArea.Height);
                        // Only primary projectiles get a turn speed, 0.045; secondary projectiles
                        // keep whatever the Projectile type starts with.
                        vehicle.primaryWeapon.projectiles[i].projectileTurnSpeed = 0.045f;
                    }
                    for (int i = 0; i < vehicle.secondaryWeapon.MaxProjectiles; i++)
                    {
                        vehicle.secondaryWeapon.projectiles[i] = new Projectile(content.Load<Texture2D>(vehicle.secondaryWeapon.projectileSprite));
                        vehicle.secondaryWeapon.projectiles[i].startingPosition = new Vector2(gamePlayArea.Width, gamePlayArea.Height);
                    }
                    // The vehicle's name string decides the cast. The hovercraft's flak gun is
                    // filled by the length of its projectiles array rather than by MaxProjectiles,
                    // and every flak projectile is parked at (-200, -200), up and left of the
                    // visible area, with position copied from startingPosition.
                    if (vehicle.name.Equals("Hovercraft"))
                    {
                        for (int i = 0; i < ((Hovercraft)vehicle).flakGun.projectiles.Length; i++)
                        {
                            ((Hovercraft)vehicle).flakGun.projectiles[i] = new Projectile(content.Load<Texture2D>(((Hovercraft)vehicle).flakGun.projectileSprite));
                            ((Hovercraft)vehicle).flakGun.projectiles[i].startingPosition = new Vector2(-200, -200);
                            ((Hovercraft)vehicle).flakGun.projectiles[i].position = ((Hovercraft)vehicle).flakGun.projectiles[i].startingPosition;
                        }
                    }
                    // The sub gets a height cap of 27% of the play height, truncated to an int:
                    // 0.27 × 720 = 194.4, stored as 194. Its sea-to-air gun is filled and parked
                    // at (-200, -200) the same way as the flak gun.
                    if (vehicle.name.Equals("Sub"))
                    {
                        ((Sub)vehicle).maxProjectileHeight = (int)(gamePlayArea.Height * 0.27);
                        
                        for (int i = 0; i < ((Sub)vehicle).seaToAirGun.projectiles.Length; i++)
                        {
                            ((Sub)vehicle).seaToAirGun.projectiles[i] = new Projectile(content.Load<Texture2D>(((Sub)vehicle).seaToAirGun.projectileSprite));
                            ((Sub)vehicle).seaToAirGun.projectiles[i].startingPosition = new Vector2(-200, -200);
                            ((Sub)vehicle).seaToAirGun.projectiles[i].position = ((Sub)vehicle).seaToAirGun.projectiles[i].startingPosition;
                        }
                    }
                }
                
                //Now we will initialize the nukes and the airStrikes for both players
                player.nukeWeapon = new Weapon();
                // A single-shot nuke weapon built fresh on every load: strength 200, speed 10, one
                // projectile and a fire rate of 1.
                player.nukeWeapon.description = "nukeWeapon";
                player.nukeWeapon.strength = 200;
                player.nukeWeapon.speed = 10;
                player.nukeWeapon.MaxProjectiles = 1;
                player.nukeWeapon.projectileFireRate = 1;
                player.nukeWeapon.projectiles = new Projectile[player.nukeWeapon.MaxProjectiles];
                player.nukeWeapon.projectiles[0] = new Projectile(content.Load<Texture2D>("Nuke\\nuke"));
                // Velocity is straight down: (0, 1) times speed 10 gives (0, 10).
                player.nukeWeapon.projectiles[0].velocity = new Vector2(0, 1) * player.nukeWeapon.speed;
                // The nuke starts 300 pixels above the top edge; its x is half the play width
                // minus the full sprite width, e.g. 640 - 200 = 440 for a 1280-wide area and a
                // 200-pixel sprite. position is set to the same point.
                player.nukeWeapon.projectiles[0].startingPosition = new Vector2((gamePlayArea.Width / 2) - player.nukeWeapon.projectiles[0].sprite.Width, -300);
                player.nukeWeapon.projectiles[0].position = player.nukeWeapon.projectiles[0].startingPosition;
                
                // nukeBackground is a separate object from the nuke projectile and starts not
                // alive.
                player.nukeBackground = new GameObject(content.Load<Texture2D>("Nuke\\nuke_background2"));
                player.nukeBackground.alive = false;

                // Two air strike weapons of 30 projectiles each, identical except for speed (12
                // against 10) and projectileFireRate (50 against 40).
                player.airStrikeWeapon1 = new Weapon();
                player.airStrikeWeapon1.description = "airStrike";
                player.airStrikeWeapon1.strength = 5;
                player.airStrikeWeapon1.speed = 12;
                player.airStrikeWeapon1.MaxProjectiles = 30;
                player.airStrikeWeapon1.projectileFireRate = 50;
                player.airStrikeWeapon1.projectiles = new Projectile[player.airStrikeWeapon1.MaxProjectiles];
                for (int i = 0; i < player.airStrikeWeapon1.projectiles.Length; i++)
                {
                    player.airStrikeWeapon1.projectiles[i] = new Projectile(content.Load<Texture2D>("AirStrike\\airStrike3"));
                    // Each drop starts at the top edge (y = 0) at a random x between 10% and 90%
                    // of the width: on a 1280-wide area it is Lerp(128, 1152, r), so r = 0.5 gives
                    // 640. The positions are picked once here, on each load.
                    player.airStrikeWeapon1.projectiles[i].startingPosition = new Vector2(MathHelper.Lerp(gamePlayArea.Width * 0.1f, gamePlayArea.Width * 0.9f, (float)random.NextDouble()), 0);
                    player.airStrikeWeapon1.projectiles[i].position = player.airStrikeWeapon1.projectiles[i].startingPosition;
                    // Velocity scales (0, 1) by weaponProjectileSpeed, a different field from the
                    // speed assigned above; this method sets speed but not weaponProjectileSpeed,
                    // so the value comes from the Weapon object as created.
                    player.airStrikeWeapon1.projectiles[i].velocity = new Vector2(0, 1) * player.airStrikeWeapon1.weaponProjectileSpeed;
                }
                player.airStrikeWeapon2 = new Weapon();
                player.airStrikeWeapon2.description = "airStrike";
                player.airStrikeWeapon2.strength = 5;
                player.airStrikeWeapon2.speed = 10;
                player.airStrikeWeapon2.MaxProjectiles = 30;
                player.airStrikeWeapon2.projectileFireRate = 40;
                player.airStrikeWeapon2.projectiles = new Projectile[player.airStrikeWeapon2.MaxProjectiles];
                for (int i = 0; i < player.airStrikeWeapon2.projectiles.Length; i++)
                {
                    player.airStrikeWeapon2.projectiles[i] = new Projectile(content.Load<Texture2D>("AirStrike\\airStrike3"));
                    // Same random x range as the first air strike, drawn separately, so the two
                    // weapons drop at different places.
                    player.airStrikeWeapon2.projectiles[i].startingPosition = new Vector2(MathHelper.Lerp(gamePlayArea.Width * 0.1f, gamePlayArea.Width * 0.9f, (float)random.NextDouble()), 0);
                    player.airStrikeWeapon2.projectiles[i].position = player.airStrikeWeapon2.projectiles[i].startingPosition;
                    player.airStrikeWeapon2.projectiles[i].velocity = new Vector2(0, 1) * player.airStrikeWeapon2.weaponProjectileSpeed;
                }
                
                // AirStrikeWeapons holds the same two objects as airStrikeWeapon1 and
                // airStrikeWeapon2, so either weapon can be reached by index 0 or 1 as well as by
                // its own field.
                player.AirStrikeWeapons = new Weapon[2];
                player.AirStrikeWeapons[0] = player.airStrikeWeapon1;
                player.AirStrikeWeapons[1] = player.airStrikeWeapon2;

                //bubble power stuff
                //Initialize the bubble power for the player
                player.bubble = new GameObject(content.Load<Texture2D>("bubble"));
                // The bubble is placed at the player's position and its rect is sized to the
                // sprite; center is half the sprite size using integer division, e.g. a 129 by 129
                // sprite gives (64, 64).
                player.bubble.position = player.position;
                player.bubble.rect = new Rectangle((int)player.bubble.position.X - (int)player.bubble.center.X, (int)player.bubble.position.Y - (int)player.bubble.center.Y,
                     player.bubble.sprite.Width, player.bubble.sprite.Height);
                player.bubble.center = new Vector2(player.bubble.sprite.Width / 2, player.bubble.sprite.Height / 2);
                // Pixel copy of the bubble sprite, sized width times height like the vehicles'
                // textureData.
                player.bubble.textureData = new Color[player.bubble.sprite.Width * player.bubble.sprite.Height];
                player.bubble.sprite.GetData<Color>(player.bubble.textureData);                

                // Any slot that is active and still has health above zero is marked alive;
                // inactive slots, and slots at zero or negative health, keep whatever alive value
                // they had.
                for (int j = 0; j < 4; j++)
                {
                    if (player.activateVehicles[j] && player.Vehicles[j].health > 0)
                    {
                        player.Vehicles[j].alive = true;
                    }
                }
            }

            //Enemies************************************************
            //boss                                    
            bossTime = 99999999;

            //Now Create arrays of enemies depending on the level and mode
            if (level == 1)
            {
                // Row count per Mode slot: index 0 for survival, then levels 1 to 10. It is built
                // only on level 1, together with Mode, and later levels read Mode without
                // rebuilding it.
                lvlNumArrays = new int[11]
                { 
                    survivalModeNumofArrays, lvl1NumofArrays, lvl2NumofArrays, lvl3NumofArrays, lvl4NumofArrays, lvl5NumofArrays, lvl6NumofArrays, lvl7NumofArrays, lvl8NumofArrays, lvl9NumofArrays, lvl10NumofArrays
                };

                // Mode[difficulty][level][row] is one five-number row: three difficulties, eleven
                // level slots, and lvlNumArrays[j] rows in slot j. Mode itself must already have
                // three elements, since only its entries are assigned here. Slot 0 is allocated
                // but no rows are written for it; survival does not read Mode.
                for (int i = 0; i < 3; i++)
                {                    
                    Mode[i] = new int[11][][];

                    for (int j = 0; j < 11; j++)
                    {
                        Mode[i][j] = new int[lvlNumArrays[j]][];
                    }
                }                

                // Rows are in the order the level-1 branch reads them: row 0 planes, 1 jeeps, 2
                // copters. In each row entry 0 is passed as LoadEnemy's first numeric argument and
                // entries 1 to 4 as its last four, in order; e.g. {5, 1, 6, 3, 5} passes 5, then
                // 1, 6, 3, 5.
                Mode[0][1][0] = new int[5] { 5, 1, 6, 3, 5 };
                Mode[0][1][1] = new int[5] { 2, 7, 9, 6, 5 };
                Mode[0][1][2] = new int[5] { 4, 5, 10, 4, 5 };

                // Level 2 rows: planes, jeeps, tanks, copters.
                Mode[0][2][0] = new int[5] { 5, 2, 5, 5, 5 };
                Mode[0][2][1] = new int[5] { 3, 7, 10, 6, 5 };
                Mode[0][2][2] = new int[5] { 2, 8, 10, 10, 5 };
                Mode[0][2][3] = new int[5] { 4, 5, 10, 5, 5 };

                // Level 3 rows: planes, jeeps, tanks, copters, copter gunners.
                Mode[0][3][0] = new int[5] { 7, 2, 4, 5, 6 };
                Mode[0][3][1] = new int[5] { 3, 7, 9, 6, 6 };
                Mode[0][3][2] = new int[5] { 2, 8, 10, 10, 10 };
                Mode[0][3][3] = new int[5] { 4, 5, 10, 5, 8 };
                Mode[0][3][4] = new int[5] { 5, 4, 5, 10, 5 };

                // Level 4 rows: planes, jeeps, tanks, copters, copter gunners, bombers.
                Mode[0][4][0] = new int[5] { 7, 2, 6, 5, 6 };
                Mode[0][4][1] = new int[5] { 3, 7, 10, 6, 6 };
                Mode[0][4][2] = new int[5] { 2, 8, 10, 10, 10 };
                Mode[0][4][3] = new int[5] { 4, 5, 11, 6, 10 };
                Mode[0][4][4] = new int[5] { 5, 4, 5, 10, 5 };
                Mode[0][4][5] = new int[5] { 4, 8, 10, 5, 8 };

                // Level 5 rows: boats, copter killers, subs, tugs, bombers, mines.
                Mode[0][5][0] = new int[5] { 4, 6, 9, 5, 8 };
                Mode[0][5][1] = new int[5] { 2, 30, 30, 5, 18 };
                Mode[0][5][2] = new int[5] { 4, 6, 9, 6, 8 };
                Mode[0][5][3] = new int[5] { 6, 35, 40, 6, 15 };
                Mode[0][5][4] = new int[5] { 4, 8, 10, 5, 10 };
                Mode[0][5][5] = new int[5] { 1, 6, 8, 5, 10 };

                // Level 6 rows: boats, copter killers, subs, tugs, bombers, mines, planes, jeeps,
                // tanks, copters, copter gunners, eleven in all.
                Mode[0][6][0] = new int[5] { 4, 6, 8, 5, 8 };
                Mode[0][6][1] = new int[5] { 2, 30, 30, 5, 18 };
                Mode[0][6][2] = new int[5] { 4, 6, 8, 6, 10 };
                Mode[0][6][3] = new int[5] { 7, 35, 45, 6, 15 };
                Mode[0][6][4] = new int[5] { 4, 8, 10, 5, 10 };
                Mode[0][6][5] = new int[5] { 1, 6, 8, 5, 10 };
                Mode[0][6][6] = new int[5] { 6, 6, 10, 5, 7 };
                Mode[0][6][7] = new int[5] { 3, 7, 11, 6, 7 };
                Mode[0][6][8] = new int[5] { 2, 8, 12, 12, 10 };
                Mode[0][6][9] = new int[5] { 4, 5, 10, 6, 10 };
                Mode[0][6][10] = new int[5] { 4, 4, 7, 10, 8 };

                // Level 7 rows: boats, copters, copter gunners, subs, tugs, bombers, mines,
                // battleships.
                Mode[0][7][0] = new int[5] { 4, 6, 8, 5, 10 };
                Mode[0][7][1] = new int[5] { 3, 5, 10, 6, 10 };
                Mode[0][7][2] = new int[5] { 4, 7, 10, 15, 8 };
                Mode[0][7][3] = new int[5] { 2, 6, 8, 5, 15 };
                Mode[0][7][4] = new int[5] { 10, 25, 40, 6, 15 };
                Mode[0][7][5] = new int[5] { 3, 8, 10, 5, 15 };
                Mode[0][7][6] = new int[5] { 1, 1, 2, 5, 15 };
                Mode[0][7][7] = new int[5] { 2, 10, 12, 5, 15 };

                // Level 8 rows: boats, battleships, subs, tugs, men, bombers, mines, planes,
                // jeeps, tanks, copters, copter gunners, twelve in all.
                Mode[0][8][0] = new int[5] { 4, 6, 8, 5, 10 };
                Mode[0][8][1] = new int[5] { 2, 10, 12, 5, 12 };
                Mode[0][8][2] = new int[5] { 4, 6, 8, 6, 10 };
                Mode[0][8][3] = new int[5] { 6, 15, 25, 6, 15 };
                Mode[0][8][4] = new int[5] { 1, 0, 0, 10, 6 };
                Mode[0][8][5] = new int[5] { 4, 8, 10, 5, 15 };
                Mode[0][8][6] = new int[5] { 1, 6, 8, 5, 15 };
                Mode[0][8][7] = new int[5] { 6, 6, 10, 5, 7 };
                Mode[0][8][8] = new int[5] { 3, 7, 11, 6, 7 };
                Mode[0][8][9] = new int[5] { 2, 8, 12, 12, 12 };
                Mode[0][8][10] = new int[5] { 4, 5, 10, 6, 12 };
                Mode[0][8][11] = new int[5] { 4, 4, 7, 10, 8 };

                // Level 9 rows: bombers, planes, jeeps, tanks, copters, copter gunners,
                // paratroopers.
                Mode[0][9][0] = new int[5] { 3, 8, 10, 5, 15 };
                Mode[0][9][1] = new int[5] { 6, 6, 10, 5, 10 };
                Mode[0][9][2] = new int[5] { 5, 7, 9, 6, 10 };
                Mode[0][9][3] = new int[5] { 2, 8, 10, 15, 15 };
                Mode[0][9][4] = new int[5] { 4, 5, 10, 6, 15 };
                Mode[0][9][5] = new int[5] { 4, 4, 7, 10, 6 };
                Mode[0][9][6] = new int[5] { 1, 1, 5, 8, 4 };

                // Level 10 rows: bombers, planes, jeeps, tanks, copters, copter gunners,
                // paratroopers, subs, copter killers, mines.
                Mode[0][10][0] = new int[5] { 3, 6, 8, 5, 15 };
                Mode[0][10][1] = new int[5] { 6, 5, 8, 5, 10 };
                Mode[0][10][2] = new int[5] { 5, 7, 9, 6, 10 };
                Mode[0][10][3] = new int[5] { 2, 8, 10, 15, 15 };
                Mode[0][10][4] = new int[5] { 4, 5, 10, 6, 15 };
                Mode[0][10][5] = new int[5] { 5, 4, 7, 10, 6 };
                Mode[0][10][6] = new int[5] { 1, 1, 5, 8, 4 };
                Mode[0][10][7] = new int[5] { 3, 6, 8, 6, 15 };
                Mode[0][10][8] = new int[5] { 2, 30, 30, 5, 18 };
                Mode[0][10][9] = new int[5] { 1, 1, 1, 5, 25 };

                // Difficulty 1, selected when ScreenManager.mode is 1; each level has the same row
                // count and row order as difficulty 0, so the same row index names the same enemy
                // kind.
                Mode[1][1][0] = new int[5] { 7, 1, 6, 3, 5 };
                Mode[1][1][1] = new int[5] { 2, 7, 9, 6, 5 };
                Mode[1][1][2] = new int[5] { 3, 5, 10, 4, 5 };

                Mode[1][2][0] = new int[5] { 5, 2, 4, 5, 5 };
                Mode[1][2][1] = new int[5] { 3, 7, 9, 6, 5 };
                Mode[1][2][2] = new int[5] { 2, 8, 10, 15, 5 };
                Mode[1][2][3] = new int[5] { 3, 5, 10, 5, 5 };

                Mode[1][3][0] = new int[5] { 6, 2, 4, 5, 7 };
                Mode[1][3][1] = new int[5] { 3, 7, 9, 6, 7 };
                Mode[1][3][2] = new int[5] { 2, 8, 10, 15, 10 };
                Mode[1][3][3] = new int[5] { 3, 5, 10, 6, 8 };
                Mode[1][3][4] = new int[5] { 4, 4, 5, 15, 7 };

                Mode[1][4][0] = new int[5] { 6, 2, 4, 5, 7 };
                Mode[1][4][1] = new int[5] { 3, 7, 9, 6, 7 };
                Mode[1][4][2] = new int[5] { 2, 8, 10, 15, 10 };
                Mode[1][4][3] = new int[5] { 3, 5, 10, 6, 10 };
                Mode[1][4][4] = new int[5] { 4, 4, 5, 15, 8 };
                Mode[1][4][5] = new int[5] { 3, 8, 10, 5, 10 };

                Mode[1][5][0] = new int[5] { 4, 6, 8, 5, 10 };
                Mode[1][5][1] = new int[5] { 2, 30, 30, 6, 15 };
                Mode[1][5][2] = new int[5] { 4, 6, 8, 6, 10 };
                Mode[1][5][3] = new int[5] { 7, 35, 40, 6, 15 };
                Mode[1][5][4] = new int[5] { 3, 8, 10, 5, 10 };
                Mode[1][5][5] = new int[5] { 1, 6, 8, 5, 15 };

                Mode[1][6][0] = new int[5] { 4, 6, 8, 5, 10 };
                Mode[1][6][1] = new int[5] { 3, 30, 30, 6, 25 };
                Mode[1][6][2] = new int[5] { 4, 6, 8, 6, 15 };
                Mode[1][6][3] = new int[5] { 7, 35, 45, 6, 15 };
                Mode[1][6][4] = new int[5] { 3, 8, 10, 5, 10 };
                Mode[1][6][5] = new int[5] { 1, 6, 8, 5, 15 };
                Mode[1][6][6] = new int[5] { 6, 6, 10, 5, 7 };
                Mode[1][6][7] = new int[5] { 3, 7, 9, 6, 7 };
                Mode[1][6][8] = new int[5] { 2, 8, 10, 15, 10 };
                Mode[1][6][9] = new int[5] { 3, 5, 10, 6, 10 };
                Mode[1][6][10] = new int[5] { 4, 4, 5, 15, 8 };

                Mode[1][7][0] = new int[5] { 4, 6, 8, 5, 10 };
                Mode[1][7][1] = new int[5] { 3, 5, 10, 6, 10 };
                Mode[1][7][2] = new int[5] { 4, 7, 10, 15, 8 };
                Mode[1][7][3] = new int[5] { 2, 6, 8, 5, 15 };
                Mode[1][7][4] = new int[5] { 10, 25, 40, 6, 15 };
                Mode[1][7][5] = new int[5] { 3, 8, 10, 5, 15 };
                Mode[1][7][6] = new int[5] { 1, 1, 2, 5, 15 };
                Mode[1][7][7] = new int[5] { 2, 10, 12, 5, 15 };

                Mode[1][8][0] = new int[5] { 4, 6, 8, 5, 10 };
                Mode[1][8][1] = new int[5] { 2, 10, 12, 5, 15 };
                Mode[1][8][2] = new int[5] { 4, 6, 8, 6, 15 };
                Mode[1][8][3] = new int[5] { 7, 15, 25, 6, 15 };
                Mode[1][8][4] = new int[5] { 1, 0, 0, 15, 6 };
                Mode[1][8][5] = new int[5] { 3, 8, 10, 5, 15 };
                Mode[1][8][6] = new int[5] { 1, 6, 8, 5, 15 };
                Mode[1][8][7] = new int[5] { 6, 6, 10, 5, 7 };
                Mode[1][8][8] = new int[5] { 3, 7, 9, 6, 7 };
                Mode[1][8][9] = new int[5] { 2, 8, 10, 15, 15 };
                Mode[1][8][10] = new int[5] { 3, 5, 10, 6, 15 };
                Mode[1][8][11] = new int[5] { 4, 4, 5, 15, 8 };

                Mode[1][9][0] = new int[5] { 3, 8, 10, 5, 15 };
                Mode[1][9][1] = new int[5] { 6, 6, 10, 5, 10 };
                Mode[1][9][2] = new int[5] { 5, 7, 9, 6, 10 };
                Mode[1][9][3] = new int[5] { 2, 8, 10, 15, 15 };
                Mode[1][9][4] = new int[5] { 3, 5, 10, 6, 15 };
                Mode[1][9][5] = new int[5] { 4, 4, 5, 15, 8 };
                Mode[1][9][6] = new int[5] { 1, 1, 2, 10, 6 };

                Mode[1][10][0] = new int[5] { 3, 6, 8, 5, 15 };
                Mode[1][10][1] = new int[5] { 6, 5, 8, 5, 10 };
                Mode[1][10][2] = new int[5] { 5, 7, 9, 6, 10 };
                Mode[1][10][3] = new int[5] { 2, 8, 10, 15, 15 };
                Mode[1][10][4] = new int[5] { 3, 5, 10, 6, 15 };
                Mode[1][10][5] = new int[5] { 4, 4, 5, 15, 8 };
                Mode[1][10][6] = new int[5] { 1, 1, 2, 10, 6 };
                Mode[1][10][7] = new int[5] { 3, 6, 8, 6, 15 };
                Mode[1][10][8] = new int[5] { 3, 30, 30, 6, 25 };
                Mode[1][10][9] = new int[5] { 1, 1, 1, 5, 25 };

                // Difficulty 2, selected when ScreenManager.mode is 2, with the same per-level row
                // layout again; adding a row to a level means adding it under all three
                // difficulties.
                Mode[2][1][0] = new int[5] { 7, 1, 4, 3, 7 };
                Mode[2][1][1] = new int[5] { 2, 7, 9, 6, 7 };
                Mode[2][1][2] = new int[5] { 3, 5, 7, 4, 7 };

                Mode[2][2][0] = new int[5] { 6, 1, 4, 5, 7 };
                Mode[2][2][1] = new int[5] { 3, 7, 9, 6, 7 };
                Mode[2][2][2] = new int[5] { 2, 8, 10, 15, 8 };
                Mode[2][2][3] = new int[5] { 2, 5, 7, 5, 7 };

                Mode[2][3][0] = new int[5] { 6, 1, 3, 5, 8 };
                Mode[2][3][1] = new int[5] { 3, 7, 8, 6, 8 };
                Mode[2][3][2] = new int[5] { 2, 8, 10, 15, 12 };
                Mode[2][3][3] = new int[5] { 3, 5, 8, 6, 9 };
                Mode[2][3][4] = new int[5] { 4, 4, 5, 15, 8 };

                Mode[2][4][0] = new int[5] { 6, 2, 4, 5, 8 };
                Mode[2][4][1] = new int[5] { 4, 7, 9, 6, 8 };
                Mode[2][4][2] = new int[5] { 2, 8, 10, 15, 12 };
                Mode[2][4][3] = new int[5] { 3, 5, 10, 6, 10 };
                Mode[2][4][4] = new int[5] { 4, 4, 5, 15, 8 };
                Mode[2][4][5] = new int[5] { 3, 6, 8, 5, 12 };

                Mode[2][5][0] = new int[5] { 3, 6, 8, 5, 10 };
                Mode[2][5][1] = new int[5] { 2, 30, 30, 7, 30 };
                Mode[2][5][2] = new int[5] { 4, 6, 8, 6, 15 };
                Mode[2][5][3] = new int[5] { 7, 35, 40, 6, 18 };
                Mode[2][5][4] = new int[5] { 3, 6, 8, 5, 20 };
                Mode[2][5][5] = new int[5] { 1, 4, 6, 5, 15 };

                Mode[2][6][0] = new int[5] { 4, 6, 8, 5, 10 };
                Mode[2][6][1] = new int[5] { 2, 25, 25, 6, 25 };
                Mode[2][6][2] = new int[5] { 4, 6, 8, 6, 15 };
                Mode[2][6][3] = new int[5] { 8, 35, 45, 6, 15 };
                Mode[2][6][4] = new int[5] { 3, 8, 10, 5, 15 };
                Mode[2][6][5] = new int[5] { 1, 6, 8, 5, 15 };
                Mode[2][6][6] = new int[5] { 6, 6, 8, 5, 9 };
                Mode[2][6][7] = new int[5] { 3, 7, 9, 6, 9 };
                Mode[2][6][8] = new int[5] { 2, 6, 8, 15, 15 };
                Mode[2][6][9] = new int[5] { 3, 5, 8, 6, 12 };
                Mode[2][6][10] = new int[5] { 4, 4, 5, 15, 8 };

                Mode[2][7][0] = new int[5] { 4, 6, 8, 5, 12 };
                Mode[2][7][1] = new int[5] { 3, 5, 8, 6, 15 };
                Mode[2][7][2] = new int[5] { 4, 6, 8, 15, 8 };
                Mode[2][7][3] = new int[5] { 2, 6, 9, 5, 12 };
                Mode[2][7][4] = new int[5] { 10, 25, 40, 6, 15 };
                Mode[2][7][5] = new int[5] { 3, 5, 7, 5, 15 };
                Mode[2][7][6] = new int[5] { 1, 1, 2, 5, 15 };
                Mode[2][7][7] = new int[5] { 2, 10, 12, 5, 18 };

                Mode[2][8][0] = new int[5] { 4, 6, 8, 5, 12 };
                Mode[2][8][1] = new int[5] { 2, 10, 12, 5, 18 };
                Mode[2][8][2] = new int[5] { 4, 6, 8, 6, 15 };
                Mode[2][8][3] = new int[5] { 9, 20, 25, 6, 15 };
                Mode[2][8][4] = new int[5] { 1, 0, 0, 15, 7 };
                Mode[2][8][5] = new int[5] { 3, 8, 10, 5, 18 };
                Mode[2][8][6] = new int[5] { 1, 6, 8, 5, 15 };
                Mode[2][8][7] = new int[5] { 6, 6, 10, 5, 9 };
                Mode[2][8][8] = new int[5] { 3, 7, 9, 6, 9 };
                Mode[2][8][9] = new int[5] { 2, 8, 9, 15, 15 };
                Mode[2][8][10] = new int[5] { 3, 5, 8, 6, 15 };
                Mode[2][8][11] = new int[5] { 4, 4, 5, 15, 8 };

                Mode[2][9][0] = new int[5] { 3, 8, 10, 5, 18 };
                Mode[2][9][1] = new int[5] { 6, 6, 10, 5, 12 };
                Mode[2][9][2] = new int[5] { 5, 5, 9, 6, 12 };
                Mode[2][9][3] = new int[5] { 2, 7, 8, 15, 15 };
                Mode[2][9][4] = new int[5] { 3, 5, 10, 6, 15 };
                Mode[2][9][5] = new int[5] { 4, 4, 5, 15, 8 };
                Mode[2][9][6] = new int[5] { 1, 1, 2, 11, 7 };

                Mode[2][10][0] = new int[5] { 3, 6, 8, 5, 18 };
                Mode[2][10][1] = new int[5] { 7, 4, 6, 5, 12 };
                Mode[2][10][2] = new int[5] { 5, 7, 9, 6, 12 };
                Mode[2][10][3] = new int[5] { 2, 8, 10, 15, 15 };
                Mode[2][10][4] = new int[5] { 3, 5, 15, 7, 15 };
                Mode[2][10][5] = new int[5] { 4, 4, 5, 15, 8 };
                Mode[2][10][6] = new int[5] { 1, 1, 2, 10, 7 };
                Mode[2][10][7] = new int[5] { 3, 6, 8, 6, 15 };
                Mode[2][10][8] = new int[5] { 2, 30, 30, 7, 30 };
                Mode[2][10][9] = new int[5] { 1, 1, 1, 5, 25 };
            }
            //Determine the mode number that it will be in
            dif = ScreenManager.mode;

            //First determine if they are in survival or level mode
            if (gameType.Equals("survivalTank") || gameType.Equals("survivalHelicopter") || //Survival Mode
                gameType.Equals("survivalHovercraft"))
            {
                // Three survival types share this land branch; survivalSub has its own branch
                // because it uses sea enemies. level is forced to 0 here, so every
                // levelEndTimes[level] below reads index 0 of whichever array levelEndTimes holds
                // at this point, since the trial or full choice is made only in the campaign
                // branch.
                upgradePercentDeal = 0.2;
                level = 0;

                stage = 1;

                // Both arrays have survivalModeNumofArrays slots and this branch fills slots 0 to
                // 8, so that count must be at least 9.
                enemies = new Enemy[survivalModeNumofArrays][];
                timespaners = new TimeSpan[survivalModeNumofArrays];

                // Each survival spawn table has ten columns with column 0 set to 0. The column
                // where a kind first gets a small value is staggered: planes at 1, jeeps at 2,
                // tanks at 3, copters at 4, gunners at 5, bombers at 6. E.g. SurvivalSpawnJeeps is
                // {0, E, 5, 8, 8, ...} with E = levelEndTimes[0].
                SurvivalSpawnPlanes = new int[10] { 0, 5, 0, 0, 0, 0, 0, 0, 0, 0 };
                SurvivalSpawnJeeps = new int[10] { 0, levelEndTimes[level], 5, 8, 8, 8, 8, 8, 8, 8 };
                SurvivalSpawnTanks = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], 5, 0, 0, 0, 0, 0, 0 };
                SurvivalSpawnCopters = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 5, 0, 0, 0, 0, 0 };
                SurvivalSpawnCopterGunners = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 5, 10, 10, 10, 10 };
                SurvivalSpawnBombers = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 5, 8, 8, 8 };
                SurvivalSpawnCopterKillers = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 0, 0, 0 };

                SurvivalSpawnMans = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 0, 0 };
                SurvivalSpawnParatroopers = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 0 };

                //People can spawn once game starts wherever                        

                stageSpawnTimes = new int[9][];
                // stageSpawnTimes rows follow the same order as enemies below, so row i and
                // enemies[i] describe the same kind; e.g. row 3 and enemies[3] are both tanks, row
                // 8 pairs SurvivalSpawnMans with the jet pack slot.
                stageSpawnTimes[0] = SurvivalSpawnPlanes;
                stageSpawnTimes[1] = SurvivalSpawnJeeps;
                stageSpawnTimes[2] = SurvivalSpawnCopters;
                stageSpawnTimes[3] = SurvivalSpawnTanks;
                stageSpawnTimes[4] = SurvivalSpawnCopterKillers;
                stageSpawnTimes[5] = SurvivalSpawnCopterGunners;
                stageSpawnTimes[6] = SurvivalSpawnParatroopers;
                stageSpawnTimes[7] = SurvivalSpawnBombers;
                stageSpawnTimes[8] = SurvivalSpawnMans;

                //Get All the enemies put into their arrays
                //Planes
                StickPlane StickPlanesTemp = new StickPlane();
                // Each LoadEnemy call receives the current field for that kind, which is whatever
                // it held before this load, and returns an Enemy array; the result is cast to the
                // concrete type, kept in its own field and stored in enemies[i], and
                // timespaners[i] gets a zero TimeSpan for that slot.
                StickPlanes = (StickPlane[])StickPlanesTemp.LoadEnemy(StickPlanes, content, gamePlayArea, 
                                                        7, 5, levelEndTimes[level]-10, levelEndTimes[level],
                                                        levelEndTimes[level], 3.0f, 4.0f, 3, 4);
                enemies[0] = StickPlanes;
                timespaners[0] = new TimeSpan();

                //Jeeps
                StickJeep StickJeepsTemp = new StickJeep();
                // From here on every land-survival kind passes levelEndTimes[0] where the plane
                // call passes 5, and levelEndTimes[0] - 10 as its third value.
                StickJeeps = (StickJeep[])StickJeepsTemp.LoadEnemy(StickJeeps, content, gamePlayArea, 
                                                      3, levelEndTimes[level], levelEndTimes[level]-10,
                                                      levelEndTimes[level], levelEndTimes[level], 5.0f, 7.0f, 6, 4);
                enemies[1] = StickJeeps;
                timespaners[1] = new TimeSpan();

                //Copters
                StickCopter StickCoptersTemp = new StickCopter();
                StickCopters = (StickCopter[])StickCoptersTemp.LoadEnemy(StickCopters, content, gamePlayArea,
                                                          3, levelEndTimes[level], levelEndTimes[level]-10,
                                                          levelEndTimes[level], levelEndTimes[level], 5.0f, 10.0f, 6, 5);
                enemies[2] = StickCopters;
                timespaners[2] = new TimeSpan();

                //Tanks
                StickTank StickTanksTemp = new StickTank();
                StickTanks = (StickTank[])StickTanksTemp.LoadEnemy(StickTanks, content, gamePlayArea,
                                                      2, levelEndTimes[level], levelEndTimes[level]-10,
                                                      levelEndTimes[level], levelEndTimes[level], 8.0f, 10.0f, 15, 5);
                enemies[3] = StickTanks;
                timespaners[3] = new TimeSpan();

                //Copter Killers
                CopterKiller CopterKillersTemp = new CopterKiller();
                CopterKillers = (CopterKiller[])CopterKillersTemp.LoadEnemy(CopterKillers, content, gamePlayArea,
                                                            2, levelEndTimes[level], levelEndTimes[level]-10,
                                                            levelEndTimes[level], levelEndTimes[level], 30.0f, 30.0f, 6, 8);
                enemies[4] = CopterKillers;
                timespaners[4] = new TimeSpan();

                //Copter Gunner
                StickCopterGunner StickCopterGunnersTemp = new StickCopterGunner();
                StickCopterGunners = (StickCopterGunner[])StickCopterGunnersTemp.LoadEnemy(StickCopterGunners, content, gamePlayArea,
                                                          4, levelEndTimes[level], levelEndTimes[level]-10,
                                                          levelEndTimes[level], levelEndTimes[level], 4.0f, 5.0f, 15, 3);
                enemies[5] = StickCopterGunners;
                timespaners[5] = new TimeSpan();

                //Paratroopers
                StickParatrooper StickParatroopersTemp = new StickParatrooper();
                StickParatroopers = (StickParatrooper[])StickParatroopersTemp.LoadEnemy(StickParatroopers, content, gamePlayArea,
                                                                    1, levelEndTimes[level], levelEndTimes[level]-10,
                                                                    levelEndTimes[level], levelEndTimes[level], 1.0f, 2.0f, 10, 2);
                enemies[6] = StickParatroopers;
                timespaners[6] = new TimeSpan();

                //Bombers
                StickBomber StickBombersTemp = new StickBomber();
                StickBombers = (StickBomber[])StickBombersTemp.LoadEnemy(StickBombers, content, gamePlayArea,
                                                            3, levelEndTimes[level], levelEndTimes[level]-10,
                                                            levelEndTimes[level], levelEndTimes[level], 6.0f, 8.0f, 5, 8);
                enemies[7] = StickBombers;
                timespaners[7] = new TimeSpan();

                //Man Jet Pack
                StickManJetPack StickManJetPacksTemp = new StickManJetPack();
                // Slot 8 is loaded through a StickManJetPack instance with StickMans passed as the
                // first argument; the result is cast to StickManJetPack[] and stored in
                // StickManJetPacks, which is what goes into enemies[8].
                StickManJetPacks = (StickManJetPack[])StickManJetPacksTemp.LoadEnemy(StickMans, content, gamePlayArea,
                                                            1, levelEndTimes[level], levelEndTimes[level],
                                                            levelEndTimes[level], levelEndTimes[level],0.0f,0.0f, 15,0);
                enemies[8] = StickManJetPacks;
                timespaners[8] = new TimeSpan();
            }
            else if (gameType.Equals("survivalSub"))
            {
                // Sub survival uses the same upgrade share and level 0 as the land branch, but a
                // different set of nine enemy kinds.
                upgradePercentDeal = 0.2;
                level = 0;

                stage = 1;

                enemies = new Enemy[survivalModeNumofArrays][];
                timespaners = new TimeSpan[survivalModeNumofArrays];
                // Water setup: groundLevel moves down to seaGroundLevel and seaLevel rises to 330
                // pixels above the bottom, e.g. 685 and 390 on a 720-pixel viewport. Vehicles were
                // positioned earlier from the land height, so this only affects what reads these
                // two fields afterwards.
                groundLevel = seaGroundLevel;
                seaLevel = gamePlayArea.Height - 330;
                
                SurvivalSpawnPlanes = new int[10] { 0, levelEndTimes[level], 5, 5, 5, 5, 5, 5, 5, 5 };                
                SurvivalSpawnCopters = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 10, 10, 10, 10, 10, 10 };
                SurvivalSpawnCopterKillers = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 0 };
                SurvivalSpawnCopterGunners = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 8, 8 };
                SurvivalSpawnBombers = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 8, 8, 8, 8 };
                
                // Boats are the first kind with a small value (column 1); subs hold
                // levelEndTimes[0] in columns 1 and 2 and 0 from column 3; mines turn small at
                // column 5 and battleships at column 7.
                SurvivalSpawnBoats = new int[10] { 0, 5, 0, 0, 0, 0, 0, 0, 0, 0 };
                SurvivalSpawnSubs = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], 0, 0, 0, 0, 0, 0, 0 };
                
                SurvivalSpawnMines = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 5, 5, 5, 5, 5 };
                SurvivalSpawnBattleShips = new int[10] { 0, levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], levelEndTimes[level], 5, 5, 5 };

                // Same rule as the land branch: row i here lines up with enemies[i] below, from
                // planes at 0 to battleships at 8.
                stageSpawnTimes = new int[9][];
                stageSpawnTimes[0] = SurvivalSpawnPlanes;         
                stageSpawnTimes[1] = SurvivalSpawnCopters;
                stageSpawnTimes[2] = SurvivalSpawnCopterKillers;
                stageSpawnTimes[3] = SurvivalSpawnCopterGunners;
                stageSpawnTimes[4] = SurvivalSpawnBombers;
                stageSpawnTimes[5] = SurvivalSpawnBoats;
                stageSpawnTimes[6] = SurvivalSpawnSubs;
                stageSpawnTimes[7] = SurvivalSpawnMines;
                stageSpawnTimes[8] = SurvivalSpawnBattleShips;

                //Get All the enemies put into their arrays
                //Planes
                StickPlane StickPlanesTemp = new StickPlane();
                StickPlanes = (StickPlane[])StickPlanesTemp.LoadEnemy(StickPlanes, content, gamePlayArea,
                                                        7, levelEndTimes[level], levelEndTimes[level]-10, levelEndTimes[level],
                                                        levelEndTimes[level], 3.0f, 4.0f, 3, 4);
                enemies[0] = StickPlanes;
                timespaners[0] = new TimeSpan();

                //Copters
                StickCopter StickCoptersTemp = new StickCopter();
                StickCopters = (StickCopter[])StickCoptersTemp.LoadEnemy(StickCopters, content, gamePlayArea,
                                                          3, levelEndTimes[level], levelEndTimes[level]-10,
                                                          levelEndTimes[level], levelEndTimes[level], 5.0f, 10.0f, 6, 5);
                enemies[1] = StickCopters;
                timespaners[1] = new TimeSpan();

                //Copter Killers
                CopterKiller CopterKillersTemp = new CopterKiller();
                CopterKillers = (CopterKiller[])CopterKillersTemp.LoadEnemy(CopterKillers, content, gamePlayArea,
                                                            2, levelEndTimes[level], levelEndTimes[level]-10,
                                                            levelEndTimes[level], levelEndTimes[level], 30.0f, 30.0f, 6, 8);
                enemies[2] = CopterKillers;
                timespaners[2] = new TimeSpan();

                //Copter Gunner
                StickCopterGunner StickCopterGunnersTemp = new StickCopterGunner();
                StickCopterGunners = (StickCopterGunner[])StickCopterGunnersTemp.LoadEnemy(StickCopterGunners, content, gamePlayArea,
                                                          4, levelEndTimes[level], levelEndTimes[level]-10,
                                                          levelEndTimes[level], levelEndTimes[level], 4.0f, 5.0f, 15, 3);
                enemies[3] = StickCopterGunners;
                timespaners[3] = new TimeSpan();

                //Bombers
                StickBomber StickBombersTemp = new StickBomber();
                StickBombers = (StickBomber[])StickBombersTemp.LoadEnemy(StickBombers, content, gamePlayArea,
                                                            3, levelEndTimes[level], levelEndTimes[level]-10,
                                                            levelEndTimes[level], levelEndTimes[level], 6.0f, 8.0f, 5, 7);
                enemies[4] = StickBombers;
                timespaners[4] = new TimeSpan();

                //Boats
                StickBoat StickBoatsTemp = new StickBoat();
                // Boats pass 5 in the position where the other sea-survival kinds pass
                // levelEndTimes[0], as planes do in the land branch.
                StickBoats = (StickBoat[])StickBoatsTemp.LoadEnemy(StickBoats, content, gamePlayArea, 
                                                      4, 5, levelEndTimes[level]-10, levelEndTimes[level], 
                                                      levelEndTimes[level], 6.0f, 8.0f, 5, 4);
                enemies[5] = StickBoats;
                timespaners[5] = new TimeSpan();

                //Submarines
                StickSub StickSubsTemp = new StickSub();
                StickSubs = (StickSub[])StickSubsTemp.LoadEnemy(StickSubs, content, gamePlayArea,
                                                      2, levelEndTimes[level], levelEndTimes[level] - 10,
                                                      levelEndTimes[level], levelEndTimes[level], 6.0f, 8.0f, 5, 4);
                enemies[6] = StickSubs;
                timespaners[6] = new TimeSpan();

                //Mines
                StickMine StickMinesTemp = new StickMine();
                StickMines = (StickMine[])StickMinesTemp.LoadEnemy(StickMines, content, gamePlayArea,
                                                      1, levelEndTimes[level], levelEndTimes[level] - 10,
                                                      levelEndTimes[level], levelEndTimes[level], 1.0f, 2.0f, 5, 3);
                enemies[7] = StickMines;
                timespaners[7] = new TimeSpan();
                
                //Batie Ships
                StickBattleShip StickBattleShipsTemp = new StickBattleShip();
                StickBattleShips = (StickBattleShip[])StickBattleShipsTemp.LoadEnemy(StickBattleShips, content, gamePlayArea,
                                                      2, levelEndTimes[level], levelEndTimes[level] - 10,
                                                      levelEndTimes[level], levelEndTimes[level], 10.0f, 12.0f, 5, 7);
                enemies[8] = StickBattleShips;
                timespaners[8] = new TimeSpan();
            }
            else //Determine if it is trial or regular
            {
                //determine the amount of time it will spawn until per level
                //FOR TRIAL MODE VERSION OF THE GAME******+
                if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
                {
                    // Trial or full game decides which end-time table levelEndTimes refers to.
                    // This assigns the array reference, so afterwards levelEndTimes and the chosen
                    // table are the same array.
                    levelEndTimes = levelEndTimesTrial;
                }//FOR REGULAR MODE VERSION OF THE GAME******+
                else
                {
                    levelEndTimes = levelEndTimesReg;
                }

                //Now we need to determine which level it is
                if (level == 1)
                {
                    //what is the default percentage of the upgrades dealt
                    if (ScreenManager.mode == 0)
                    {
                        // Starting upgrade share for a campaign: 0.25, 0.20 or 0.15 for
                        // ScreenManager.mode 0, 1 or 2. Only level 1 sets it outright; levels 4
                        // and 8 subtract 0.05 from the value it holds at that point, and other
                        // levels leave it alone.
                        upgradePercentDeal = 0.25;
                    }
                    if (ScreenManager.mode == 1)
                    {
                        upgradePercentDeal = 0.20;
                    }
                    if (ScreenManager.mode == 2)
                    {
                        upgradePercentDeal = 0.15;
                    }

                    // Both arrays are sized by lvl1NumofArrays; this branch fills slots 0 to 2, so
                    // that count must be at least 3.
                    enemies = new Enemy[lvl1NumofArrays][];
                    timespaners = new TimeSpan[lvl1NumofArrays];

                    //Planes
                    StickPlane StickPlanesTemp = new StickPlane();
                    // Level 1 planes pass the row's count, then 5 and three values taken from
                    // levelEndTimes[1]; the count and the last four arguments come from
                    // Mode[dif][1][0].
                    StickPlanes = (StickPlane[])StickPlanesTemp.LoadEnemy(StickPlanes, content, gamePlayArea,
                                                            Mode[dif][level][0][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                            levelEndTimes[level], Mode[dif][level][0][1], Mode[dif][level][0][2], Mode[dif][level][0][3], Mode[dif][level][0][4]);
                    enemies[0] = StickPlanes;
                    timespaners[0] = new TimeSpan();

                    //Jeeps
                    StickJeep StickJeepsTemp = new StickJeep();
                    // Jeeps get the quarter, half, three-quarter and end-minus-5 marks of
                    // levelEndTimes[1], in integer math: for 120 that is 30, 60, 90 and 115. /4*3
                    // divides first, so 150 gives 37 × 3 = 111.
                    StickJeeps = (StickJeep[])StickJeepsTemp.LoadEnemy(StickJeeps, content, gamePlayArea,
                                                          Mode[dif][level][1][0], levelEndTimes[level] / 4, levelEndTimes[level] / 2, levelEndTimes[level]/4*3,
                                                          levelEndTimes[level] - 5, Mode[dif][level][1][1], Mode[dif][level][1][2], Mode[dif][level][1][3], Mode[dif][level][1][4]);
                    enemies[1] = StickJeeps;
                    timespaners[1] = new TimeSpan();

                    //Copters
                    StickCopter StickCoptersTemp = new StickCopter();
                    StickCopters = (StickCopter[])StickCoptersTemp.LoadEnemy(StickCopters, content, gamePlayArea,
                                                              Mode[dif][level][2][0], levelEndTimes[level] / 2, levelEndTimes[level] - 5,
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][2][1], Mode[dif][level][2][2], Mode[dif][level][2][3], Mode[dif][level][2][4]);
                    enemies[2] = StickCopters;
                    timespaners[2] = new TimeSpan();
                }
                else if (level == 2)
                {
                    // Level 2: four regular kinds plus a boss. Both arrays must have at least four
                    // slots.
                    enemies = new Enemy[lvl2NumofArrays][];
                    timespaners = new TimeSpan[lvl2NumofArrays];
                    // bossTime is set only on the boss levels 2, 4, 6, 8 and 10; other loads keep
                    // the 99999999 assigned before the branches. Boss.startSpawnTime copies it
                    // below.
                    bossTime = levelEndTimes[level];
                    //Planes
                    StickPlane StickPlanesTemp = new StickPlane();
                    // On level 2 every regular kind passes levelEndTimes[2] + 10 as its third
                    // value, past the level's own end value.
                    StickPlanes = (StickPlane[])StickPlanesTemp.LoadEnemy(StickPlanes, content, gamePlayArea,
                                                            Mode[dif][level][0][0], 5, levelEndTimes[level] + 10, levelEndTimes[level],
                                                            levelEndTimes[level], Mode[dif][level][0][1], Mode[dif][level][0][2], Mode[dif][level][0][3], Mode[dif][level][0][4]);
                    enemies[0] = StickPlanes;
                    timespaners[0] = new TimeSpan();

                    //Jeeps
                    StickJeep StickJeepsTemp = new StickJeep();
                    StickJeeps = (StickJeep[])StickJeepsTemp.LoadEnemy(StickJeeps, content, gamePlayArea,
                                                          Mode[dif][level][1][0], levelEndTimes[level] / 2,
                                                          levelEndTimes[level] + 10, levelEndTimes[level], levelEndTimes[level], Mode[dif][level][1][1], Mode[dif][level][1][2], Mode[dif][level][1][3], Mode[dif][level][1][4]);
                    enemies[1] = StickJeeps;
                    timespaners[1] = new TimeSpan();

                    //Tanks
                    StickTank StickTanksTemp = new StickTank();
                    StickTanks = (StickTank[])StickTanksTemp.LoadEnemy(StickTanks, content, gamePlayArea,
                                                      Mode[dif][level][2][0], levelEndTimes[level] / 4, levelEndTimes[level] + 10,
                                                      levelEndTimes[level], levelEndTimes[level], Mode[dif][level][2][1], Mode[dif][level][2][2], Mode[dif][level][2][3], Mode[dif][level][2][4]);
                    enemies[2] = StickTanks;
                    timespaners[2] = new TimeSpan();

                    //Copters
                    StickCopter StickCoptersTemp = new StickCopter();
                    StickCopters = (StickCopter[])StickCoptersTemp.LoadEnemy(StickCopters, content, gamePlayArea,
                                                              Mode[dif][level][3][0], levelEndTimes[level] / 4 * 3, levelEndTimes[level] + 10,
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][3][1], Mode[dif][level][3][2], Mode[dif][level][3][3], Mode[dif][level][3][4]);
                    enemies[3] = StickCopters;
                    timespaners[3] = new TimeSpan();

                    //Boss for this level
                    Boss = new Boss(content.Load<Texture2D>("Enemies\\Boss\\lvl2Boss\\lvl2boss"),
                                    new Vector2((gamePlayArea.Width / 2) - 100, -200));
                    // The boss starts 100 pixels left of centre and 200 above the top edge, e.g. x
                    // = 540 on a 1280-wide area; startingPosition keeps that point and center is
                    // half the sprite size.
                    Boss.startingPosition = Boss.position;
                    Boss.center = new Vector2(Boss.sprite.Width / 2, Boss.sprite.Height / 2);
                    Boss.alive = true;
                    Boss.health = 600;
                    // Health and projectile strength rise with ScreenManager.mode: 400/8, 600/10
                    // and 800/12 for modes 0, 1 and 2. The 600 and 10 assigned first stay if mode
                    // is none of these.
                    int bossStrength = 10;
                    if (ScreenManager.mode == 0)
                    {
                        Boss.health = 400;
                        bossStrength = 8;
                    }
                    if (ScreenManager.mode == 1)
                    {
                        Boss.health = 600;
                        bossStrength = 10;
                    }
                    if (ScreenManager.mode == 2)
                    {
                        Boss.health = 800;
                        bossStrength = 12;
                    }
                    Boss.speed = 4;
                    // maxHealth is copied after the mode adjustment so it matches the starting
                    // health, e.g. 800 on mode 2.
                    Boss.maxHealth = Boss.health;
                    Boss.startSpawnTime = bossTime;
                    Boss.name = "lvl2Boss";
                    Boss.title = "Level 2 Boss";
                    Boss.bossBarrier = gamePlayArea.Width;

                    // Four weapons, each with its own fixed muzzlePosition: 0 and 1 are the left
                    // and right guns, 2 and 3 the left and right bomb droppers.
                    Boss.Weapons = new Weapon[4];
                    Weapon bossWeaponLeft = new Weapon();
                    bossWeaponLeft.muzzlePosition = new Vector2(46, 152);
                    Boss.Weapons[0] = bossWeaponLeft;

                    Weapon bossWeaponRight = new Weapon();
                    bossWeaponRight.muzzlePosition = new Vector2(350, 151);
                    Boss.Weapons[1] = bossWeaponRight;

                    Weapon bossWeaponBombLeft = new Weapon();
                    bossWeaponBombLeft.muzzlePosition = new Vector2(129, 175);
                    Boss.Weapons[2] = bossWeaponBombLeft;

                    Weapon bossWeaponBombRight = new Weapon();
                    bossWeaponBombRight.muzzlePosition = new Vector2(265, 176);
                    Boss.Weapons[3] = bossWeaponBombRight;


                    // Length - 2 limits this loop to weapons 0 and 1: five seeker missiles each at
                    // speed 3, with a fire rate of 2500.
                    for (int i = 0; i < Boss.Weapons.Length - 2; i++)
                    {
                        Boss.Weapons[i].MaxProjectiles = 5;
                        Boss.Weapons[i].projectiles = new Projectile[Boss.Weapons[i].MaxProjectiles];
                        Boss.Weapons[i].projectileFireRate = 2500;
                        for (int j = 0; j < Boss.Weapons[i].MaxProjectiles; j++)
                        {
                            Boss.Weapons[i].projectiles[j] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\seekerMissile"));
                            Boss.Weapons[i].projectiles[j].speed = 3;                            
                            Boss.Weapons[i].projectiles[j].strength = bossStrength;                            
                        }
                    }
                    // Weapons 2 and 3 get five smiley bombs each at speed 8 and a fire rate of
                    // 1500; all four weapons share bossStrength.
                    for (int i = 2; i < Boss.Weapons.Length; i++)
                    {
                        Boss.Weapons[i].MaxProjectiles = 5;
                        Boss.Weapons[i].projectiles = new Projectile[Boss.Weapons[i].MaxProjectiles];
                        Boss.Weapons[i].projectileFireRate = 1500;
                        for (int j = 0; j < Boss.Weapons[i].MaxProjectiles; j++)
                        {
                            Boss.Weapons[i].projectiles[j] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\smileybomb"));
                            Boss.Weapons[i].projectiles[j].speed = 8;
                            Boss.Weapons[i].projectiles[j].strength = bossStrength;
                        }
                    }
                }
                else if (level == 3)
                {
                    // Level 3 has no boss, so bossTime keeps 99999999; the branch fills five
                    // slots.
                    enemies = new Enemy[lvl3NumofArrays][];
                    timespaners = new TimeSpan[lvl3NumofArrays];                    

                    //Planes
                    StickPlane StickPlanesTemp = new StickPlane();
                    // Planes pass 999999 as their last two time values where other kinds here pass
                    // values based on levelEndTimes[3].
                    StickPlanes = (StickPlane[])StickPlanesTemp.LoadEnemy(StickPlanes, content, gamePlayArea,
                                                            Mode[dif][level][0][0], 5, levelEndTimes[level] - 5, 999999,
                                                            999999, Mode[dif][level][0][1], Mode[dif][level][0][2], Mode[dif][level][0][3], Mode[dif][level][0][4]);
                    enemies[0] = StickPlanes;
                    timespaners[0] = new TimeSpan();

                    //Jeeps
                    StickJeep StickJeepsTemp = new StickJeep();
                    StickJeeps = (StickJeep[])StickJeepsTemp.LoadEnemy(StickJeeps, content, gamePlayArea,
                                                          Mode[dif][level][1][0], levelEndTimes[level] / 4, levelEndTimes[level] / 2, levelEndTimes[level] / 4 * 3,
                                                          levelEndTimes[level] - 5, Mode[dif][level][1][1], Mode[dif][level][1][2], Mode[dif][level][1][3], Mode[dif][level][1][4]);
                    enemies[1] = StickJeeps;
                    timespaners[1] = new TimeSpan();

                    //Tanks
                    StickTank StickTanksTemp = new StickTank();
                    StickTanks = (StickTank[])StickTanksTemp.LoadEnemy(StickTanks, content, gamePlayArea,
                                                      Mode[dif][level][2][0], levelEndTimes[level] / 2, levelEndTimes[level] - 5,
                                                      levelEndTimes[level], levelEndTimes[level], Mode[dif][level][2][1], Mode[dif][level][2][2], Mode[dif][level][2][3], Mode[dif][level][2][4]);
                    enemies[2] = StickTanks;
                    timespaners[2] = new TimeSpan();

                    //Copters
                    StickCopter StickCoptersTemp = new StickCopter();
                    StickCopters = (StickCopter[])StickCoptersTemp.LoadEnemy(StickCopters, content, gamePlayArea,
                                                              Mode[dif][level][3][0], levelEndTimes[level] / 2, levelEndTimes[level] - 5,
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][3][1], Mode[dif][level][3][2], Mode[dif][level][3][3], Mode[dif][level][3][4]);
                    enemies[3] = StickCopters;
                    timespaners[3] = new TimeSpan();

                    //Copter Gunner
                    StickCopterGunner StickCopterGunnersTemp = new StickCopterGunner();
                    // Copter gunners pass 5, then the half, three-quarter and end-minus-5 marks of
                    // levelEndTimes[3], e.g. 60, 90 and 115 for 120.
                    StickCopterGunners = (StickCopterGunner[])StickCopterGunnersTemp.LoadEnemy(StickCopterGunners, content, gamePlayArea,
                                                              Mode[dif][level][4][0], 5, levelEndTimes[level] / 2, levelEndTimes[level] / 4 * 3,
                                                              levelEndTimes[level] - 5, Mode[dif][level][4][1], Mode[dif][level][4][2], Mode[dif][level][4][3], Mode[dif][level][4][4]);
                    enemies[4] = StickCopterGunners;
                    timespaners[4] = new TimeSpan();
                }
                else if (level == 4)
                {
                    // Level 4: six regular kinds plus a boss.
                    enemies = new Enemy[lvl4NumofArrays][];
                    timespaners = new TimeSpan[lvl4NumofArrays];
                    bossTime = levelEndTimes[level];

                    // Takes 0.05 off the upgrade share it finds, e.g. 0.25 becomes 0.20.
                    upgradePercentDeal -= 0.05;
                    
                    //Planes
                    StickPlane StickPlanesTemp = new StickPlane();
                    StickPlanes = (StickPlane[])StickPlanesTemp.LoadEnemy(StickPlanes, content, gamePlayArea,
                                                            Mode[dif][level][0][0], 5, levelEndTimes[level], levelEndTimes[level],
                                                            levelEndTimes[level], Mode[dif][level][0][1], Mode[dif][level][0][2], Mode[dif][level][0][3], Mode[dif][level][0][4]);
                    enemies[0] = StickPlanes;
                    timespaners[0] = new TimeSpan();

                    //Jeeps
                    StickJeep StickJeepsTemp = new StickJeep();
                    StickJeeps = (StickJeep[])StickJeepsTemp.LoadEnemy(StickJeeps, content, gamePlayArea,
                                                          Mode[dif][level][1][0], 5, levelEndTimes[level], levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][1][1], Mode[dif][level][1][2], Mode[dif][level][1][3], Mode[dif][level][1][4]);
                    enemies[1] = StickJeeps;
                    timespaners[1] = new TimeSpan();

                    //Tanks
                    StickTank StickTanksTemp = new StickTank();
                    // Tanks, and bombers below, pass 9999999 as their third value instead of a
                    // levelEndTimes-based one.
                    StickTanks = (StickTank[])StickTanksTemp.LoadEnemy(StickTanks, content, gamePlayArea,
                                                      Mode[dif][level][2][0], levelEndTimes[level] / 2, 9999999,
                                                      levelEndTimes[level], levelEndTimes[level], Mode[dif][level][2][1], Mode[dif][level][2][2], Mode[dif][level][2][3], Mode[dif][level][2][4]);
                    enemies[2] = StickTanks;
                    timespaners[2] = new TimeSpan();

                    //Copters
                    StickCopter StickCoptersTemp = new StickCopter();
                    StickCopters = (StickCopter[])StickCoptersTemp.LoadEnemy(StickCopters, content, gamePlayArea,
                                                              Mode[dif][level][3][0], levelEndTimes[level] / 4 * 3, levelEndTimes[level],
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][3][1], Mode[dif][level][3][2], Mode[dif][level][3][3], Mode[dif][level][3][4]);
                    enemies[3] = StickCopters;
                    timespaners[3] = new TimeSpan();

                    //Copter Gunner
                    StickCopterGunner StickCopterGunnersTemp = new StickCopterGunner();
                    StickCopterGunners = (StickCopterGunner[])StickCopterGunnersTemp.LoadEnemy(StickCopterGunners, content, gamePlayArea,
                                                              Mode[dif][level][4][0], levelEndTimes[level] / 4 * 3, levelEndTimes[level],
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][4][1], Mode[dif][level][4][2], Mode[dif][level][4][3], Mode[dif][level][4][4]);
                    enemies[4] = StickCopterGunners;
                    timespaners[4] = new TimeSpan();

                    //Bombers
                    StickBomber StickBombersTemp = new StickBomber();
                    StickBombers = (StickBomber[])StickBombersTemp.LoadEnemy(StickBombers, content, gamePlayArea,
                                                                Mode[dif][level][5][0], levelEndTimes[level] / 4, 9999999,
                                                                levelEndTimes[level], levelEndTimes[level], Mode[dif][level][5][1], Mode[dif][level][5][2], Mode[dif][level][5][3], Mode[dif][level][5][4]);
                    enemies[5] = StickBombers;
                    timespaners[5] = new TimeSpan();

                    //Boss for this level
                    Boss = new Boss(content.Load<Texture2D>("Enemies\\Boss\\lvl4Boss\\lvl4Boss2"),
                                    new Vector2((gamePlayArea.Width) + 500, groundLevel - 550));
                    // The boss starts 500 pixels past the right edge and 550 above groundLevel,
                    // e.g. (1780, 70) on a 1280-wide area with groundLevel 620; startingPosition
                    // keeps that point.
                    Boss.startingPosition = Boss.position;
                    Boss.alive = true;
                    Boss.hasMultiShot = true;
                    // Health and strength by mode: 800/8, 1200/10, 1600/12; 1200 and 10 remain for
                    // any other mode.
                    Boss.health = 1200;
                    int bossStrength = 10;
                    if (ScreenManager.mode == 0)
                    {
                        Boss.health = 800;
                        bossStrength = 8;
                    }
                    if (ScreenManager.mode == 1)
                    {
                        Boss.health = 1200;
                        bossStrength = 10;
                    }
                    if (ScreenManager.mode == 2)
                    {
                        Boss.health = 1600;
                        bossStrength = 12;
                    }
                    Boss.speed = 5;
                    Boss.maxHealth = Boss.health;
                    Boss.startSpawnTime = bossTime;
                    Boss.name = "lvl4Boss";
                    Boss.title = "Level 4 Boss";
                    Boss.bossBarrier = gamePlayArea.Width;
                    // bossBarrierStart is set only for this boss, 930 pixels left of the right
                    // edge, e.g. 350 on a 1280-wide area.
                    Boss.bossBarrierStart = gamePlayArea.Width - 930;

                    Boss.Weapons = new Weapon[4];
                    Weapon bossWeaponLeft = new Weapon();
                    bossWeaponLeft.muzzlePosition = new Vector2(83, 350);
                    bossWeaponLeft.firingDistanceAmount = 0;
                    Boss.Weapons[0] = bossWeaponLeft;

                    Weapon bossWeaponRight = new Weapon();                    
                    bossWeaponRight.muzzlePosition = new Vector2(128,350);
                    bossWeaponRight.firingDistanceAmount = 0;
                    Boss.Weapons[1] = bossWeaponRight;

                    Weapon bossWeaponMiddle = new Weapon();
                    bossWeaponMiddle.muzzlePosition = new Vector2(180,356);
                    bossWeaponMiddle.firingDistanceAmount = 0;
                    Boss.Weapons[2] = bossWeaponMiddle;

                    //Missiles on the outside
                    Weapon bossWeaponMissles = new Weapon();
                    bossWeaponMissles.muzzlePosition = new Vector2(67, 52);
                    Boss.Weapons[3] = bossWeaponMissles;
                    // Weapon 3, the outer missiles, is fully set up first: five seeker missiles,
                    // three per burst, a normal rate of 2500 saved in defaultFiringRate, and 500
                    // while firing.
                    Boss.Weapons[3].MaxProjectiles = 5;
                    Boss.Weapons[3].projectiles = new Projectile[Boss.Weapons[3].MaxProjectiles];
                    Boss.Weapons[3].numberToFire = 3;
                    Boss.Weapons[3].projectileFireRate = 2500;
                    Boss.Weapons[3].defaultFiringRate = Boss.Weapons[3].projectileFireRate;
                    Boss.Weapons[3].whileFiringRate = 500;
                    for (int j = 0; j < Boss.Weapons[3].MaxProjectiles; j++)
                    {
                        Boss.Weapons[3].projectiles[j] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\seekerMissile"));
                        Boss.Weapons[3].projectiles[j].speed = 3;                        
                        Boss.Weapons[3].projectiles[j].strength = bossStrength;
                    }

                    // Length - 1 stops before weapon 3, so this loop only configures the three
                    // lower guns and leaves the missile launcher as set above.
                    for (int i = 0; i < Boss.Weapons.Length - 1; i++)
                    {
                        Boss.Weapons[i].MaxProjectiles = 5;
                        Boss.Weapons[i].projectiles = new Projectile[Boss.Weapons[i].MaxProjectiles];
                        Boss.Weapons[i].numberToFire = 1;
                        // Each of the three guns draws its own rate between 1000 and 2500, e.g. r
                        // = 0.4 gives 1600; the cast truncates the float, and defaultFiringRate
                        // and whileFiringRate copy the same value, so the two are equal.
                        Boss.Weapons[i].projectileFireRate = (int)MathHelper.Lerp(1000.0f, 2500.0f, (float)random.NextDouble());
                        Boss.Weapons[i].defaultFiringRate = Boss.Weapons[i].projectileFireRate;
                        Boss.Weapons[i].whileFiringRate = Boss.Weapons[i].projectileFireRate;
                        for (int j = 0; j < Boss.Weapons[i].MaxProjectiles; j++)
                        {
                            Boss.Weapons[i].projectiles[j] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\circlebomb"));
                            Boss.Weapons[i].projectiles[j].speed = 3;
                            Boss.Weapons[i].projectiles[j].strength = bossStrength;
                            // firingDistance for gun i comes from
                            // lvl4BossProjectileFiringAmounts[i], so that array needs at least
                            // three entries.
                            Boss.Weapons[i].projectiles[j].firingDistance = lvl4BossProjectileFiringAmounts[i];
                        }
                    }
                }
                else if (level == 5)
                {
                    // Level 5 is a water level without a boss; groundLevel and seaLevel move as in
                    // sea survival, and the branch fills six slots.
                    groundLevel = seaGroundLevel;
                    seaLevel = gamePlayArea.Height - 330;
                    enemies = new Enemy[lvl5NumofArrays][];
                    timespaners = new TimeSpan[lvl5NumofArrays];

                    //Boats
                    StickBoat StickBoatsTemp = new StickBoat();
                    // Boats use 5, end minus 5, then the end value twice, all from
                    // levelEndTimes[5].
                    StickBoats = (StickBoat[])StickBoatsTemp.LoadEnemy(StickBoats, content, gamePlayArea,
                                                          Mode[dif][level][0][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][0][1], Mode[dif][level][0][2], Mode[dif][level][0][3], Mode[dif][level][0][4]);
                    enemies[0] = StickBoats;
                    timespaners[0] = new TimeSpan();

                    //Copter Killer
                    CopterKiller CopterKillersTemp = new CopterKiller();
                    CopterKillers = (CopterKiller[])CopterKillersTemp.LoadEnemy(CopterKillers, content, gamePlayArea,
                                                                Mode[dif][level][1][0], levelEndTimes[level] / 3, levelEndTimes[level] - 5, levelEndTimes[level],
                                                                levelEndTimes[level], Mode[dif][level][1][1], Mode[dif][level][1][2], Mode[dif][level][1][3], Mode[dif][level][1][4]);
                    enemies[1] = CopterKillers;
                    timespaners[1] = new TimeSpan();

                    //Subs
                    StickSub StickSubsTemp = new StickSub();
                    // Subs order the last two time values the other way round from boats:
                    // levelEndTimes[5] - 5 comes before levelEndTimes[5].
                    StickSubs = (StickSub[])StickSubsTemp.LoadEnemy(StickSubs, content, gamePlayArea,
                                                        Mode[dif][level][2][0], 5, levelEndTimes[level], levelEndTimes[level] - 5,
                                                        levelEndTimes[level], Mode[dif][level][2][1], Mode[dif][level][2][2], Mode[dif][level][2][3], Mode[dif][level][2][4]);
                    enemies[2] = StickSubs;
                    timespaners[2] = new TimeSpan();

                    //Tugs
                    StickTug StickTugsTemp = new StickTug();
                    StickTugs = (StickTug[])StickTugsTemp.LoadEnemy(StickTugs, content, gamePlayArea,
                                                        Mode[dif][level][3][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                        levelEndTimes[level], Mode[dif][level][3][1], Mode[dif][level][3][2], Mode[dif][level][3][3], Mode[dif][level][3][4]);
                    enemies[3] = StickTugs;
                    timespaners[3] = new TimeSpan();
                    
                    //Bombers
                    StickBomber StickBombersTemp = new StickBomber();
                    StickBombers = (StickBomber[])StickBombersTemp.LoadEnemy(StickBombers, content, gamePlayArea,
                                                                Mode[dif][level][4][0], levelEndTimes[level] / 4, levelEndTimes[level] - 5,
                                                                levelEndTimes[level], levelEndTimes[level], Mode[dif][level][4][1], Mode[dif][level][4][2], Mode[dif][level][4][3], Mode[dif][level][4][4]);
                    enemies[4] = StickBombers;
                    timespaners[4] = new TimeSpan();

                    //Mines
                    StickMine StickMinesTemp = new StickMine();
                    StickMines = (StickMine[])StickMinesTemp.LoadEnemy(StickMines, content, gamePlayArea,
                                                          Mode[dif][level][5][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][5][1], Mode[dif][level][5][2], Mode[dif][level][5][3], Mode[dif][level][5][4]);
                    enemies[5] = StickMines;
                    timespaners[5] = new TimeSpan();
                }
                else if (level == 6)
                {
                    // Level 6 starts at sea and turns into a land level midway: water setup,
                    // transition flag, boss time and eleven enemy kinds.
                    groundLevel = seaGroundLevel;
                    seaLevel = gamePlayArea.Height - 330;
                    transition = true;
                    // transitionTime is the midpoint after removing 40, in integer math: for
                    // levelEndTimes[6] = 200 it is (200 - 40) / 2 = 80.
                    transitionTime = (levelEndTimes[level] - 40) / 2;
                    enemies = new Enemy[lvl6NumofArrays][];
                    timespaners = new TimeSpan[lvl6NumofArrays];
                    bossTime = levelEndTimes[level];
                    // startEnemyStop sets the gap around the transition: sea kinds pass
                    // transitionTime - 10 (70 in the example) as their third value, while land
                    // kinds start at transitionTime + 40 (120).
                    int startEnemyStop = 10;

                    //Boats
                    StickBoat StickBoatsTemp = new StickBoat();
                    StickBoats = (StickBoat[])StickBoatsTemp.LoadEnemy(StickBoats, content, gamePlayArea,
                                                          Mode[dif][level][0][0], 5, transitionTime - startEnemyStop, levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][0][1], Mode[dif][level][0][2], Mode[dif][level][0][3], Mode[dif][level][0][4]);
                    enemies[0] = StickBoats;
                    timespaners[0] = new TimeSpan();

                    //Copter Killer
                    CopterKiller CopterKillersTemp = new CopterKiller();
                    CopterKillers = (CopterKiller[])CopterKillersTemp.LoadEnemy(CopterKillers, content, gamePlayArea,
                                                                Mode[dif][level][1][0], 5, transitionTime - startEnemyStop, levelEndTimes[level],
                                                                levelEndTimes[level], Mode[dif][level][1][1], Mode[dif][level][1][2], Mode[dif][level][1][3], Mode[dif][level][1][4]);
                    enemies[1] = CopterKillers;
                    timespaners[1] = new TimeSpan();

                    //Subs
                    StickSub StickSubsTemp = new StickSub();
                    StickSubs = (StickSub[])StickSubsTemp.LoadEnemy(StickSubs, content, gamePlayArea,
                                                        Mode[dif][level][2][0], 5, transitionTime - startEnemyStop, levelEndTimes[level],
                                                        levelEndTimes[level], Mode[dif][level][2][1], Mode[dif][level][2][2], Mode[dif][level][2][3], Mode[dif][level][2][4]);
                    enemies[2] = StickSubs;
                    timespaners[2] = new TimeSpan();

                    //Tugs
                    StickTug StickTugsTemp = new StickTug();
                    StickTugs = (StickTug[])StickTugsTemp.LoadEnemy(StickTugs, content, gamePlayArea,
                                                        Mode[dif][level][3][0], 5, transitionTime - startEnemyStop, levelEndTimes[level],
                                                        levelEndTimes[level], Mode[dif][level][3][1], Mode[dif][level][3][2], Mode[dif][level][3][3], Mode[dif][level][3][4]);
                    enemies[3] = StickTugs;
                    timespaners[3] = new TimeSpan();

                    //Bombers
                    StickBomber StickBombersTemp = new StickBomber();
                    // Bombers and planes pass transitionTime + 30 and + 40 respectively (110 and
                    // 120 in the example) as their fourth value and 9999999 as their fifth.
                    StickBombers = (StickBomber[])StickBombersTemp.LoadEnemy(StickBombers, content, gamePlayArea,
                                                                Mode[dif][level][4][0], 5, transitionTime - startEnemyStop, transitionTime + startEnemyStop * 3,
                                                                9999999, Mode[dif][level][4][1], Mode[dif][level][4][2], Mode[dif][level][4][3], Mode[dif][level][4][4]);
                    enemies[4] = StickBombers;
                    timespaners[4] = new TimeSpan();

                    //Mines
                    StickMine StickMinesTemp = new StickMine();
                    StickMines = (StickMine[])StickMinesTemp.LoadEnemy(StickMines, content, gamePlayArea,
                                                          Mode[dif][level][5][0], 5, transitionTime - startEnemyStop, levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][5][1], Mode[dif][level][5][2], Mode[dif][level][5][3], Mode[dif][level][5][4]);
                    enemies[5] = StickMines;
                    timespaners[5] = new TimeSpan();

                    //Planes
                    StickPlane StickPlanesTemp = new StickPlane();
                    StickPlanes = (StickPlane[])StickPlanesTemp.LoadEnemy(StickPlanes, content, gamePlayArea,
                                                            Mode[dif][level][6][0], 5, transitionTime - startEnemyStop, transitionTime + startEnemyStop * 4,
                                                            9999999, Mode[dif][level][6][1], Mode[dif][level][6][2], Mode[dif][level][6][3], Mode[dif][level][6][4]);
                    enemies[6] = StickPlanes;
                    timespaners[6] = new TimeSpan();

                    //Jeeps
                    StickJeep StickJeepsTemp = new StickJeep();
                    // Jeeps, tanks, copters and gunners all start at transitionTime + 40 and take
                    // levelEndTimes[6] for their remaining three time values.
                    StickJeeps = (StickJeep[])StickJeepsTemp.LoadEnemy(StickJeeps, content, gamePlayArea,
                                                          Mode[dif][level][7][0], transitionTime + startEnemyStop * 4, levelEndTimes[level],
                                                          levelEndTimes[level], levelEndTimes[level], Mode[dif][level][7][1], Mode[dif][level][7][2], Mode[dif][level][7][3], Mode[dif][level][7][4]);
                    enemies[7] = StickJeeps;
                    timespaners[7] = new TimeSpan();

                    //Tanks
                    StickTank StickTanksTemp = new StickTank();
                    StickTanks = (StickTank[])StickTanksTemp.LoadEnemy(StickTanks, content, gamePlayArea,
                                                    Mode[dif][level][8][0], transitionTime + startEnemyStop * 4, levelEndTimes[level],
                                                    levelEndTimes[level], levelEndTimes[level], Mode[dif][level][8][1], Mode[dif][level][8][2], Mode[dif][level][8][3], Mode[dif][level][8][4]);
                    enemies[8] = StickTanks;
                    timespaners[8] = new TimeSpan();

                    //Copters
                    StickCopter StickCoptersTemp = new StickCopter();
                    StickCopters = (StickCopter[])StickCoptersTemp.LoadEnemy(StickCopters, content, gamePlayArea,
                                                              Mode[dif][level][9][0], transitionTime + startEnemyStop * 4, levelEndTimes[level],
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][9][1], Mode[dif][level][9][2], Mode[dif][level][9][3], Mode[dif][level][9][4]);
                    enemies[9] = StickCopters;
                    timespaners[9] = new TimeSpan();

                    //Copter Gunner
                    StickCopterGunner StickCopterGunnersTemp = new StickCopterGunner();
                    StickCopterGunners = (StickCopterGunner[])StickCopterGunnersTemp.LoadEnemy(StickCopterGunners, content, gamePlayArea,
                                                              Mode[dif][level][10][0], transitionTime + startEnemyStop * 4, levelEndTimes[level],
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][10][1], Mode[dif][level][10][2], Mode[dif][level][10][3], Mode[dif][level][10][4]);
                    enemies[10] = StickCopterGunners;
                    timespaners[10] = new TimeSpan();

                    //Boss for this level
                    Boss = new Boss(content.Load<Texture2D>("Enemies\\Boss\\lvl6Boss\\lvl6boss2"),
                                    new Vector2((gamePlayArea.Width) + 500, groundLevel - 300));
                    // The boss starts 500 past the right edge and 300 above groundLevel, which is
                    // already the sea value here, e.g. (1780, 385) on a 1280 by 720 area.
                    Boss.startingPosition = Boss.position;
                    Boss.alive = true;
                    Boss.hasMultiShot = true;
                    Boss.health = 1800;
                    // Health and strength by mode: 1500/12, 1800/15, 2100/18; 1800 and 10 remain
                    // for any other mode.
                    int bossStrength = 10;
                    if (ScreenManager.mode == 0)
                    {
                        Boss.health = 1500;
                        bossStrength = 12;
                    }
                    if (ScreenManager.mode == 1)
                    {
                        Boss.health = 1800;
                        bossStrength = 15;
                    }
                    if (ScreenManager.mode == 2)
                    {
                        Boss.health = 2100;
                        bossStrength = 18;
                    }
                    Boss.speed = 5;
                    Boss.maxHealth = Boss.health;
                    Boss.startSpawnTime = bossTime;
                    Boss.name = "lvl6Boss";
                    Boss.title = "Level 6 Boss";
                    Boss.bossBarrier = gamePlayArea.Width;

                    // Three weapons: 0 is the laser, three shots per burst, rate 1500 normally and
                    // 600 while firing; 1 and 2 fire one shot at a time.
                    Boss.Weapons = new Weapon[3];
                    Weapon bossWeaponLaser = new Weapon();                    
                    bossWeaponLaser.muzzlePosition = new Vector2(109,126);
                    bossWeaponLaser.whileFiringRate = 600;
		            bossWeaponLaser.projectileFireRate = 1500;
		            bossWeaponLaser.defaultFiringRate = bossWeaponLaser.projectileFireRate;
                    bossWeaponLaser.numberToFire = 3;
                    bossWeaponLaser.name = "lvl6bossWeaponLazer";
                    Boss.Weapons[0] = bossWeaponLaser;

                    Weapon bossWeaponRight = new Weapon();
                    bossWeaponRight.muzzlePosition = new Vector2(138,186);
		            bossWeaponRight.numberToFire = 1;
		            bossWeaponRight.projectileFireRate = 2000;
		            bossWeaponRight.defaultFiringRate = bossWeaponRight.projectileFireRate;
		            bossWeaponRight.whileFiringRate = 2000;
                    Boss.Weapons[1] = bossWeaponRight;

                    Weapon bossWeaponLeft = new Weapon();
		            bossWeaponLeft.muzzlePosition = new Vector2(264,174);
		            bossWeaponLeft.numberToFire = 1;
		            bossWeaponLeft.projectileFireRate = 3000;
		            bossWeaponLeft.defaultFiringRate = bossWeaponLeft.projectileFireRate;
		            bossWeaponLeft.whileFiringRate = 3000;
                    Boss.Weapons[2] = bossWeaponLeft;
                    

                    // The loop covers weapons 1 and 2 and sets projectileFireRate to 2500 for
                    // both, after their defaultFiringRate and whileFiringRate were copied from
                    // 2000 and 3000, so those two fields keep the earlier numbers.
                    for (int i = 1; i < Boss.Weapons.Length; i++)
                    {
                        Boss.Weapons[i].MaxProjectiles = 5;
                        Boss.Weapons[i].projectiles = new Projectile[Boss.Weapons[i].MaxProjectiles];
                        Boss.Weapons[i].projectileFireRate = 2500;
                        for (int j = 0; j < Boss.Weapons[i].MaxProjectiles; j++)
                        {
                            Boss.Weapons[i].projectiles[j] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\seekerMissile"));
                            Boss.Weapons[i].projectiles[j].speed = 5;                            
                            Boss.Weapons[i].projectiles[j].strength = bossStrength;
                            
                        }
                    }

                    // The laser gets five laser projectiles at speed 8 with strength bossStrength
                    // + 5, e.g. 20 on mode 1; its fire rate is set to 1500 again, the value
                    // already given above.
                    Boss.Weapons[0].MaxProjectiles = 5;
                    Boss.Weapons[0].projectiles = new Projectile[Boss.Weapons[0].MaxProjectiles];
                    Boss.Weapons[0].projectileFireRate = 1500;
                    for (int j = 0; j < Boss.Weapons[0].MaxProjectiles; j++)
                    {
                        Boss.Weapons[0].projectiles[j] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\laser"));
                        Boss.Weapons[0].projectiles[j].speed = 8;
                        Boss.Weapons[0].projectiles[j].strength = bossStrength + 5;
                    }
                }
                else if (level == 7)
                {
                    // Level 7 is a water level without a boss; groundLevel is Height - 35, the
                    // same number as seaGroundLevel, and the branch fills eight slots.
                    enemies = new Enemy[lvl7NumofArrays][];
                    timespaners = new TimeSpan[lvl7NumofArrays];
                    groundLevel = gamePlayArea.Height - 35;
                    seaLevel = gamePlayArea.Height - 330;

                    enemies = new Enemy[lvl7NumofArrays][];
                    timespaners = new TimeSpan[lvl7NumofArrays];

                    //Boats
                    StickBoat StickBoatsTemp = new StickBoat();
                    StickBoats = (StickBoat[])StickBoatsTemp.LoadEnemy(StickBoats, content, gamePlayArea,
                                                          Mode[dif][level][0][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][0][1], Mode[dif][level][0][2], Mode[dif][level][0][3], Mode[dif][level][0][4]);
                    enemies[0] = StickBoats;
                    timespaners[0] = new TimeSpan();

                    //Copters
                    StickCopter StickCoptersTemp = new StickCopter();
                    // Copters compute the fifth value as *3/4 rather than /4*3: for 150 that is
                    // 112, where 150/4*3 gives 111.
                    StickCopters = (StickCopter[])StickCoptersTemp.LoadEnemy(StickCopters, content, gamePlayArea,
                                                              Mode[dif][level][1][0], 5, levelEndTimes[level] / 4, levelEndTimes[level] / 2,
                                                              levelEndTimes[level] * 3 / 4, Mode[dif][level][1][1], Mode[dif][level][1][2], Mode[dif][level][1][3], Mode[dif][level][1][4]);
                    enemies[1] = StickCopters;
                    timespaners[1] = new TimeSpan();

                    //Copter Gunner
                    StickCopterGunner StickCopterGunnersTemp = new StickCopterGunner();
                    StickCopterGunners = (StickCopterGunner[])StickCopterGunnersTemp.LoadEnemy(StickCopterGunners, content, gamePlayArea,
                                                              Mode[dif][level][2][0], levelEndTimes[level] / 4, levelEndTimes[level] / 2, levelEndTimes[level] / 4 * 3,
                                                              levelEndTimes[level] - 5, Mode[dif][level][2][1], Mode[dif][level][2][2], Mode[dif][level][2][3], Mode[dif][level][2][4]);
                    enemies[2] = StickCopterGunners;
                    timespaners[2] = new TimeSpan();

                    //Subs
                    StickSub StickSubsTemp = new StickSub();
                    StickSubs = (StickSub[])StickSubsTemp.LoadEnemy(StickSubs, content, gamePlayArea,
                                                        Mode[dif][level][3][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                        levelEndTimes[level], Mode[dif][level][3][1], Mode[dif][level][3][2], Mode[dif][level][3][3], Mode[dif][level][3][4]);
                    enemies[3] = StickSubs;
                    timespaners[3] = new TimeSpan();

                    //Tugs
                    StickTug StickTugsTemp = new StickTug();
                    StickTugs = (StickTug[])StickTugsTemp.LoadEnemy(StickTugs, content, gamePlayArea,
                                                        Mode[dif][level][4][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                        levelEndTimes[level], Mode[dif][level][4][1], Mode[dif][level][4][2], Mode[dif][level][4][3], Mode[dif][level][4][4]);
                    enemies[4] = StickTugs;
                    timespaners[4] = new TimeSpan();

                    //Bombers
                    StickBomber StickBombersTemp = new StickBomber();
                    StickBombers = (StickBomber[])StickBombersTemp.LoadEnemy(StickBombers, content, gamePlayArea,
                                                                Mode[dif][level][5][0], 5, levelEndTimes[level] - 5,
                                                                levelEndTimes[level], levelEndTimes[level], Mode[dif][level][5][1], Mode[dif][level][5][2], Mode[dif][level][5][3], Mode[dif][level][5][4]);
                    enemies[5] = StickBombers;
                    timespaners[5] = new TimeSpan();

                    //Mines
                    StickMine StickMinesTemp = new StickMine();
                    StickMines = (StickMine[])StickMinesTemp.LoadEnemy(StickMines, content, gamePlayArea,
                                                          Mode[dif][level][6][0], levelEndTimes[level] / 2, levelEndTimes[level] - 5, levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][6][1], Mode[dif][level][6][2], Mode[dif][level][6][3], Mode[dif][level][6][4]);
                    enemies[6] = StickMines;
                    timespaners[6] = new TimeSpan();

                    //Batie Ships
                    StickBattleShip StickBattleShipsTemp = new StickBattleShip();
                    StickBattleShips = (StickBattleShip[])StickBattleShipsTemp.LoadEnemy(StickBattleShips, content, gamePlayArea,
                                                          Mode[dif][level][7][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][7][1], Mode[dif][level][7][2], Mode[dif][level][7][3], Mode[dif][level][7][4]);
                    enemies[7] = StickBattleShips;
                    timespaners[7] = new TimeSpan();
                }
                else if (level == 8)
                {
                    // Level 8 repeats the level 6 pattern of sea then land with a boss, with
                    // twelve kinds and another 0.05 off the upgrade share.
                    enemies = new Enemy[lvl8NumofArrays][];
                    timespaners = new TimeSpan[lvl8NumofArrays];
                    bossTime = levelEndTimes[level];
                    upgradePercentDeal -= 0.05;  
                    
                    groundLevel = gamePlayArea.Height - 35;
                    seaLevel = gamePlayArea.Height - 330;
                    transition = true;
                    // Same transition formula as level 6: (levelEndTimes[8] - 40) / 2, e.g. 80 for
                    // 200.
                    transitionTime = (levelEndTimes[level] - 40) / 2;
                    int startEnemyStop = 10;

                    //Boats
                    StickBoat StickBoatsTemp = new StickBoat();
                    StickBoats = (StickBoat[])StickBoatsTemp.LoadEnemy(StickBoats, content, gamePlayArea,
                                                          Mode[dif][level][0][0], 5, transitionTime - startEnemyStop, levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][0][1], Mode[dif][level][0][2], Mode[dif][level][0][3], Mode[dif][level][0][4]);
                    enemies[0] = StickBoats;
                    timespaners[0] = new TimeSpan();

                    //BattleShips
                    StickBattleShip StickBattleShipsTemp = new StickBattleShip();
                    StickBattleShips = (StickBattleShip[])StickBattleShipsTemp.LoadEnemy(StickBattleShips, content, gamePlayArea,
                                                          Mode[dif][level][1][0], 5, transitionTime - startEnemyStop, levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][1][1], Mode[dif][level][1][2], Mode[dif][level][1][3], Mode[dif][level][1][4]);
                    enemies[1] = StickBattleShips;
                    timespaners[1] = new TimeSpan();

                    //Subs
                    StickSub StickSubsTemp = new StickSub();
                    StickSubs = (StickSub[])StickSubsTemp.LoadEnemy(StickSubs, content, gamePlayArea,
                                                        Mode[dif][level][2][0], 5, transitionTime - startEnemyStop, levelEndTimes[level],
                                                        levelEndTimes[level], Mode[dif][level][2][1], Mode[dif][level][2][2], Mode[dif][level][2][3], Mode[dif][level][2][4]);
                    enemies[2] = StickSubs;
                    timespaners[2] = new TimeSpan();

                    //Tugs
                    StickTug StickTugsTemp = new StickTug();
                    StickTugs = (StickTug[])StickTugsTemp.LoadEnemy(StickTugs, content, gamePlayArea,
                                                        Mode[dif][level][3][0], 5, transitionTime - startEnemyStop, levelEndTimes[level],
                                                        levelEndTimes[level], Mode[dif][level][3][1], Mode[dif][level][3][2], Mode[dif][level][3][3], Mode[dif][level][3][4]);
                    enemies[3] = StickTugs;
                    timespaners[3] = new TimeSpan();

                    //Men
                    StickMan StickMansTemp = new StickMan();
                    // Men start only after the transition, at transitionTime + 40, like the other
                    // land kinds.
                    StickMans = (StickMan[])StickMansTemp.LoadEnemy(StickMans, content, gamePlayArea,
                                                        Mode[dif][level][4][0], transitionTime + startEnemyStop * 4, levelEndTimes[level], levelEndTimes[level],
                                                        levelEndTimes[level], Mode[dif][level][4][1], Mode[dif][level][4][2], Mode[dif][level][4][3], Mode[dif][level][4][4]);
                    enemies[4] = StickMans;
                    timespaners[4] = new TimeSpan();

                    //Bombers
                    StickBomber StickBombersTemp = new StickBomber();
                    StickBombers = (StickBomber[])StickBombersTemp.LoadEnemy(StickBombers, content, gamePlayArea,
                                                                Mode[dif][level][5][0], 5, transitionTime - startEnemyStop, transitionTime + startEnemyStop * 3, levelEndTimes[level],
                                                                Mode[dif][level][5][1], Mode[dif][level][5][2], Mode[dif][level][5][3], Mode[dif][level][5][4]);
                    enemies[5] = StickBombers;
                    timespaners[5] = new TimeSpan();

                    //Mines
                    StickMine StickMinesTemp = new StickMine();
                    StickMines = (StickMine[])StickMinesTemp.LoadEnemy(StickMines, content, gamePlayArea,
                                                          Mode[dif][level][6][0], 5, transitionTime - startEnemyStop, levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][6][1], Mode[dif][level][6][2], Mode[dif][level][6][3], Mode[dif][level][6][4]);
                    enemies[6] = StickMines;
                    timespaners[6] = new TimeSpan();

                    //Planes
                    StickPlane StickPlanesTemp = new StickPlane();
                    StickPlanes = (StickPlane[])StickPlanesTemp.LoadEnemy(StickPlanes, content, gamePlayArea,
                                                            Mode[dif][level][7][0], 5, transitionTime - startEnemyStop, transitionTime + startEnemyStop * 4,
                                                            9999999, Mode[dif][level][7][1], Mode[dif][level][7][2], Mode[dif][level][7][3], Mode[dif][level][7][4]);
                    enemies[7] = StickPlanes;
                    timespaners[7] = new TimeSpan();

                    //Jeeps
                    StickJeep StickJeepsTemp = new StickJeep();
                    // Jeeps, tanks and copter gunners pass 9999999 as their third value; copters
                    // pass levelEndTimes[8] there.
                    StickJeeps = (StickJeep[])StickJeepsTemp.LoadEnemy(StickJeeps, content, gamePlayArea,
                                                          Mode[dif][level][8][0], transitionTime + startEnemyStop * 4, 9999999,
                                                          levelEndTimes[level], levelEndTimes[level], Mode[dif][level][8][1], Mode[dif][level][8][2], Mode[dif][level][8][3], Mode[dif][level][8][4]);
                    enemies[8] = StickJeeps;
                    timespaners[8] = new TimeSpan();

                    //Tanks
                    StickTank StickTanksTemp = new StickTank();
                    StickTanks = (StickTank[])StickTanksTemp.LoadEnemy(StickTanks, content, gamePlayArea,
                                                    Mode[dif][level][9][0], transitionTime + startEnemyStop * 4, 9999999, 
                                                    levelEndTimes[level], levelEndTimes[level], Mode[dif][level][9][1], Mode[dif][level][9][2], Mode[dif][level][9][3], Mode[dif][level][9][4]);
                    enemies[9] = StickTanks;
                    timespaners[9] = new TimeSpan();

                    //Copters
                    StickCopter StickCoptersTemp = new StickCopter();
                    StickCopters = (StickCopter[])StickCoptersTemp.LoadEnemy(StickCopters, content, gamePlayArea,
                                                              Mode[dif][level][10][0], transitionTime + startEnemyStop * 4, levelEndTimes[level],
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][10][1], Mode[dif][level][10][2], Mode[dif][level][10][3], Mode[dif][level][10][4]);
                    enemies[10] = StickCopters;
                    timespaners[10] = new TimeSpan();

                    //Copter Gunner
                    StickCopterGunner StickCopterGunnersTemp = new StickCopterGunner();
                    StickCopterGunners = (StickCopterGunner[])StickCopterGunnersTemp.LoadEnemy(StickCopterGunners, content, gamePlayArea,
                                                              Mode[dif][level][11][0], transitionTime + startEnemyStop * 4, 9999999,
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][11][1], Mode[dif][level][11][2], Mode[dif][level][11][3], Mode[dif][level][11][4]);
                    enemies[11] = StickCopterGunners;
                    timespaners[11] = new TimeSpan();

                    //Boat Boss for this level
                    Boss = new Boss(content.Load<Texture2D>("Enemies\\Boss\\lvl8Boss\\lvl8boss_body"),
                                    new Vector2((gamePlayArea.Width) + 987, 65));
                    // The boat boss starts 987 pixels beyond the right edge at y = 65 and moves at
                    // speed 1.
                    Boss.startingPosition = Boss.position;
                    Boss.alive = true;
                    // Health and strength by mode: 1800/20, 2200/25, 2600/30; 2200 and 10 remain
                    // for any other mode.
                    Boss.health = 2200;
                    int bossStrength = 10;
                    if (ScreenManager.mode == 0)
                    {
                        Boss.health = 1800;
                        bossStrength = 20;
                    }
                    if (ScreenManager.mode == 1)
                    {
                        Boss.health = 2200;
                        bossStrength = 25;
                    }
                    if (ScreenManager.mode == 2)
                    {
                        Boss.health = 2600;
                        bossStrength = 30;
                    }
                    Boss.speed = 1;
                    Boss.maxHealth = Boss.health;
                    Boss.startSpawnTime = bossTime;
                    Boss.name = "lvl8Boss";
                    Boss.title = "Level 8 Boss";
                    Boss.hasMultiShot = true;
                    Boss.bossBarrier = gamePlayArea.Width;

                    // This boss has one weapon, and Boss.primaryWeapon and Boss.Weapons[0] are the
                    // same object, so settings made through either name apply to both.
                    Boss.Weapons = new Weapon[1];
                    Boss.primaryWeapon = new Weapon();
                    // The arm's startingPosition is fixed at load from the boss start point plus
                    // (135, 125), e.g. (2402, 190) on a 1280-wide area, and position starts there.
                    Boss.primaryWeapon.startingPosition = new Vector2(Boss.position.X + 135, Boss.position.Y + 125);
                    Boss.primaryWeapon.position = Boss.primaryWeapon.startingPosition;
		            Boss.primaryWeapon.muzzlePosition = new Vector2(-90, 0);

		            Boss.primaryWeapon.MaxProjectiles = 5;
		            Boss.primaryWeapon.numberToFire = 5;
		            // Five grenades per burst out of five slots, with both fire rates set to 0 and
		            // maxFiringDistance 200.
		            Boss.primaryWeapon.projectileFireRate = 0;
		            Boss.primaryWeapon.defaultFiringRate = Boss.primaryWeapon.projectileFireRate;
		            Boss.primaryWeapon.whileFiringRate = 0;
		            Boss.primaryWeapon.hasWeaponSprite = true;
		            Boss.primaryWeapon.maxFiringDistance = 200;
		            Boss.primaryWeapon.sprite = content.Load<Texture2D>("Enemies\\Boss\\lvl8Boss\\lvl8boss_arm");
		            Boss.primaryWeapon.rotation = 0;
                    // The arm sprite has its own texture, center (111, 21) and starting rotation
                    // 0, since hasWeaponSprite is set.
                    Boss.primaryWeapon.center = new Vector2(111, 21);
                    Boss.Weapons[0] = Boss.primaryWeapon;


		            Boss.Weapons[0].projectiles = new Projectile[Boss.Weapons[0].MaxProjectiles];
		            for (int j = 0; j < Boss.Weapons[0].MaxProjectiles; j++)
		            {
			            Boss.Weapons[0].projectiles[j] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\grenade"));
			            Boss.Weapons[0].projectiles[j].speed = 5;
			            Boss.Weapons[0].projectiles[j].strength = bossStrength;                            
		            }
                }
                else if (level == 9)
                {
                    // Slot 2 is the sub, so this turns it off for the first player only; level 10
                    // does the same.
                    Players[0].activateVehicles[2] = false;
                    enemies = new Enemy[lvl9NumofArrays][];
                    timespaners = new TimeSpan[lvl9NumofArrays];
                    

                    //Bombers
                    StickBomber StickBombersTemp = new StickBomber();
                    StickBombers = (StickBomber[])StickBombersTemp.LoadEnemy(StickBombers, content, gamePlayArea,
                                                                Mode[dif][level][0][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                                levelEndTimes[level], Mode[dif][level][0][1], Mode[dif][level][0][2], Mode[dif][level][0][3], Mode[dif][level][0][4]);
                    enemies[0] = StickBombers;
                    timespaners[0] = new TimeSpan();

                    //Planes
                    StickPlane StickPlanesTemp = new StickPlane();
                    StickPlanes = (StickPlane[])StickPlanesTemp.LoadEnemy(StickPlanes, content, gamePlayArea,
                                                            Mode[dif][level][1][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                            levelEndTimes[level], Mode[dif][level][1][1], Mode[dif][level][1][2], 
                                                            Mode[dif][level][1][3], Mode[dif][level][1][4]);
                    enemies[1] = StickPlanes;
                    timespaners[1] = new TimeSpan();

                    //Jeeps
                    StickJeep StickJeepsTemp = new StickJeep();
                    StickJeeps = (StickJeep[])StickJeepsTemp.LoadEnemy(StickJeeps, content, gamePlayArea,
                                                          Mode[dif][level][2][0], 5, levelEndTimes[level] - 5,
                                                          levelEndTimes[level], levelEndTimes[level],
                                                          Mode[dif][level][2][1], Mode[dif][level][2][2], 
                                                          Mode[dif][level][2][3], Mode[dif][level][2][4]);
                    enemies[2] = StickJeeps;
                    timespaners[2] = new TimeSpan();

                    //Tanks
                    StickTank StickTanksTemp = new StickTank();
                    StickTanks = (StickTank[])StickTanksTemp.LoadEnemy(StickTanks, content, gamePlayArea,
                                                      Mode[dif][level][3][0], 5, levelEndTimes[level] - 5,
                                                      levelEndTimes[level], levelEndTimes[level], 
                                                      Mode[dif][level][3][1], Mode[dif][level][3][2], 
                                                      Mode[dif][level][3][3], Mode[dif][level][3][4]);
                    enemies[3] = StickTanks;
                    timespaners[3] = new TimeSpan();

                    //Copters
                    StickCopter StickCoptersTemp = new StickCopter();
                    StickCopters = (StickCopter[])StickCoptersTemp.LoadEnemy(StickCopters, content, gamePlayArea,
                                                              Mode[dif][level][4][0], 5, levelEndTimes[level] - 5,
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][4][1], 
                                                              Mode[dif][level][4][2], Mode[dif][level][4][3], Mode[dif][level][4][4]);
                    enemies[4] = StickCopters;
                    timespaners[4] = new TimeSpan();

                    //Copter Gunner
                    StickCopterGunner StickCopterGunnersTemp = new StickCopterGunner();
                    StickCopterGunners = (StickCopterGunner[])StickCopterGunnersTemp.LoadEnemy(StickCopterGunners, content, gamePlayArea,
                                                              Mode[dif][level][5][0], 5, levelEndTimes[level] - 5,
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][5][1], 
                                                              Mode[dif][level][5][2], Mode[dif][level][5][3], Mode[dif][level][5][4]);
                    enemies[5] = StickCopterGunners;
                    timespaners[5] = new TimeSpan();

                    //Paratroopers
                    StickParatrooper StickParatroopersTemp = new StickParatrooper();
                    // Paratroopers pass levelEndTimes[9] - 10 as their third value where the other
                    // kinds here pass end minus 5.
                    StickParatroopers = (StickParatrooper[])StickParatroopersTemp.LoadEnemy(StickParatroopers, content, gamePlayArea,
                                                                    Mode[dif][level][6][0], 5, levelEndTimes[level] - 10, 
                                                                    levelEndTimes[level], levelEndTimes[level], 
                                                                    Mode[dif][level][6][1], Mode[dif][level][6][2], Mode[dif][level][6][3], Mode[dif][level][6][4]);
                    enemies[6] = StickParatroopers;
                    timespaners[6] = new TimeSpan();                    
                }
                else if (level == 10)
                {
                    // Level 10 has ten kinds, a boss and a transition, and also removes the sub
                    // for the first player.
                    Players[0].activateVehicles[2] = false;
                    
                    enemies = new Enemy[lvl10NumofArrays][];
                    timespaners = new TimeSpan[lvl10NumofArrays];
                    bossTime = levelEndTimes[level];
                    transition = true;
                    // transitionTime equals levelEndTimes[10], the same value as bossTime.
                    transitionTime = levelEndTimes[level];                 
                    
                    //Bombers
                    StickBomber StickBombersTemp = new StickBomber();
                    StickBombers = (StickBomber[])StickBombersTemp.LoadEnemy(StickBombers, content, gamePlayArea,
                                                                Mode[dif][level][0][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                                levelEndTimes[level], Mode[dif][level][0][1], Mode[dif][level][0][2], Mode[dif][level][0][3], Mode[dif][level][0][4]);
                    enemies[0] = StickBombers;
                    timespaners[0] = new TimeSpan();

                    //Planes
                    StickPlane StickPlanesTemp = new StickPlane();
                    StickPlanes = (StickPlane[])StickPlanesTemp.LoadEnemy(StickPlanes, content, gamePlayArea,
                                                            Mode[dif][level][1][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                            levelEndTimes[level], Mode[dif][level][1][1], Mode[dif][level][1][2], 
                                                            Mode[dif][level][1][3], Mode[dif][level][1][4]);
                    enemies[1] = StickPlanes;
                    timespaners[1] = new TimeSpan();

                    //Jeeps
                    StickJeep StickJeepsTemp = new StickJeep();
                    StickJeeps = (StickJeep[])StickJeepsTemp.LoadEnemy(StickJeeps, content, gamePlayArea,
                                                          Mode[dif][level][2][0], 5, levelEndTimes[level] - 5,
                                                          levelEndTimes[level], levelEndTimes[level],
                                                          Mode[dif][level][2][1], Mode[dif][level][2][2], 
                                                          Mode[dif][level][2][3], Mode[dif][level][2][4]);
                    enemies[2] = StickJeeps;
                    timespaners[2] = new TimeSpan();

                    //Tanks
                    StickTank StickTanksTemp = new StickTank();
                    StickTanks = (StickTank[])StickTanksTemp.LoadEnemy(StickTanks, content, gamePlayArea,
                                                      Mode[dif][level][3][0], 5, levelEndTimes[level] - 5,
                                                      levelEndTimes[level], levelEndTimes[level], 
                                                      Mode[dif][level][3][1], Mode[dif][level][3][2], 
                                                      Mode[dif][level][3][3], Mode[dif][level][3][4]);
                    enemies[3] = StickTanks;
                    timespaners[3] = new TimeSpan();

                    //Copters
                    StickCopter StickCoptersTemp = new StickCopter();
                    StickCopters = (StickCopter[])StickCoptersTemp.LoadEnemy(StickCopters, content, gamePlayArea,
                                                              Mode[dif][level][4][0], 5, levelEndTimes[level] - 5,
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][4][1], 
                                                              Mode[dif][level][4][2], Mode[dif][level][4][3], Mode[dif][level][4][4]);
                    enemies[4] = StickCopters;
                    timespaners[4] = new TimeSpan();

                    //Copter Gunner
                    StickCopterGunner StickCopterGunnersTemp = new StickCopterGunner();
                    StickCopterGunners = (StickCopterGunner[])StickCopterGunnersTemp.LoadEnemy(StickCopterGunners, content, gamePlayArea,
                                                              Mode[dif][level][5][0], 5, levelEndTimes[level] - 5,
                                                              levelEndTimes[level], levelEndTimes[level], Mode[dif][level][5][1], 
                                                              Mode[dif][level][5][2], Mode[dif][level][5][3], Mode[dif][level][5][4]);
                    enemies[5] = StickCopterGunners;
                    timespaners[5] = new TimeSpan();

                    //Paratroopers
                    StickParatrooper StickParatroopersTemp = new StickParatrooper();
                    StickParatroopers = (StickParatrooper[])StickParatroopersTemp.LoadEnemy(StickParatroopers, content, gamePlayArea,
                                                                    Mode[dif][level][6][0], 5, levelEndTimes[level] - 10,
                                                                    levelEndTimes[level], levelEndTimes[level], 
                                                                    Mode[dif][level][6][1], Mode[dif][level][6][2], 
                                                                    Mode[dif][level][6][3], Mode[dif][level][6][4]);
                    enemies[6] = StickParatroopers;
                    timespaners[6] = new TimeSpan();

                    //Subs
                    StickSub StickSubsTemp = new StickSub();
                    // Subs start at levelEndTimes[10] + 45 with 9999999 as third value, so their
                    // first value lies past the end value used by the other kinds.
                    StickSubs = (StickSub[])StickSubsTemp.LoadEnemy(StickSubs, content, gamePlayArea,
                                                        Mode[dif][level][7][0], levelEndTimes[level]+45, 9999999, levelEndTimes[level],
                                                        levelEndTimes[level], Mode[dif][level][7][1], Mode[dif][level][7][2], Mode[dif][level][7][3], Mode[dif][level][7][4]);
                    enemies[7] = StickSubs;
                    timespaners[7] = new TimeSpan();

                    //Copter Killer
                    CopterKiller CopterKillersTemp = new CopterKiller();
                    CopterKillers = (CopterKiller[])CopterKillersTemp.LoadEnemy(CopterKillers, content, gamePlayArea,
                                                                Mode[dif][level][8][0], 5, levelEndTimes[level] - 5, levelEndTimes[level],
                                                                levelEndTimes[level], Mode[dif][level][8][1], Mode[dif][level][8][2], Mode[dif][level][8][3], Mode[dif][level][8][4]);
                    enemies[8] = CopterKillers;
                    timespaners[8] = new TimeSpan();

                    //Mines
                    StickMine StickMinesTemp = new StickMine();
                    StickMines = (StickMine[])StickMinesTemp.LoadEnemy(StickMines, content, gamePlayArea,
                                                          Mode[dif][level][9][0], levelEndTimes[level], 9999999, levelEndTimes[level],
                                                          levelEndTimes[level], Mode[dif][level][9][1], Mode[dif][level][9][2], Mode[dif][level][9][3], Mode[dif][level][9][4]);
                    // Mines are laid out left to right 50 pixels apart; xSpacing grows before it
                    // is used, so the first mine sits at x = 50, the second at 100.
                    int xSpacing = 0;
                    foreach (StickMine mine in StickMines)
                    {
                        xSpacing += 50;
                        // chainToUse selects start depth and lvl10FinalPos: 60 gives Height + 170
                        // and Height - 30, 120 gives +135 and -65, 180 or 240 give +100 and -100.
                        // On a 720-high area a 60 mine starts at y = 890 with final 690. Any other
                        // value keeps the position LoadEnemy gave.
                        if (mine.chainToUse == 60)
                        {
                            mine.position.X = xSpacing;
                            mine.position.Y = gamePlayArea.Height + 170;
                            mine.lvl10FinalPos = gamePlayArea.Height - 30;                            
                        }
                        else if (mine.chainToUse == 120)
                        {
                            mine.position.X = xSpacing;
                            mine.position.Y = gamePlayArea.Height + 135;
                            mine.lvl10FinalPos = gamePlayArea.Height - 65;
                        }
                        else if (mine.chainToUse == 180 || mine.chainToUse == 240)
                        {
                            mine.position.X = xSpacing;
                            mine.position.Y = gamePlayArea.Height + 100;
                            mine.lvl10FinalPos = gamePlayArea.Height - 100;
                        }
                        // startingPosition and rect are reset for every mine whichever branch ran;
                        // rect is a 44 by 44 box centred on position, e.g. (28, 868) for a mine at
                        // (50, 890).
                        mine.startingPosition = mine.position;
                        mine.rect = new Rectangle((int)mine.position.X - 22, (int)mine.position.Y - 22, 44, 44);
                    }
                    enemies[9] = StickMines;
                    timespaners[9] = new TimeSpan();

                    //Boss for this level
                    Boss = new Boss(content.Load<Texture2D>("Enemies\\Boss\\lvl10Boss\\lvl10boss_fort"),
                                    new Vector2((gamePlayArea.Width) + 50, gamePlayArea.Height - 700));
                    // The fortress boss starts 50 past the right edge and 700 above the bottom,
                    // e.g. (1330, 20) on a 1280 by 720 area.
                    Boss.startingPosition = Boss.position;
                    Boss.alive = true;
                    Boss.hasMultiShot = true;                    

                    // Health is assigned only for modes 0 to 2 (2500, 3000, 3500) with strength 5,
                    // 8 or 10; any other mode keeps the health the Boss object was created with
                    // and strength 10.
                    int bossStrength = 10;
                    if (ScreenManager.mode == 0)
                    {
                        Boss.health = 2500;
                        bossStrength = 5;
                    }
                    if (ScreenManager.mode == 1)
                    {
                        Boss.health = 3000;
                        bossStrength = 8;
                    }
                    if (ScreenManager.mode == 2)
                    {
                        Boss.health = 3500;
                        bossStrength = 10;
                    }
                    Boss.speed = 5;
                    Boss.maxHealth = Boss.health;
                    Boss.startSpawnTime = bossTime;
                    Boss.name = "lvl10Boss";
                    Boss.title = "Lord Double Hockey Sticks!";
                    // This boss's barrier is 20 pixels past the right edge, unlike the earlier
                    // bosses whose barrier is the width itself.
                    Boss.bossBarrier = gamePlayArea.Width + 20;

                    Boss.Weapons = new Weapon[3];
                    
                    // Weapon 0 fires bursts of three, rate 1500 normally and 600 while firing; its
                    // projectiles are loaded further down.
                    Weapon laser = new Weapon();                    
                    laser.muzzlePosition = new Vector2(15, 65);
                    laser.whileFiringRate = 600;
		            laser.projectileFireRate = 1500;
		            laser.defaultFiringRate = laser.projectileFireRate;
                    laser.numberToFire = 3;
                    Boss.Weapons[0] = laser;

                    //Guns where the tank wheels used to be 
                    Weapon bossWeaponMiniGunLeft = new Weapon();                    
                    // The two mini-guns are placed from the boss start point plus (50, 300) and
                    // (50, 650), e.g. (1380, 320) and (1380, 670); both share the minigun sprite
                    // with center (100, 30).
                    bossWeaponMiniGunLeft.startingPosition = new Vector2(Boss.position.X + 50, Boss.position.Y + 300);
                    bossWeaponMiniGunLeft.position = bossWeaponMiniGunLeft.startingPosition;
		            bossWeaponMiniGunLeft.muzzlePosition = new Vector2(0, 0);
		            bossWeaponMiniGunLeft.MaxProjectiles = 10;		            
                    bossWeaponMiniGunLeft.numberToFire = 5;
		            // The left gun fires every 2000 by default, the right every 3000; both use 100
		            // while firing, five per burst, from ten projectile slots.
		            bossWeaponMiniGunLeft.projectileFireRate = 2000;
		            bossWeaponMiniGunLeft.defaultFiringRate = bossWeaponMiniGunLeft.projectileFireRate;
		            bossWeaponMiniGunLeft.whileFiringRate = 100;
		            bossWeaponMiniGunLeft.hasWeaponSprite = true;		            
		            bossWeaponMiniGunLeft.sprite = content.Load<Texture2D>("Enemies\\Boss\\lvl10Boss\\m55minigun");
		            bossWeaponMiniGunLeft.rotation = 0;
		            bossWeaponMiniGunLeft.center = new Vector2(100,30);
		            Boss.Weapons[1] = bossWeaponMiniGunLeft;

                    Weapon bossWeaponMiniGunRight = new Weapon();                    
                    bossWeaponMiniGunRight.startingPosition = new Vector2(Boss.position.X + 50, Boss.position.Y + 650);
                    bossWeaponMiniGunRight.position = bossWeaponMiniGunRight.startingPosition;
                    bossWeaponMiniGunRight.muzzlePosition = new Vector2(0, 0);
		            bossWeaponMiniGunRight.MaxProjectiles = 10;		            
                    bossWeaponMiniGunRight.numberToFire = 5;
		            bossWeaponMiniGunRight.projectileFireRate = 3000;
		            bossWeaponMiniGunRight.defaultFiringRate = bossWeaponMiniGunRight.projectileFireRate;
		            bossWeaponMiniGunRight.whileFiringRate = 100;
		            bossWeaponMiniGunRight.hasWeaponSprite = true;
		            bossWeaponMiniGunRight.sprite = content.Load<Texture2D>("Enemies\\Boss\\lvl10Boss\\m55minigun");
		            bossWeaponMiniGunRight.rotation = 0;
		            bossWeaponMiniGunRight.center = new Vector2(100, 30);
		            Boss.Weapons[2] = bossWeaponMiniGunRight;


		            // Starting at 1 arms only the two mini-guns, each with MaxProjectiles (10)
		            // small circle bombs at speed 5 and bossStrength.
		            for (int i = 1; i < Boss.Weapons.Length; i++)
		            {
			            Boss.Weapons[i].projectiles = new Projectile[Boss.Weapons[i].MaxProjectiles];
			            for (int j = 0; j < Boss.Weapons[i].MaxProjectiles; j++)
			            {
				            Boss.Weapons[i].projectiles[j] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\circlebomb_small"));
				            Boss.Weapons[i].projectiles[j].speed = 5;
				            Boss.Weapons[i].projectiles[j].strength = bossStrength;
			            }
		            }		            
                                        
		            // Weapon 0 gets five seeker missiles at speed 8 with strength bossStrength +
		            // 5, e.g. 13 on mode 1.
		            Boss.Weapons[0].MaxProjectiles = 5;
		            Boss.Weapons[0].projectiles = new Projectile[Boss.Weapons[0].MaxProjectiles];
		            for (int j = 0; j < Boss.Weapons[0].MaxProjectiles; j++)
		            {
			            Boss.Weapons[0].projectiles[j] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\seekerMissile"));
			            Boss.Weapons[0].projectiles[j].speed = 8;
			            Boss.Weapons[0].projectiles[j].strength = bossStrength+5;
		            }
                }
            } 

            // Twenty death-display textures in full and small size, so both name arrays need at
            // least 20 entries; the 20 display objects are created empty for reuse.
            enemyDeathDisplayTextures = new Texture2D[20];
            enemyDeathDisplayTexturesSmall = new Texture2D[20];
            for (int i = 0; i < 20; i++)
            {
                enemyDeathDisplayTextures[i] = content.Load<Texture2D>(enemyDeathDisplayTextureNames[i]);
                enemyDeathDisplayTexturesSmall[i] = content.Load<Texture2D>(enemyDeathDisplayTextureSmallNames[i]);
            }
            enemyDeathDisplays = new EnemyDeathDisplay[20];
            for (int i = 0; i < 20; i++)
            {
                enemyDeathDisplays[i] = new EnemyDeathDisplay();
            }
            
            //Upgrade stuff************************************************
            //Upgrades/health/repair kit
            upgradeObjects = new UpgradeObject[4][];
            // Four upgrade kinds with five reusable objects each.
            healthUpgrades = new HealthUpgrade[5];            
            ammoUpgrades = new AmmoUpgrade[5];            
            nukeUpgrades = new NukeUpgrade[5];
            airStrikeUpgrades = new AirStrikeUpgrade[5];
            for (int x = 0; x < 5; x++)
            {
                healthUpgrades[x] = new HealthUpgrade(content.Load<Texture2D>("Upgrades\\health"));
                ammoUpgrades[x] = new AmmoUpgrade(content.Load<Texture2D>("Upgrades\\ammo"),
                                                    content.Load<Texture2D>("Upgrades\\ammoFalling"));
                // Ammo and nuke pickups use a parachute and have a second, falling texture; health
                // and air strike pickups have one texture and do not set the flag.
                ammoUpgrades[x].usingParachute = true;

                nukeUpgrades[x] = new NukeUpgrade(content.Load<Texture2D>("Upgrades\\nuke"),
                                                    content.Load<Texture2D>("Upgrades\\nukeFalling"));
                nukeUpgrades[x].usingParachute = true;
                airStrikeUpgrades[x] = new AirStrikeUpgrade(content.Load<Texture2D>("Upgrades\\airStrike"));
            }
            // upgradeObjects[kind][slot] with kind 0 health, 1 ammo, 2 nuke, 3 air strike; each
            // inner array is the same object as its typed field. Through array covariance, storing
            // a different upgrade type into one of these inner arrays throws
            // ArrayTypeMismatchException.
            upgradeObjects[0] = healthUpgrades;
            upgradeObjects[1] = ammoUpgrades;
            upgradeObjects[2] = nukeUpgrades;
            upgradeObjects[3] = airStrikeUpgrades;

            // The two background textures come from the same asset and are drawn in the two
            // side-by-side rectangles set up at the top; survival picks the asset by
            // ScreenManager.survivalMode.
            if (level == 0)
            {
                backgroundTexture1 = content.Load<Texture2D>(survivalModeTextureNames[ScreenManager.survivalMode]);
                backgroundTexture2 = content.Load<Texture2D>(survivalModeTextureNames[ScreenManager.survivalMode]);
            }
            else
            {
                backgroundTexture1 = content.Load<Texture2D>(backgroundTextureNames[level]);
                backgroundTexture2 = content.Load<Texture2D>(backgroundTextureNames[level]);
            }
            
            // Boss levels load a boss background indexed by level / 2, e.g. level 6 reads
            // bossbackgroundTextureNames[3]; level 0 is excluded because 0 % 2 is also 0.
            if (level % 2 == 0 && level  != 0)
            {
                bossbackgroundTexture = content.Load<Texture2D>(bossbackgroundTextureNames[level/2]);
            }
            
            // Only levels 6 and 8 load the tank, transition scenery and post-transition
            // backgrounds here; both post-transition textures use the same asset.
            if (level == 6)
            {
                transitionTank = content.Load<Texture2D>("Vehicles\\Tank\\tankwTurret");
                transitionTexture = content.Load<Texture2D>("Background Images\\beach_transition2");
                afterTransitionBG1 = content.Load<Texture2D>("Background Images\\florida_bg");
                afterTransitionBG2 = content.Load<Texture2D>("Background Images\\florida_bg");
            }
            if (level == 8)
            {
                transitionTank = content.Load<Texture2D>("Vehicles\\Tank\\tankwTurret");
                transitionTexture = content.Load<Texture2D>("Background Images\\dcbeach_transition");
                afterTransitionBG1 = content.Load<Texture2D>("Background Images\\dc_bg");
                afterTransitionBG2 = content.Load<Texture2D>("Background Images\\dc_bg");
            }

            // Starts the sound of the first player's current vehicle; it comes after the survival
            // branches, so it uses the vehicle they picked.
            AudioManager.PlayVehicleCue(Players[0].Vehicles[Players[0].currentVehicle].audioCue);

            // Loading spans a long stretch of real time; ResetElapsedTime keeps that time from
            // being counted as one large step, which with a fixed time step would otherwise make
            // the game run catch-up updates.
            ScreenManager.Game.ResetElapsedTime();
        }
        #endregion
    }
}
