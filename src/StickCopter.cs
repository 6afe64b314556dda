/*
 * Defines the copter enemy. Its constructor sets health and point value by ScreenManager.mode,
 * picks a spawn point just past the right edge, and gives it one weapon. LoadEnemy then builds the
 * copters, copies in the speed, spawn windows and deploy range it is given, fills each weapon with
 * missiles, and rolls each copter's deploy rate. LoadEnemy's loop relies on the constructor having
 * created primaryWeapon.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    /// <summary>
    /// Small helicopter that flies in from the right edge at a random height and fires missiles
    /// that home in on the player; its health and score value rise with ScreenManager.mode.
    /// </summary>
    class StickCopter : Enemy
    {
        public StickCopter(Texture2D stickCopterTexture, Rectangle gamePlayArea)
        {
            numberOfEnemy = 3;
            random = new Random();

            // A mode outside these three sets none of health, defaultHealth or pointValue here.
            if (ScreenManager.mode == (int)GameMode.easy)
            {
                health = 10;
                defaultHealth = 10;
                pointValue = 150;
            }
            else if (ScreenManager.mode == (int)GameMode.medium)
            {
                health = 15;
                defaultHealth = 15;
                pointValue = 175;
            }
            else if (ScreenManager.mode == (int)GameMode.hard)
            {
                health = 20;
                defaultHealth = 20;
                pointValue = 200;
            }

            // The spawn code picks the height between these fractions of the play area.
            enemyLowerBounds = 0.15f;
            enemyUpperBounds = 0.4f;
            // Example: in an 800 by 600 play area, X is 810, just off screen, and Y is between 90
            // and 240. A roll of 0.5 gives a Y of 165.
            startingPosition = new Vector2(gamePlayArea.Width + 10, MathHelper.Lerp(gamePlayArea.Height * enemyLowerBounds, gamePlayArea.Height * enemyUpperBounds, (float)random.NextDouble()));
            position = startingPosition;

            sprite = stickCopterTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 4;
            alive = false;
            name = "stickCopter";
            groundLevel = 100;
            rotation = 0f;

            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
            // The array needs one Color per pixel, width times height, for GetData to fill it row
            // by row.
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData(textureData);

            // Weapons[0] and primaryWeapon refer to the same object, so a change through either
            // one shows in both.
            Weapons = new Weapon[1];
            primaryWeapon = new Weapon();
            Weapons[0] = primaryWeapon;
            primaryWeapon.position = position;
            // Missiles leave from under the copter's nose.
            primaryWeapon.muzzlePosition = new Vector2(10, sprite.Height / 2);
            primaryWeapon.MaxProjectiles = 3;
            primaryWeapon.projectileFireRate = 2500;
            // Keeps a copy of the starting rate of 2500.
            primaryWeapon.defaultFiringRate = primaryWeapon.projectileFireRate;
        }

        /// <summary>
        /// Sets nothing here, so an instance made this way has no sprite and no weapon.
        /// </summary>
        public StickCopter()
        {
        }

        /// <summary>
        /// The incoming array is not read: it builds numberOfEnemy new copters.
        /// </summary>
        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {
            // The element type is StickCopter, so the foreach below can cast each entry to
            // StickCopter.
            enemies = new StickCopter[numberOfEnemy];
            for (int i = 0; i < numberOfEnemy; i++)
            {
                enemies[i] = new StickCopter(content.Load<Texture2D>("Enemies\\StickCopter\\stickCopter"), gamePlayArea);
            }

            foreach (StickCopter copter in enemies)
            {
                copter.deployLowerBounds = deployRateLowerBounds;
                copter.deployUpperBounds = deployRateUpperBounds;
                // Replaces the speed of 4 that the constructor set.
                copter.speed = speed;
                copter.startSpawnTime = startSpawnTime1;
                copter.endSpawnTime = endSpawnTime1;
                copter.startSpawnTime2 = startSpawnTime2;
                copter.endSpawnTime2 = endSpawnTime2;

                // Sized from MaxProjectiles, which the constructor set to 3.
                copter.primaryWeapon.projectiles = new Projectile[copter.primaryWeapon.MaxProjectiles];
                for (int i = 0; i < copter.primaryWeapon.MaxProjectiles; i++)
                {
                    copter.primaryWeapon.projectiles[i] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\seekerMissile"));
                    copter.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    copter.primaryWeapon.projectiles[i].strength = projectileStrength;
                    // Missiles start facing left, toward the player.
                    copter.primaryWeapon.projectiles[i].rotation = MathHelper.Pi;
                }

                // Example: with bounds 2000 and 4000 and a roll of 0.3, this gives 2600. The int
                // cast drops any fraction.
                copter.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)copter.random.NextDouble());
            }

            return enemies;
        }
    }
}
