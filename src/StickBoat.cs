using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
namespace TankGameSpace
{
    class StickBoat : Enemy
    {
        public StickBoat(Texture2D stickBoatTexture, Rectangle gamePlayArea)
        {
            numberOfEnemy = 4;

            //Create Random
            random = new Random();

            //Set health
            health = 10;
            defaultHealth = 10;

            #region Enemy Stats

            //set the point value we give when they are defeated
            pointValue = 75;

            //set the sprite and position
            sprite = stickBoatTexture;

            // The boat starts 10 pixels past the right edge. Its y is 390 minus three quarters of
            // the sprite height, so an 80 pixel sprite starts at 330.
            startingPosition = new Vector2(gamePlayArea.Width + 10, 390 - sprite.Height * 3 / 4);
            position = startingPosition;

            //get the center of the sprite texture
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);

            //set velocity all to 0
            velocity = Vector2.Zero;

            //Enemy Speed
            speed = 8;

            //start them as not alive
            alive = false;

            //can flip left to right
            canFlip = true;

            //Name of Enemy
            name = "stickBoat";

            //Level of seabed
            groundLevel = 100;

            rotation = 0;

            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);

            //get texture data as a Color array
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData<Color>(textureData);

            #endregion

            #region Weapon Stats

            Weapons = new Weapon[1];
            primaryWeapon = new Weapon(); ;
            Weapons[0] = primaryWeapon;

            //set the weapon source
            primaryWeapon.position = position;
            primaryWeapon.muzzlePosition = new Vector2(50, 25);

            primaryWeapon.MaxProjectiles = 5;
            // The fire rate falls between 1000 and 1750. A draw of 0.4 gives 1300.
            primaryWeapon.projectileFireRate = (int)MathHelper.Lerp(1000, 1750, (float)random.NextDouble());


            primaryWeapon.canShootInWater = true;


            #endregion

        }

        /// <summary>
        /// This constructor leaves the sprite, weapon and stats unset.
        /// </summary>
        public StickBoat() { }

        #region Update
        public override void MoveEnemy()
        {
            base.MoveEnemy();
        }


        #endregion

        /// <summary>
        /// The incoming array is replaced, not filled, so callers must use the returned array of
        /// numberOfEnemy boats.
        /// </summary>
        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {

            //Projectile texture
            Texture2D enemyProjectileTexture = content.Load<Texture2D>("Enemies\\Weapons\\stickBoatBomb");

            //load enemies
            enemies = new StickBoat[numberOfEnemy];
            for (int i = 0; i < numberOfEnemy; i++)
            {
                //We are using our specific stickBoatTexture
                enemies[i] = new StickBoat(content.Load<Texture2D>("Enemies\\StickBoat\\stickboat"), gamePlayArea);


            }


            //apply stats to each enemy
            foreach (StickBoat stickBoat in enemies)
            {
                //get the deployment rate
                stickBoat.deployLowerBounds = deployRateLowerBounds;
                stickBoat.deployUpperBounds = deployRateUpperBounds;
                //stickBoat speed
                stickBoat.speed = speed;

                //the time when this stickBoat can 1st be deployed
                stickBoat.startSpawnTime = startSpawnTime1;
                //the time until which it can be deployed the 1st time
                stickBoat.endSpawnTime = endSpawnTime1;


                //the time when this stickBoat can 2nd be deployed
                stickBoat.startSpawnTime2 = startSpawnTime2;

                //the time until which it can be deployed the 2nd time
                stickBoat.endSpawnTime2 = endSpawnTime2;

                // Each boat gets its own pool of MaxProjectiles bombs, five by default, which all
                // share one loaded texture.
                stickBoat.primaryWeapon.projectiles = new Projectile[stickBoat.primaryWeapon.MaxProjectiles];
                for (int i = 0; i < stickBoat.primaryWeapon.MaxProjectiles; i++)
                {
                    stickBoat.primaryWeapon.projectiles[i] = new Projectile(enemyProjectileTexture);
                    stickBoat.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    stickBoat.primaryWeapon.projectiles[i].strength = projectileStrength;

                    // Each projectile copies the water flag when it is created, so changing
                    // canShootInWater afterwards does not affect existing bombs.
                    stickBoat.primaryWeapon.projectiles[i].canMoveProjectileInWater = stickBoat.primaryWeapon.canShootInWater;

                }


                //How often the StickBoat shoot the Projectile
                stickBoat.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)stickBoat.random.NextDouble());



            }

            return enemies;
        }


    }
}
