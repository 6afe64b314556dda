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
    /// This is a class that represents the parent class to the subclasses Tank and Sub
    /// </summary>
    class Vehicle: GameObject
    {

        //these are texture of the vehicle's gun, not the gun bullet
        public Texture2D secondaryDouble;
        public Texture2D secondaryTriple;

        //name of the sound to play with moving the vehicle
        public string audioCue;

        //how much the player's speed should increase upon purchase of upgrade
        private static int speedUpgrade = 0;

        /// <summary>
        /// Index 0 is primaryWeapon and index 1 is secondaryWeapon, the same objects as those
        /// fields. Sub replaces this array with three slots.
        /// </summary>
        public Weapon[] Weapons;

        //each vehicle has two weapons
        public Weapon primaryWeapon;
        public Weapon secondaryWeapon;

        //how fast the tank should turn "look left/right"
        public float rotationSpeed; 
        
        //determine properties of the vehicle
        public bool isCurrentVehicle;

        //boolean value for when the vehicle hits other vehicles
        public bool canHurt;

        //id is assigned to all items in the game, this is the vehicle's identification number
        public int id;
        
        //these values are the maximum health and armor for the player's vehicle
        public int maxHealth;
        public int armor;

        //this is the actual value that the in-game hit-points are set to
        public int health;
        
        //boost timer "boost" is increase vehicle speed temporarily
        public TimeSpan boostTimer;

        //this is the color that all items belong to the vehicle are drawn in
        public Color vehicleColor;

        /// <summary>
        /// the upgrade values the player can modify with upgrade points
        /// </summary>
        public float[] UpgradeValues = new float[4]; //0 = armor, 1 = guns, 2 = turret, 3 = speed

        /// <summary>
        /// constructor
        /// </summary>
        public Vehicle()
        {
            // Runs before any subclass constructor, which may replace this array and both weapons.
            Weapons = new Weapon[2];

            //instantiate weapons
            primaryWeapon = new Weapon();
            primaryWeapon.description = "primary weapon";
            secondaryWeapon = new Weapon();
            secondaryWeapon.description = "secondary weapon";

            Weapons[0] = primaryWeapon;
            Weapons[1] = secondaryWeapon;

            // Default only. Subclass constructors run afterwards and set their own name.
            name = "vehicle";

            //the armor that protects the player's vehicle
            armor = 0;

            ///////////ASSIGN PARENT CLASS WEAPONS
            //secondary weapon === machine gun - infinite ammo
            secondaryWeapon.ammo = 999;

            // Default cue. Sub does not change it, so a sub also uses "tank".
            audioCue = "tank";
        }


        /// <summary>
        /// speedUpgrade is static, so every vehicle reads the same value.
        /// </summary>
        public int getSpeedUpgrade()
        {
            return speedUpgrade;
        }

        public void setSpeedUpgrade(int newUpgrade)
        {
            speedUpgrade = newUpgrade;
            // Adds the upgrade to this vehicle's speed. Other vehicles keep their current speed,
            // although they now report the new upgrade.
            speed += speedUpgrade;
        }

        /// <summary>
        /// virtual function to determine if a projectile hits something (and to refer to them by using parent class)
        /// </summary>
        /// <param name="projectile">the projectile that hits something</param>
        /// <param name="player">the player's game component</param>
        /// <param name="weapon">the weapon that fired the projectile</param>
        public virtual void UpdateProjectile(Projectile projectile, Player player, Weapon weapon)
        {
            //Please look in child class for implementation
        }

        /// <summary>
        /// virtual function to move the vehicle (and to refer to them by using parent class)
        /// </summary>
        /// <param name="gamePad">GamePadState used to get input from controller used to move vehicle</param>
        /// <param name="widthBounds">right most position of the vehicle movement</param>
        /// <param name="seaLevel">area where the water hits the shore</param>
        /// <param name="groundLevel">area where the ground touches that bottom of the vehicle's sprite</param>
        public virtual void MoveVehicle(GamePadState gamePad, int widthBounds, int seaLevel, int groundLevel)
        {
            //horizontal movement (going left/right)
            position.X += gamePad.ThumbSticks.Right.X;

            //don't allow the player to move off the screen in the x- direction
            position.X = MathHelper.Clamp(position.X, sprite.Width / 2, widthBounds - sprite.Width / 2);
        }

        /// <summary>
        /// virtual method to move the gun and the projectile that the gun shoots (and to refer to them by using parent class)
        /// </summary>
        /// <param name="position">the vector2 value of the gun's position</param>
        public virtual void MovePrimaryWeapon(Vector2 position)
        {
            // The parameter hides the position field, so the weapon takes the argument, not the
            // vehicle's own position.
            primaryWeapon.position = new Vector2(position.X, position.Y);
        }

        /// <summary>
        /// virtual method to move the machinegun and the projectile that the machinegun shoots (and to refer to them by using parent class)
        /// </summary>
        /// <param name="position">the vector2 value of the gun's position</param>
        public virtual void MoveSecondaryWeapon(Vector2 position)
        {
            secondaryWeapon.position = new Vector2(position.X, position.Y);
        }

        /// <summary>
        /// virtual method to rotate the gun (and to refer to them by using parent class)
        /// </summary>
        /// <param name="gamePad">GamePadState used to get input from controller to rotate the gun</param>
        public virtual void RotatePrimaryWeapon(GamePadState gamePad)
        {
            //update the angle of the gun's rotation
            primaryWeapon.rotation += gamePad.ThumbSticks.Right.X * 0.1f; //this allows player to rotate gun

            //rotate the gun up to 180 degrees - "farthest range" for rotation
            primaryWeapon.rotation = MathHelper.Clamp(primaryWeapon.rotation, -MathHelper.Pi, 0.0f);
        }

        /// <summary>
        /// virtual method to rotate the machinegun (and to refer to them by using parent class)
        /// </summary>
        /// <param name="gamePad">GamePadState used to get input from controller to rotate the gun</param>
        public virtual void RotateSecondaryWeapon(GamePadState gamePad)
        {
            //update the angle of the gun's rotation
            secondaryWeapon.rotation += gamePad.ThumbSticks.Right.X * 0.1f; //this allows player to rotate gun

            //rotate the gun up to 180 degrees - "farthest range" for rotation
            secondaryWeapon.rotation = MathHelper.Clamp(secondaryWeapon.rotation, -MathHelper.Pi, 0.0f);
        }

    }// end of class Vehicle
}// end of namespace
