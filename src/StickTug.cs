using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    /// <summary>
    /// A boat enemy with fixed health and points regardless of difficulty. Its flip flag is
    /// enabled.
    /// </summary>
    class StickTug : Enemy
    {
        /// <summary>
        /// Construcor for the StickTug 
        /// </summary>
        /// <param name="stickTugTexture">The sprite for the StickTug to use</param>
        /// <param name="gamePlayArea">Play area as calculated by the display area adaptor</param>
        public StickTug(Texture2D stickTugTexture, Rectangle gamePlayArea)
        {

            numberOfEnemy = 4;

            random = new Random();

            health = 10;
            defaultHealth = 10;
            pointValue = 5;
         
            

            // These bounds are set, but the start height below uses a fixed half of the play area
            // height instead.
            enemyLowerBounds = (float)0.2;
            enemyUpperBounds = (float)0.3;


            // The tug starts 10 pixels past the right edge, at mid height. For a 720 tall area, Y
            // = 360.
            startingPosition = new Vector2(gamePlayArea.Width + 10, gamePlayArea.Height * (float)0.50);
            position = startingPosition;
            sprite = stickTugTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);

            velocity = Vector2.Zero;
            speed = 8;
            alive = false;
            canFlip = true;

            name = "stickTug";

            groundLevel = 100;
            rotation = 0.0f;


            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);


            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData(textureData);

            Weapons = new Weapon[1];

            primaryWeapon = new Weapon();
            Weapons[0] = primaryWeapon;


            // Vector2 is copied here, so the weapon keeps this value until it is moved separately.
            primaryWeapon.position = position;
            primaryWeapon.muzzlePosition = new Vector2(15, 30);
            primaryWeapon.MaxProjectiles = 5;

            // The fire rate is random per tug, between 1000 and 1750, truncated to int.
            primaryWeapon.projectileFireRate = (int)MathHelper.Lerp(1000, 1750, (float)random.NextDouble());


        }

        public StickTug() { }

        /// <summary>
        /// This override adds nothing to the Enemy movement.
        /// </summary>
        public override void MoveEnemy()
        {
            base.MoveEnemy();
        }

        /// <summary>
        /// Creates the enemies of this type and sets their spawn times, deploy rate and projectile values
        /// </summary>
        /// <param name="enemies">The array containing all enemies of StickTug type</param>
        /// <param name="content">The content manager to load the vehicle</param>
        /// <param name="speed">The speed of the vehicle</param>
        /// <param name="projectileSpeed">The speed of the projectiles</param>
        /// <param name="projectileStrength">The strength of the projectiles</param>
        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {
            // The passed array is replaced with numberOfEnemy (4) new tugs.
            enemies = new StickTug[numberOfEnemy];

            for (int i = 0; i < numberOfEnemy; i++)
            {


                enemies[i] = new StickTug(content.Load<Texture2D>((@"Enemies\StickTug\tug2")), gamePlayArea);
            }
            //step through each enemy
            foreach (StickTug p in enemies)
            {
                p.deployLowerBounds = deployRateLowerBounds;
                p.deployUpperBounds = deployRateUpperBounds;
                p.speed = speed;
                p.startSpawnTime = startSpawnTime1;
                p.endSpawnTime = endSpawnTime1;
                p.startSpawnTime2 = startSpawnTime2;
                p.endSpawnTime2 = endSpawnTime2;
                p.primaryWeapon.projectiles = new Projectile[p.primaryWeapon.MaxProjectiles];



                for (int i = 0; i < p.primaryWeapon.MaxProjectiles; i++)
                {

                    p.primaryWeapon.projectiles[i] = new Projectile(content.Load<Texture2D>((@"Enemies\Weapons\stickBoatBomb")));
                    p.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    p.primaryWeapon.projectiles[i].strength = projectileStrength;
                }

                // The deploy rate is random between the caller's bounds, truncated to int.
                p.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)p.random.NextDouble());

            }

            return enemies;

        }


    }
}
