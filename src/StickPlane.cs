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
    /// This is a class that represents an enemy Stick Plane
    /// </summary>
    class StickPlane : Enemy
    {

        /// <summary>
        /// constructor, takes a texture and the game play area to draw the stick plane
        /// </summary>
        /// <param name="stickPlaneTexture">the graphic used to draw the stick plane</param>
        /// <param name="gamePlayArea">the game play area used to determine valid deploy areas</param>
        public StickPlane(Texture2D stickPlaneTexture, Rectangle gamePlayArea)
        {
            //sets the number of enemy stick planes on-screen
            numberOfEnemy = 3;

            random = new Random();

            //sets the health for the enemy stick plane
            health = 10;
            // defaultHealth matches health at construction and this class never changes it.
            defaultHealth = 10;

            //sets the score awarded for killing the enemy stick plane
            pointValue = 75;

            //The enemy area of deployment for stick planes, as fractions of the game screen height.
            enemyLowerBounds = 0.20f;
            // The start height is a random point between these fractions. For a 720-pixel-high
            // area that is 144 to 216.
            enemyUpperBounds = 0.30f;

            //sets the starting position for the enemy, consistent for X position, random on Y position
            startingPosition = new Vector2(gamePlayArea.Width + 10, MathHelper.Lerp(gamePlayArea.Height * enemyLowerBounds, gamePlayArea.Height * enemyUpperBounds, (float)random.NextDouble()));

            // Begins at the spawn point, 10 pixels beyond the right edge of the play area.
            position = startingPosition;

            //pass the spirte to this sub-class
            sprite = stickPlaneTexture;


            //get the center of the sprite
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);

            //adds object velocity
            velocity = Vector2.Zero;

            //how fast the stick plane flys across the screen
            speed = 8;

            //sets the stick plane's alive status, this sets in-game
            alive = false;

            //since the stick plane has complete 360 degree rotation, can flip
            canFlip = true;

            //give the object a name for logical comparisons
            name = "stickPlane";

            //set the area where the top of the vehicle's sprite collides with the ground
            groundLevel = 100;

            //initial rotation value
            rotation = 0.0f;

            //get the enemy's bounding rectangle for collision detection
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);

            //texture data for object contact array
            textureData = new Color[sprite.Width * sprite.Height];
            // Copies one Color per pixel, row by row, for contact checks. The array length must
            // equal Width * Height.
            sprite.GetData(textureData);

            //allocate the number of weapons to the collection
            Weapons = new Weapon[1];

            //primaryWeapon = gun
            primaryWeapon = new Weapon();
            // The array slot and primaryWeapon refer to the same Weapon, so settings made through
            // either are seen by both.
            Weapons[0] = primaryWeapon;
            // Vector2 is a struct, so this copies the start point. This assignment does not make
            // the weapon follow the plane's later moves.
            primaryWeapon.position = position;
            primaryWeapon.muzzlePosition = new Vector2(60, 50);
            primaryWeapon.MaxProjectiles = 5;
            // Each plane gets its own rate between 1000 and 1750, truncated to int. A draw of 0.5
            // gives 1375.
            primaryWeapon.projectileFireRate = (int)MathHelper.Lerp(1000, 1750, (float)random.NextDouble());
            // LoadEnemy copies this into each bomb's canMoveProjectileInWater. Changing it after
            // loading does not reach bombs already created.
            primaryWeapon.canShootInWater = true;
        }

        /// <summary>
        /// constructor
        /// </summary>
        public StickPlane()
            : base()
        {
        }


        /// <summary>
        /// Method to move the stick plane on the screen
        /// </summary>
        public override void MoveEnemy()
        {
            base.MoveEnemy();
        }

        /// <summary>
        /// method used to create on-screen stick planes
        /// </summary>
        /// <param name="enemies">the collection of Enemy objects used to fire the projectile</param>
        /// <param name="content">the ContentManager used to load the spirte for the stickPlane</param>
        /// <param name="gamePlayArea">the game play area used to determine valid deploy areas</param>
        /// <param name="speed">the flying speed of the enemy stickPlane</param>
        /// <param name="startSpawnTime1">the time (in ms) from when the level should have stick planes deploying</param>
        /// <param name="endSpawnTime1">the time (in ms) from when deployment can happen before they can't deploy anymore</param>       
        /// <param name="startSpawnTime2">the time (in ms) from when the level should have stick planes deploying again</param>
        /// <param name="endSpawnTime2">the time (in ms) from when deployment can happen again before they can't deploy anymore</param>
        /// <param name="deployRateLowerBounds">the lower bounds of the deployment interval</param>
        /// <param name="deployRateUpperBounds">the upper bounds for the deployment interval</param>
        /// <param name="projectileSpeed">the speed of the stick plane's projectile</param>
        /// <param name="projectileStrength">the strength of the stick plane's projectile</param>
        /// <returns>A collection of enemy objects that are stick planes</returns>
        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {
            //create enemy collection
            enemies = new StickPlane[numberOfEnemy];

            //instantiate enemy collection
            for (int i = 0; i < numberOfEnemy; i++)
            {
                // The array length comes from this instance's numberOfEnemy. The incoming enemies
                // argument is never read, and a new array is always returned. ContentManager
                // returns the cached asset for a repeated name, so all planes share one Texture2D.
                enemies[i] = new StickPlane(content.Load<Texture2D>("Enemies\\StickPlane\\stickplane_body3"), gamePlayArea);

            }
       
            //set properties for each instance
            foreach (StickPlane stickPlane in enemies)
            {
                // These override the constructor values, so every plane from one call shares the
                // same speed and spawn windows.
                stickPlane.deployLowerBounds = deployRateLowerBounds;
                stickPlane.deployUpperBounds = deployRateUpperBounds;
                stickPlane.speed = speed;
                stickPlane.startSpawnTime = startSpawnTime1;
                stickPlane.endSpawnTime = endSpawnTime1;
                stickPlane.startSpawnTime2 = startSpawnTime2;
                stickPlane.endSpawnTime2 = endSpawnTime2;

                //create the bullet collection
                stickPlane.primaryWeapon.projectiles = new Projectile[stickPlane.primaryWeapon.MaxProjectiles];

                //instantiate bullets for the enemies
                for (int i = 0; i < stickPlane.primaryWeapon.MaxProjectiles; i++)
                {
                    // Each plane gets MaxProjectiles (5) bombs, all sharing the same cached bomb
                    // texture.
                    stickPlane.primaryWeapon.projectiles[i] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\stickPlaneBomb"));
                    stickPlane.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    stickPlane.primaryWeapon.projectiles[i].strength = projectileStrength;
                    stickPlane.primaryWeapon.projectiles[i].canMoveProjectileInWater = stickPlane.primaryWeapon.canShootInWater;
                }

                //distribute deploy rates
                stickPlane.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)stickPlane.random.NextDouble());

            }
            
            return enemies;
        }
  
    }

// end of class StickPlane
}

//end of namespace
