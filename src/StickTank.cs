using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace TankGameSpace
{
    class StickTank : Enemy
    {
        /// <summary>
        /// Constructor for StickTank, inherites all methods from Enemy class
        /// </summary>
        /// <param name="stickTankTexture">Sprite to be used with the vehicle</param>
        /// <param name="gamePlayArea">The gamePlayArea calculated by displaying the viewport adaptor</param>
        public StickTank(Texture2D stickTankTexture, Rectangle gamePlayArea)
        {

            random = new Random();
            numberOfEnemy = 3;

            // Only the three listed modes set health and points; any other mode value leaves them
            // unset here.
            if (ScreenManager.mode == (int)GameMode.easy)
            {
                
                health = 40;
                defaultHealth = 40;
                pointValue = 125;
            }
            else if (ScreenManager.mode == (int)GameMode.medium)
            {
                health = 50;
                defaultHealth = 50;
                pointValue = 150;
            }
            else if (ScreenManager.mode == (int)GameMode.hard )
            {
                health = 75;
                defaultHealth = 75;
                pointValue = 175;
            }
            
            // This ground line is used only to derive the starting Y below, before groundLevel is
            // reassigned to 100.
            groundLevel = gamePlayArea.Height - 100;

            sprite = stickTankTexture;
            // Y puts the sprite's bottom 10 pixels below the ground line, e.g. height 720 and a
            // 40-pixel sprite give 620 - 40 + 10 = 590.
            startingPosition = new Vector2(gamePlayArea.Width + 10, groundLevel - sprite.Height + 10);
            position = startingPosition;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);

            velocity = Vector2.Zero;
            speed = 8;
            alive = false;

            name = "stickTank";
            description = "groundVehicle";

            groundLevel = 100;

            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);


            // One Color per pixel, so GetData copies the full sprite.
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData(textureData);

            Weapons = new Weapon[1];

            primaryWeapon = new Weapon();
            Weapons[0] = primaryWeapon;

            // The turret mount sits at the tank's horizontal middle, 5 pixels below its top edge.
            primaryWeapon.startingPosition = new Vector2((position.X + sprite.Width / 2), position.Y + 5);
            primaryWeapon.position = primaryWeapon.startingPosition;

            primaryWeapon.MaxProjectiles = 5;
            
            primaryWeapon.projectileFireRate = 3000;

            primaryWeapon.hasWeaponSprite = true;
            
        }

        public StickTank() { }

        /// <summary>
        /// Creates the enemies of this type and sets their spawn times, deploy rate and projectile values
        /// </summary>
        /// <param name="enemies">the array containing all enemies of StickTank type</param>
        /// <param name="content">the content manager to load the vehicle</param>
        /// <param name="speed">the speed of the vehicle</param>
        /// <param name="projectileSpeed">the speed of the projectiles</param>
        /// <param name="projectileStrength">the strength of the projectiles</param>
        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {
            // Sized by this instance's numberOfEnemy, which the texture constructor sets to 3.
            enemies = new StickTank[numberOfEnemy];

            for (int i = 0; i < numberOfEnemy; i++)
            {


                enemies[i] = new StickTank(content.Load<Texture2D>((@"Enemies\StickTank\stickTank_body2")), gamePlayArea);
            }
            //step through each enemy
            foreach (StickTank p in enemies)
            {
                p.deployLowerBounds = deployRateLowerBounds;
                p.deployUpperBounds = deployRateUpperBounds;
                p.speed = speed;
                p.startSpawnTime = startSpawnTime1;
                p.endSpawnTime = endSpawnTime1;
                p.startSpawnTime2 = startSpawnTime2;
                p.endSpawnTime2 = endSpawnTime2;
                // Only MaxProjectiles (5) was set in the constructor, so the pool is allocated
                // here and filled by the loop below.
                p.primaryWeapon.projectiles = new Projectile[p.primaryWeapon.MaxProjectiles];
                p.primaryWeapon.sprite = content.Load<Texture2D>((@"Enemies\StickTank\stickTank_turret2"));
                p.primaryWeapon.rotation = 0;
                // The pivot is the turret sprite's right-middle point, so rotation swings the
                // barrel about its right end.
                p.primaryWeapon.center = new Vector2(p.primaryWeapon.sprite.Width, p.primaryWeapon.sprite.Height / 2);

                

                for (int i = 0; i < p.primaryWeapon.MaxProjectiles; i++)
                {

                    // Unlike the bomber, these missiles get no water flag here.
                    p.primaryWeapon.projectiles[i] = new Projectile(content.Load<Texture2D>((@"Enemies\Weapons\tank_missile")));
                    p.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    p.primaryWeapon.projectiles[i].strength = projectileStrength;
                }
                
                // Truncated interpolation between the bounds, e.g. 1000 and 3000 with a roll of
                // 0.5 give 2000.
                p.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)p.random.NextDouble());

            }

            


            return enemies;

        }



    }
}
