using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
namespace TankGameSpace
{
    /// <summary>
    /// Ground enemy that drives in from the right edge and fires bombs; its health and score value
    /// rise with ScreenManager.mode.
    /// </summary>
    class StickJeep : Enemy
    {
        #region Initialization
        public StickJeep(Texture2D stickJeepTexture, Rectangle gamePlayArea)
        {
            random = new Random();
            // LoadEnemy builds this many jeeps per load.
            numberOfEnemy = 3;
            // Modes 0, 1 and 2 set the stats; any other value leaves health, defaultHealth and
            // pointValue as set by Enemy.
            if (ScreenManager.mode == 0)
            {
                health = 12;
                defaultHealth = 12;
                pointValue = 100;
            }
            else if (ScreenManager.mode == 1)
            {
                health = 18;
                defaultHealth = 18;
                pointValue = 125;
            }
            else if (ScreenManager.mode == 2)
            {
                health = 22;
                defaultHealth = 22;
                pointValue = 150;
            }

            groundLevel = gamePlayArea.Height - 100;
            sprite = stickJeepTexture;

            // Starts 10 pixels past the right edge, resting on a ground line 100 pixels above the
            // play area bottom.
            startingPosition = new Vector2(gamePlayArea.Width + 10, groundLevel - sprite.Height);
            position = startingPosition;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 8;
            // Created inactive; spawn timing decides when each jeep enters play.
            alive = false;
            name = "stickJeep";
            description = "groundVehicle";

            rect = new Rectangle((int)position.X, (int)position.Y,
                sprite.Width, sprite.Height);

            // The pixel colours are copied out of the texture, sized width times height to hold
            // every pixel.
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData(textureData);

            Weapons = new Weapon[1];

            primaryWeapon = new Weapon();

            Weapons[0] = primaryWeapon;

            primaryWeapon.position = position;
            // Muzzle offset is in sprite pixels.
            primaryWeapon.muzzlePosition = new Vector2(61, 12);
            primaryWeapon.MaxProjectiles = 5;
            primaryWeapon.projectileFireRate = 1200;

        }
        public StickJeep()
        {
        }
        #endregion

        #region Update and Draw

        public override void MoveEnemy()
        {
            base.MoveEnemy();
        }
        /// <summary>
        /// Loads enemy data
        /// </summary>
        /// <param name="enemies">The enemy array that will hold the loaded enemy information</param>
        /// <param name="content">The ContentManager required to load textures</param>
        /// <param name="gamePlayArea">A Rectangle containing the bounds of the game playing area</param>
        /// <param name="speed">Enemy speed</param>
        /// <param name="startSpawnTime1">Enemy spawn start for level subphase 1</param>
        /// <param name="endSpawnTime1">Enemy spawn end for level subphase 1</param>
        /// <param name="startSpawnTime2">Enemy spawn start for level subphase 2</param>
        /// <param name="endSpawnTime2">Enemy spawn end for level subphase 2</param>
        /// <param name="deployRateLowerBounds">Lower bounds for deploy rate or how often the enemies are deployed</param>
        /// <param name="deployRateUpperBounds">Upper bounds for deploy rate or how often the enemies are deployed</param>
        /// <param name="projectileSpeed">Velocity of projectiles fired at player</param>
        /// <param name="projectileStrength">Damage of projectile when fired at player</param>
        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content,
            Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2,
            int endSpawnTime2, float deployRateLowerBounds, 
            float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {
            // The array passed in is replaced, so callers must use the returned array.
            enemies = new StickJeep[numberOfEnemy];

            for (int i = 0; i < numberOfEnemy; i++)
            {
                // Each jeep gets its own Random and ignores the speed set in its constructor,
                // since the loop below overwrites it.
                enemies[i] = new StickJeep(content.Load<Texture2D>("Enemies\\StickJeep\\jeep"), gamePlayArea);
            }

            foreach (StickJeep enemy in enemies)
            {
                enemy.deployLowerBounds = deployRateLowerBounds;
                enemy.deployUpperBounds = deployRateUpperBounds;
                enemy.speed = speed;
                enemy.startSpawnTime = startSpawnTime1;
                enemy.endSpawnTime = endSpawnTime1;
                enemy.startSpawnTime2 = startSpawnTime2;
                enemy.endSpawnTime2 = endSpawnTime2;

                // Projectiles are made up front to fill MaxProjectiles, set to 5 in the
                // constructor.
                enemy.primaryWeapon.projectiles = new Projectile[enemy.primaryWeapon.MaxProjectiles];
                enemy.primaryWeapon.maxFiringDistance = 200;

                for (int i = 0; i < enemy.primaryWeapon.MaxProjectiles; i++)
                {
                    enemy.primaryWeapon.projectiles[i] = new Projectile(
                        content.Load<Texture2D>("Enemies\\Weapons\\circlebomb"));
                    enemy.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    enemy.primaryWeapon.projectiles[i].strength = projectileStrength;
                    enemy.primaryWeapon.projectiles[i].firingDistance = enemy.primaryWeapon.maxFiringDistance;
                }
                // Each jeep picks its own deploy rate between the bounds and truncates it to an
                // int; with bounds 1000 and 2000 and a roll of 0.5 it gets 1500.
                enemy.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds,
                    (float)enemy.random.NextDouble());
            }

            return enemies;
        }

        #endregion
    }
}
