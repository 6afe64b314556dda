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
    /// This is a class that represents the players submarine
    /// </summary>
    class Sub:Vehicle
    {
       
    
        public int maxProjectileHeight;

        public Weapon seaToAirGun;

        public Vector2 torpedoPosition;
        public float torpedoRotation;

        public Vector2 airMissilePosition;
        public float airMissileRotation;

        public int maxSTADistance; //this is the maximum spot that the sea to air gun is allowed to travel until it'll stop (and can start travelling back)

        /// <summary>
        /// consturctor
        /// </summary>
        /// <param name="subTexture">the texture of the player's sub</param>
        /// <param name="cannonTexture">the texture of the sub's cannon</param>
        /// <param name="turretTexture">the texture of the gun of the player</param>
        /// <param name="initialPosition">the starting position of the sub</param>
        public Sub(Texture2D subTexture, Texture2D cannonTexture, Texture2D turretTexture, Vector2 initialPosition)
        {


            //allocate the number of weapons to the collection
            Weapons = new Weapon[3];

            //instantiate weapons
            primaryWeapon = new Weapon();
            // The base Vehicle constructor already built a two-slot Weapons array and two weapons.
            // These replace them, so the ammo and descriptions set there are set again here.
            primaryWeapon.description = "primary weapon";
            secondaryWeapon = new Weapon();
            secondaryWeapon.description = "secondary weapon";
            seaToAirGun = new Weapon();
            seaToAirGun.description = "seaToAir";  //this is the direction that this weapon is thrown: from sea to air
            
            // Index 2 holds seaToAirGun. Code that walks Weapons reaches it; code that uses only
            // primaryWeapon and secondaryWeapon does not.
            Weapons[0] = primaryWeapon;
            Weapons[1] = secondaryWeapon;
            Weapons[2] = seaToAirGun;

            maxSTADistance = 250;
            
            //secondary weapon === machine gun - infinite ammo
            secondaryWeapon.ammo = 999;

            id = 2;

            vehicleColor = new Color(56, 116, 252);

            rotation = 0.0f;

            position = initialPosition;
            
            //pass the spirte to this sub-class
            sprite = subTexture;

            //get the center of the sprite
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);

            //adds object velocity
            velocity = Vector2.Zero;

            //how fast the vehicle travels forward and reverse
            speed = 5;

            //player's tank has been created, but not in the game play area.
            alive = false;

            //speed of player's turret rotation
            rotationSpeed = 0.1f;

            //this is the vehicle that the player is currently controling
            isCurrentVehicle = false;

            //give the object a name for logical comparisons
            name = "Sub";

                //this value is over-writen if you're in single player and hard mode selected
                maxHealth = 125; 
           
            // Must come after maxHealth is set, so the sub starts at full health.
            health = maxHealth;

            //get the player's tank bounding rectangle for collision detection
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);

            
            //////////////////////////////////////////

            seaToAirGun.strength = 5;
            //create the collection of missiles for the player
            seaToAirGun.MaxProjectiles = 80;
            // All 80 slots start null. No Projectile objects are created in this class.
            seaToAirGun.projectiles = new Projectile[seaToAirGun.MaxProjectiles];
            //set the projectile to use
            seaToAirGun.projectileSprite = "Projectiles\\flak";
            seaToAirGun.weaponProjectileSpeed = 5.0f;
            seaToAirGun.numberToFire = 3;

            ///////////
            //gun
            ///////////

            primaryWeapon.name = "sub primary weapon";
            primaryWeapon.strength = 10;
            //weapon's ammo
            primaryWeapon.maxAmmo = 100;
            // Ammo starts full at 100.
            primaryWeapon.ammo = primaryWeapon.maxAmmo;
            //create the collection of bullets for the player
            primaryWeapon.projectiles = new Projectile[primaryWeapon.MaxProjectiles];
            //projectile to use
            primaryWeapon.projectileSprite = "Projectiles\\cannonball4";
            //rate of fire
            primaryWeapon.projectileFireRate = 800;
            //how many rounds to fire at a time
            primaryWeapon.numberToFire = 2;
            // Parked off-screen. MovePrimaryWeapon is empty for the sub, so this class never moves
            // the weapon from here.
            primaryWeapon.position = new Vector2(-300, -300);
            primaryWeapon.sprite = cannonTexture;
            primaryWeapon.weaponProjectileSpeed = 5.0f;

            ////////////////////
            //visible turret////////
            ////////////////////////

        
            //create the collection of bullets for the player
            secondaryWeapon.projectiles = new Projectile[secondaryWeapon.MaxProjectiles];

            //spin up the fired bullets
            secondaryWeapon.projectileSprite = "Projectiles\\singleshot_black4x6";
            // Read once at construction. Mode 0 gives strength 4, and every other mode gives 3.
            if (ScreenManager.mode == 0)
            {
                secondaryWeapon.strength = 4;
            }
            else
            {
                secondaryWeapon.strength = 3;
            }

            //fire rate
            secondaryWeapon.projectileFireRate = 250;

            secondaryWeapon.rotation = 0.0f;

            // Same formula as MoveSecondaryWeapon, so change both together, and rect must already
            // exist. For example, rect.X 200 with a 100-wide sprite puts the turret at X 255, 25
            // pixels below the top.
            secondaryWeapon.position = new Vector2(rect.X + sprite.Width / 2+5, rect.Y + 25);

            //pass the spirte to this sub-class
            secondaryWeapon.sprite = turretTexture;

            //get the center of the sprite
            secondaryWeapon.center = new Vector2(0, secondaryWeapon.sprite.Height / 2);

            //adds object velocity
            secondaryWeapon.velocity = Vector2.Zero;

            //how fast the vehicle travels forward and reverse
            secondaryWeapon.speed = speed;

            //player's tank has been created, but not in the game play area.
            secondaryWeapon.alive = alive;

            secondaryWeapon.weaponProjectileSpeed = 20.0f;

            
            // These are offsets from the sprite's corner, not world positions. A 120 × 60 sprite
            // gives (115, 40).
            torpedoPosition = new Vector2(sprite.Width - 5, sprite.Height - 20);
            torpedoRotation = 0.0f;

            airMissilePosition = new Vector2(46, 0);
            // Minus a quarter turn points up on screen, because Y grows downward.
            airMissileRotation = -MathHelper.PiOver2;



        }

        /// <summary>
        /// sub movement
        /// </summary>
        /// <param name="gamePad">GamePadState used to get input from controller used to move vehicle</param>
        /// <param name="widthBounds">right most position of the vehicle movement</param>
        /// <param name="seaLevel">the area that the water touches the shore, the sub can't rise above it</param>
        /// <param name="groundLevel">the area where the ground level touches the bottom of the sub sprite</param>
        public override void MoveVehicle(GamePadState gamePad, int widthBounds, int seaLevel, int groundLevel)
        {
            //horizontal movement (lef/right)
           position.X += gamePad.ThumbSticks.Left.X * speed;

            //vertical movement (up/down)
            position.Y += (gamePad.ThumbSticks.Left.Y * -1) * speed;

            //don't allow the player to move off the screen in the x- direction
            position.X = MathHelper.Clamp(position.X, sprite.Width / 2, widthBounds - sprite.Width * 3 / 2);
 
            //don't allow the player to move too far up on the Y and can't travel under the ground
            position.Y = MathHelper.Clamp(position.Y, seaLevel - sprite.Height/4 - 5, groundLevel - sprite.Height*3/2);
                       
            // Rebuilt after both clamps so collisions use the final position. Left-stick Y is
            // negated because stick up is positive and screen Y grows down. With a 100 × 60
            // sprite, widthBounds 1280, seaLevel 300 and groundLevel 700, X stays within 50..1130
            // and Y within 280..610, with the integer divisions rounding down.
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
       
        }

        /// <summary>
        /// the sub's gun does not follow the sub, so this does nothing
        /// </summary>
        /// <param name="position">the vector2 value of the muzzle's position</param>
        public override void MovePrimaryWeapon(Vector2 position)
        {
        }

        /// <summary>
        /// method to move the machinegun and the projectile that the machinegun shoots
        /// </summary>
        /// <param name="position">the vector2 value of the gun's position</param>
        public override void MoveSecondaryWeapon(Vector2 position)
        {
            // The position argument is ignored and the turret follows rect instead. If this is
            // called before MoveVehicle in a frame, the turret lags one frame behind.
            secondaryWeapon.position = new Vector2(rect.X + sprite.Width / 2+5, rect.Y + 25);
        }

        /// <summary>
        /// the sub's gun does not rotate, so this does nothing
        /// </summary>
        /// <param name="gamePad">GamePadState used to get input from controller to rotate the gun</param>
        public override void RotatePrimaryWeapon(GamePadState gamePad)
        {
        }

        /// <summary>
        /// method to rotate the machinegun
        /// </summary>
        /// <param name="gamePad">GamePadState used to get input from controller to rotate the gun</param>
        public override void RotateSecondaryWeapon(GamePadState gamePad)
        {
            //if player isn't pressing controller, don't turn the gun
            if (gamePad.ThumbSticks.Right.X == 0 && gamePad.ThumbSticks.Right.Y == 0)
            {
                // With the stick at rest the gun snaps back to straight ahead (0) instead of
                // holding its last angle.
                secondaryWeapon.rotation = 0.0f;
            }
            //if player holds up and to left, shoot up only
            else if (gamePad.ThumbSticks.Right.Y > 0.0f && gamePad.ThumbSticks.Right.X < 0.0f)
            {
                // Any up-and-left tilt aims straight up, so the gun never points backwards.
                secondaryWeapon.rotation = -MathHelper.PiOver2;
            }
            //if player holds down and to left, shoot down only
            else if (gamePad.ThumbSticks.Right.Y < 0.0f && gamePad.ThumbSticks.Right.X < 0.0f)
            {
                // Any down-and-left tilt aims straight down.
                secondaryWeapon.rotation = MathHelper.PiOver2;
            }
            //else shoot straight
            else
            {
                // Y is negated because stick up is positive while screen Y grows down. A (0.5,
                // 0.5) tilt gives -Pi/4, which is up and right at 45 degrees. A pure left push
                // with Y at zero also reaches this branch: Atan2 then returns a half turn, which
                // the clamp below cuts to a quarter turn.
                secondaryWeapon.rotation = (float)Math.Atan2(-gamePad.ThumbSticks.Right.Y, gamePad.ThumbSticks.Right.X);
            }
            

            //rotate the gun up to 180 degrees - "farthest range" for rotation
            secondaryWeapon.rotation = MathHelper.Clamp(secondaryWeapon.rotation, -MathHelper.PiOver2, MathHelper.PiOver2);

        }

    }// end of class Sub
}// end of namespace
