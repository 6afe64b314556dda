/*
 * Defines a submarine enemy that starts just beyond the right edge of the play area, at a random
 * height between 60% and 80% of the area's height. Its health and point value depend on the game
 * mode. It carries a torpedo weapon and a seeker weapon, each holding up to five projectiles.
 * LoadEnemy builds a fresh batch of instances, applies the shared spawn, speed and deploy settings
 * to each, fills both weapons with projectiles, and rolls each instance its own deploy rate.
 * Movement is left to the Enemy base class.
 */
#region Using Statements
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace TankGameSpace
{
    class StickSub :Enemy
    {
        #region Data-Members
        public Weapon secondaryWeapon;
        #endregion

        #region Constructors
        public StickSub(Texture2D stickSubTexture, Rectangle gamePlayArea)
        {

            numberOfEnemy = 4;
            random = new Random();

            // Modes 0, 1 and 2 give health and score pairs of 15/100, 20/125 and 25/150. Any other
            // mode value leaves health, defaultHealth and pointValue unassigned by this
            // constructor.
            if (ScreenManager.mode == 0)
            {
                health = 15;
                defaultHealth = 15;
                pointValue = 100;
            }
            else if (ScreenManager.mode == 1)
            {
                health = 20;
                defaultHealth = 20;
                pointValue = 125;
            }
            else if (ScreenManager.mode == 2)
            {
                health = 25;
                defaultHealth = 25;
                pointValue = 150;
            }
            enemyLowerBounds = 0.6f;
            enemyUpperBounds = 0.8f;

            // X is the play width plus 10, so the sub starts off screen. Worked example for Y:
            // with a height of 720 the value is lerped between 432 and 576, then truncated to an
            // int; a random draw of 0.5 gives 504.
            startingPosition = new Vector2(gamePlayArea.Width + 10, (int)MathHelper.Lerp(gamePlayArea.Height * enemyLowerBounds, gamePlayArea.Height * enemyUpperBounds, (float)random.NextDouble()));
            position = startingPosition;

            sprite = stickSubTexture;
            // Integer division: a 65-pixel-wide sprite gives a center X of 32.
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 8;
            alive = false;
            canFlip = false;
            name = "stickSub";
            groundLevel = 100;
            rotation = 0.0f;

            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
            // One Color entry per sprite pixel, filled with the texture's data by the next call.
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData(textureData);

            //stickSub weapons
            Weapons = new Weapon[2];
            // Slot 0 of Weapons is the primary weapon and slot 1 is the secondary.
            primaryWeapon = new Weapon();
            Weapons[0] = primaryWeapon;
            secondaryWeapon = new Weapon();
            Weapons[1] = secondaryWeapon;

            //primary weapon
            primaryWeapon.position = position;
            primaryWeapon.muzzlePosition = new Vector2(15, 30);
            primaryWeapon.MaxProjectiles = 5;
            // Each weapon draws its own fire rate from the instance's Random, between 1750 and
            // 2000. A draw of 0.5 gives 1875.
            primaryWeapon.projectileFireRate = (int)MathHelper.Lerp(1750, 2000, (float)random.NextDouble()); ;
            primaryWeapon.canShootInWater = true;
            
            //secondary weapon
            secondaryWeapon.name = "stickSubSeeker";
            secondaryWeapon.position = position;
            secondaryWeapon.muzzlePosition = new Vector2(15, 30);
            secondaryWeapon.MaxProjectiles = 5;
            secondaryWeapon.projectileFireRate = (int)MathHelper.Lerp(1750, 2000, (float)random.NextDouble()); ;
            secondaryWeapon.canShootInWater = true;



        }

        /// <summary>
        /// This constructor sets none of the fields assigned by the other one, so sprite, Weapons
        /// and random stay unassigned by this class.
        /// </summary>
        public StickSub()
        {

        }

        #endregion

        /// <summary>
        /// moves the enemy.
        /// </summary>
        public override void MoveEnemy()
        {
            // Delegates all movement to Enemy.MoveEnemy.
            base.MoveEnemy();
        }

            /// <summary>
        /// creates the stickSubs and sets up their torpedo and seeker projectiles
        /// with the given spawn, deploy and projectile values.
        /// </summary>
        /// <param name="enemies"></param>
        /// <returns></returns>
        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, 
            int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2,
            float deployRateLowerBounds, float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {
            // The incoming enemies array is replaced, not filled. Callers must use the returned
            // array, which has numberOfEnemy entries read from the instance LoadEnemy is called
            // on.
            enemies = new StickSub[numberOfEnemy];
            int i;

            for (i = 0; i < numberOfEnemy; i++)
            {
                enemies[i] =  new StickSub(content.Load<Texture2D>("Enemies\\StickSub\\stickSub"), gamePlayArea);
            }
            // Each element is a StickSub, so the cast in this foreach succeeds.
            foreach (StickSub stickSub in enemies)
            {
                stickSub.deployLowerBounds = deployRateLowerBounds;
                stickSub.deployUpperBounds = deployRateUpperBounds;
                // The speed parameter overrides the speed of 8 set in the constructor.
                stickSub.speed = speed;
                stickSub.startSpawnTime = startSpawnTime1;
                stickSub.endSpawnTime = endSpawnTime1;
                stickSub.startSpawnTime2 = startSpawnTime2;
                stickSub.endSpawnTime2 = endSpawnTime2;

                // The array is sized by MaxProjectiles, which is 5 from the constructor. Each slot
                // is filled with a torpedo below, and every projectile gets the same speed and
                // strength arguments.
                stickSub.primaryWeapon.projectiles = new Projectile[stickSub.primaryWeapon.MaxProjectiles];
                for (i = 0; i < stickSub.primaryWeapon.MaxProjectiles; i++)
                {
                    stickSub.primaryWeapon.projectiles[i] = new Projectile(
                        content.Load<Texture2D>("Enemies\\Weapons\\torpedo"));
                    stickSub.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    stickSub.primaryWeapon.projectiles[i].strength = projectileStrength;
                    // Projectiles copy their weapon's water flag, which the constructor sets to
                    // true for both weapons.
                    stickSub.primaryWeapon.projectiles[i].canMoveProjectileInWater = stickSub.primaryWeapon.canShootInWater;
                }
                //set up the seeker torpedos
                stickSub.secondaryWeapon.projectiles = new Projectile[stickSub.secondaryWeapon.MaxProjectiles];
                // The loop counter i is reused from the outer loops; it is reset to zero here, so
                // reusing it is harmless.
                for (i = 0; i < stickSub.secondaryWeapon.MaxProjectiles; i++)
                {
                    stickSub.secondaryWeapon.projectiles[i] = new Projectile(
                        content.Load<Texture2D>("Enemies\\Weapons\\subseeker"));
                    stickSub.secondaryWeapon.projectiles[i].speed = projectileSpeed;
                    stickSub.secondaryWeapon.projectiles[i].strength = projectileStrength;
                    stickSub.secondaryWeapon.projectiles[i].canMoveProjectileInWater = stickSub.secondaryWeapon.canShootInWater;
                }
                

                // The deploy rate is lerped between the bounds and truncated toward zero. With
                // bounds 2.0 and 4.0 and a draw of 0.75, the result is 3.5, stored as 3.
                stickSub.deployRate = (int)(MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)stickSub.random.NextDouble()));
            }

            return enemies;
        }

    }
}
