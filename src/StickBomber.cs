/*
 * Builds the bomber enemy and its bomb pool. The texture constructor sets health and score by
 * difficulty mode, places the plane just past the right edge at a random height, and gives it one
 * multi-shot weapon. LoadEnemy then creates a fresh set of these planes, copies the shared spawn
 * windows and deploy bounds onto each, fills each weapon's projectile pool, and rolls a per-plane
 * deploy rate. The array argument is replaced, so callers must use the returned array.
 */
using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace TankGameSpace
{
    class StickBomber : Enemy
    {
        /// <summary>
        /// Instantiates a new stickbomber plane with multishot bombs that can hit ships
        /// </summary>
        /// <param name="stickBomberTexture">The sprite of the vehicle</param>
        /// <param name="gamePlayArea">The boundaries of the display area adaptor size</param>
        public StickBomber(Texture2D stickBomberTexture, Rectangle gamePlayArea)
        {
            numberOfEnemy = 3;
            random = new Random();

            // Health, defaultHealth and pointValue are only set for the three listed modes; any
            // other mode value leaves them unset by this constructor.
            if (ScreenManager.mode == (int)GameMode.easy)
            {
                health = 75;
                defaultHealth = 75;
                pointValue = 200;
            }
            else if (ScreenManager.mode == (int)GameMode.medium)
            {
                health = 100;
                defaultHealth = 100;
                pointValue = 250;
            }
            else if (ScreenManager.mode == (int)GameMode.hard)
            {
                health = 125;
                defaultHealth = 125;
                pointValue = 300;
            }
            enemyLowerBounds = (float)0.12;
            enemyUpperBounds = (float)0.15;

            // X starts 10 pixels beyond the right edge so the plane begins off screen; Y is a
            // random point between 12% and 15% of the play height, e.g. height 600 and a roll of
            // 0.5 gives Lerp(72, 90, 0.5) = 81.
            startingPosition = new Vector2(gamePlayArea.Width + 10, MathHelper.Lerp(gamePlayArea.Height * enemyLowerBounds, gamePlayArea.Height * enemyUpperBounds, (float)random.NextDouble()));
            position = startingPosition;
            sprite = stickBomberTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);

            velocity = Vector2.Zero;
            speed = 8;
            alive = false;
            canFlip = false;
            hasMultiShot = true;
            name = "stickBomber";

            groundLevel = 100;
            rotation = 0.0f;

            
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);

            
            // The array is sized to exactly one Color per pixel so GetData copies the whole
            // sprite, row by row.
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData(textureData);

            Weapons = new Weapon[1];

            primaryWeapon = new Weapon();
            Weapons[0] = primaryWeapon;

            primaryWeapon.position = position;
         

            // The muzzle offset is relative to the plane rather than an absolute screen position.
            primaryWeapon.muzzlePosition = new Vector2(75, 55);
            primaryWeapon.MaxProjectiles = 10;
            primaryWeapon.numberToFire = 5;
            
            primaryWeapon.projectileFireRate = 3000;
            // Keeps a copy of the normal 3000 rate next to the faster whileFiringRate of 250 used
            // during a volley.
            primaryWeapon.defaultFiringRate = primaryWeapon.projectileFireRate;
            primaryWeapon.whileFiringRate = 250;

            primaryWeapon.canShootInWater = true;
        }

        public StickBomber() { }


        /// <summary>
        /// Creates the enemies of this type and sets their spawn times, deploy rate and projectile values
        /// </summary>
        /// <param name="enemies">The array containing all enemies of StickBomber type</param>
        /// <param name="content">The content manager to load the vehicle</param>
        /// <param name="speed">the speed of the vehicle</param>
        /// <param name="projectileSpeed">the speed of the projectiles</param>
        /// <param name="projectileStrength">the strength of the projectiles</param>
        public override Enemy[] LoadEnemy(Enemy[] enemies,ContentManager content,Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {
            // The array size comes from this instance's numberOfEnemy, which the texture
            // constructor sets to 3.
            enemies = new StickBomber[numberOfEnemy];

            for (int i = 0; i < numberOfEnemy; i++)
            {


                // ContentManager caches assets by name, so every plane shares one loaded bomber
                // texture.
                enemies[i] = new StickBomber(content.Load<Texture2D>((@"Enemies\StickBomber\bomber")), gamePlayArea);
            }
            //step through each enemy
            foreach (StickBomber p in enemies)
            {
                p.deployLowerBounds = deployRateLowerBounds;
                p.deployUpperBounds = deployRateUpperBounds;
                p.speed = speed;
                p.startSpawnTime = startSpawnTime1;
                p.endSpawnTime = endSpawnTime1;
                p.startSpawnTime2 = startSpawnTime2;
                p.endSpawnTime2 = endSpawnTime2;
                // The constructor only sets MaxProjectiles (10), so the pool must be allocated
                // here before the loop below fills each slot.
                p.primaryWeapon.projectiles = new Projectile[p.primaryWeapon.MaxProjectiles];
                

                for (int i = 0; i < p.primaryWeapon.MaxProjectiles; i++)
                {

                    p.primaryWeapon.projectiles[i] = new Projectile(content.Load<Texture2D>((@"Enemies\Weapons\stickBomberBomb")));
                    p.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    p.primaryWeapon.projectiles[i].strength = projectileStrength;
                    // Each bomb copies the weapon's water flag, which the constructor set to true.
                    p.primaryWeapon.projectiles[i].canMoveProjectileInWater = p.primaryWeapon.canShootInWater;
                }

                // The cast truncates the interpolated value, e.g. bounds 2000 and 5000 with a roll
                // of 0.25 give 2750; each plane uses its own Random, so rates differ per plane.
                p.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)p.random.NextDouble());

            }


            return enemies;

        }


    }
}
