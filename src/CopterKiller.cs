#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace TankGameSpace
{
    /// <summary>
    /// This is a class that represents an enemy Copter Killer
    /// </summary>
    class CopterKiller : Enemy
    {
    
        /// <summary>
        /// constructor, takes a texure and the game play area to draw the copter killer
        /// </summary>
        /// <param name="copterKillerTexture">the graphic used to draw the copter killer</param>
        /// <param name="gamePlayArea">the game play area used to determine valid deploy areas</param>
        public CopterKiller(Texture2D copterKillerTexture, Rectangle gamePlayArea)
        {
            //sets the number of enemy copter killers on-screen
            numberOfEnemy = 3;

            random = new Random();

            //The enemy area of deployment for copter killers, as fractions of the game screen height.
            enemyLowerBounds = 0.20f;
            // The start height lies between 0.20 and 0.35 of the area height, which is 144 to 252
            // at 720 pixels. The start X is 100 pixels past the right edge, further out than the
            // stick plane's 10.
            enemyUpperBounds = 0.35f;

            //sets the starting position for the enemy, consistent for X position, random on Y position
            startingPosition = new Vector2(gamePlayArea.Width + 100, MathHelper.Lerp(gamePlayArea.Height * enemyLowerBounds, gamePlayArea.Height * enemyUpperBounds, (float)random.NextDouble()));

            //sets the health for the enemy copter killer, depends on the mode
            if(ScreenManager.mode == 0) //single player - normal mode
            {
                // Stats depend on ScreenManager.mode at construction time. Any mode other than 0,
                // 1 or 2 leaves health, defaultHealth and pointValue at their inherited values.
                health = 150;
                defaultHealth = 150;
                pointValue = 450;
            }
            else if(ScreenManager.mode == 1) //single player - hard mode
            {
                health = 250;
                defaultHealth = 250;
                pointValue = 500;
            }
            else if (ScreenManager.mode == 2) //two player co-op
            {
                health = 300;
                defaultHealth = 300;
                pointValue = 550;
            }

            // Must follow startingPosition, because rect and the weapon position below are built
            // from position.
            position = startingPosition;

            //pass the spirte to this sub-class
            sprite = copterKillerTexture;


            //get the center of the sprite
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);

            //adds object velocity
            velocity = Vector2.Zero;

            //how fast the copter killer flys across the screen
            speed = 3;

            //sets the copter killer's alive status, this sets in-game
            alive = false;

            //allow the copter killer to fire several shots in a burst
            hasMultiShot = true;

            //give the object a name for logical comparisons
            name = "copterKiller";

            //set the area where the top of the vehicle's sprite collides with the ground
            groundLevel = 100;

           
            //get the enemy's bounding rectangle for collision detection
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
           
            //texture data for object contact array
            textureData = new Color[sprite.Width * sprite.Height];
            // Copies one Color per pixel, row by row, for contact checks.
            sprite.GetData(textureData);

            //allocate the number of weapons to the collection
            Weapons = new Weapon[1];

            //primaryWeapon = gun
            primaryWeapon = new Weapon();
            // The array slot and primaryWeapon refer to the same Weapon object.
            Weapons[0] = primaryWeapon;
            // Copies the struct value, so later moves of the copter are not carried over by this
            // assignment.
            primaryWeapon.position = position;
            primaryWeapon.muzzlePosition = new Vector2(30, 90);       
            primaryWeapon.MaxProjectiles = 5;
            // Equal to MaxProjectiles, so one burst uses the entire projectile pool.
            primaryWeapon.numberToFire = 5;
            
            //try to fire every 2 seconds
            primaryWeapon.projectileFireRate = 2000;
            // Keeps the 2000 ms value alongside projectileFireRate. With whileFiringRate at 300,
            // five shots span 4 × 300 = 1200 ms from first to last.
            primaryWeapon.defaultFiringRate = primaryWeapon.projectileFireRate;
            
            //shoot missile every 300 ms or so until it's depleted
            primaryWeapon.whileFiringRate = 300;
            
        }

        /// <summary>
        /// constructor
        /// </summary>
        public CopterKiller()
            : base()
        {
        }

        /// <summary>
        /// method used to create on-screen copter killers
        /// </summary>
        /// <param name="enemies">the collection of Enemy objects used to fire the projectile</param>
        /// <param name="content">the ContentManager used to load the sprite for the copterKiller</param>
        /// <param name="gamePlayArea">the game play area used to determine valid deploy areas</param>
        /// <param name="speed">the flying speed of the enemy copterKiller</param>
        /// <param name="startSpawnTime1">the time (in ms) from when the level should have copter killers deploying</param>
        /// <param name="endSpawnTime1">the time (in ms) from when deployment can happen before they can't deploy anymore</param>       
        /// <param name="startSpawnTime2">the time (in ms) from when the level should have copter killers deploying again</param>
        /// <param name="endSpawnTime2">the time (in ms) from when deployment can happen again before they can't deploy anymore</param>
        /// <param name="deployRateLowerBounds">the lower bounds of the deployment interval</param>
        /// <param name="deployRateUpperBounds">the upper bounds for the deployment interval</param>
        /// <param name="projectileSpeed">the speed of the copterKiller's projectile</param>
        /// <param name="projectileStrength">the strength of the copterKiller's projectile</param>
        /// <returns>A collection of enemy objects that are copter killers</returns>
        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {
            //create enemy collection
            enemies = new CopterKiller[numberOfEnemy];

            //instantiate enemy collection
            for (int i = 0; i < numberOfEnemy; i++)
            {
                // The array size is this instance's numberOfEnemy. The incoming enemies argument
                // is never read, and all copters share the cached texture.
                enemies[i] = new CopterKiller(content.Load<Texture2D>("Enemies\\CopterKiller\\copterkiller_body2"), gamePlayArea);
            }

            //set properties for each instance
            foreach (CopterKiller copterKiller in enemies)
            {
                copterKiller.deployLowerBounds = deployRateLowerBounds;
                copterKiller.deployUpperBounds = deployRateUpperBounds;
                copterKiller.speed = speed;
                copterKiller.startSpawnTime = startSpawnTime1;
                copterKiller.endSpawnTime = endSpawnTime1;
                copterKiller.startSpawnTime2 = startSpawnTime2;
                copterKiller.endSpawnTime2 = endSpawnTime2;
                
                //create the bullet collection
                copterKiller.primaryWeapon.projectiles = new Projectile[copterKiller.primaryWeapon.MaxProjectiles];

                //instantiate bullets for the enemies
                for (int i = 0; i < copterKiller.primaryWeapon.MaxProjectiles; i++)
                {
                    // Five missiles per copter, all sharing the same cached missile texture.
                    copterKiller.primaryWeapon.projectiles[i] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\seekerMissile"));
                    copterKiller.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    copterKiller.primaryWeapon.projectiles[i].strength = projectileStrength;
                    // Starts turned half a turn (180 degrees). Unlike the stick plane's bombs,
                    // canMoveProjectileInWater is not set here, so it keeps the Projectile
                    // default.
                    copterKiller.primaryWeapon.projectiles[i].rotation = MathHelper.Pi;
                }

                //distribute deploy rates
                copterKiller.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)copterKiller.random.NextDouble());

            }
            
            return enemies;
        }
 
    }

// end of class CopterKiller
}

//end of namespace
