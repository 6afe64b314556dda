/*
 * Holds one weapon's state as public fields that owners such as enemy setup code fill in: sprite
 * and placement, firing timing, ammo, and a projectile pool sized by MaxProjectiles. Two
 * constructors set the defaults; the texture one also computes the sprite center, while the
 * parameterless one leaves sprite and center unset.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    class Weapon
    {
        #region Fields

        /// <summary>
        /// The projectiles array is not created here; owners create it from this value, for example
        /// StickParatrooper lowers it to 5 first.
        /// </summary>
        public int MaxProjectiles = 25;//Allow up to 25 projectiles at one time
        public int firedProjectilesCounter = 0;

        public string audioCue;

        //Sprites
        public bool hasWeaponSprite;

        public int firingDistanceAmount;
        public int defaultFiringDistance;
        public int maxFiringDistance;

        public Texture2D sprite;
        public Vector2 position;
        public Vector2 startingPosition;
        public float rotation;
        public Vector2 center;
        public Vector2 velocity;
        public int speed;

         public string description;
        public string name;

        public string weaponType;

        public bool alive;
        public bool canShootInWater;

        public Projectile[] projectiles;
        public int maxAmmo;
        public int ammo;
        public string projectileSprite;
        public int strength;
        public int projectileFireRate;
        
        public int defaultFiringRate;
        public int whileFiringRate;

        public TimeSpan timeToFire;
        public float weaponProjectileSpeed;

        public Vector2 muzzlePosition;

        //for enemies
        public int numberToFire;

        #endregion Fields

        public Weapon(Texture2D weaponTexture)
        {
            rotation = 0;
            position = Vector2.Zero;
            sprite = weaponTexture;
            // Integer division gives the center, so a 33×13 texture yields (16, 6); weaponTexture
            // must not be null because its Width is read here.
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 0;
            strength = 0;
            alive = false;
            canShootInWater = false;
            hasWeaponSprite = false;

            description = "weapon";

            weaponType = "default weapon";

            name = "";


            weaponProjectileSpeed = 10.0f;
            projectileSprite = "";
            projectileFireRate = 0;

            numberToFire = 1;

            audioCue = "gun shot_short";
        }

        /// <summary>
        /// Leaves sprite null and center zero, so the owner must assign both, as
        /// StickParatrooper.LoadEnemy does.
        /// </summary>
        public Weapon()
        {
            position = Vector2.Zero;
            velocity = Vector2.Zero;
            description = "weapon";
            weaponProjectileSpeed = 10.0f;

            rotation = 0;
            position = Vector2.Zero;
            velocity = Vector2.Zero;
            speed = 0;
            strength = 0;
            alive = false;
            description = "weapon";

            name = "";

            weaponType = "default weapon";
            weaponProjectileSpeed = 10.0f;
            projectileSprite = "";
            projectileFireRate = 0;

            numberToFire = 1;

            audioCue = "gun shot_short";
        }
    }// end class Weapon
}// end namespace TankGameSpace
