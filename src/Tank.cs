/*
 * Defines the player's tank. The constructor sets its stats, configures a cannon as the primary
 * weapon and a turret as the secondary weapon, and anchors both at fixed offsets from the hull
 * rectangle. MoveVehicle slides the hull sideways from the left thumbstick, clamps it, and
 * rebuilds rect. MovePrimaryWeapon and MoveSecondaryWeapon read rect, so weapons follow the hull
 * only when they are called after MoveVehicle. Both rotate methods aim from the right thumbstick
 * and limit the angle to the range -Pi to 0.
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
    class Tank:Vehicle
    {
        #region Constructors
        /// <summary>
        /// This constructor assigns nothing; the fields keep whatever Vehicle gives them.
        /// </summary>
        public Tank()
        {

        }
        /// <summary>
        /// primaryWeapon and secondaryWeapon are configured but not created here, so they must
        /// already be non-null when this constructor runs.
        /// </summary>
        public Tank(Texture2D tankTexture, Texture2D cannonTexture, Texture2D turretTexture, Vector2 initialPosition)
        {
            audioCue = "tank";
            id = 0;
            vehicleColor = new Color(0, 234, 66);
            rotation = 0.0f;
            position = initialPosition;

            //tank sprite
            sprite = tankTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 6;
            // alive is false at this point, and that value is copied into both weapons below.
            // Later changes to the tank's alive field do not reach the weapons through these
            // assignments.
            alive = false;
            rotationSpeed = 0.1f;
            isCurrentVehicle = false;
            name = "Tank";
            maxHealth = 150;
            health = maxHealth;

            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);

            //cannon sprite
            primaryWeapon.strength = 10;
            primaryWeapon.maxAmmo = 100;
            primaryWeapon.ammo = primaryWeapon.maxAmmo;
            // The array length comes from the weapon's existing MaxProjectiles, which is not set
            // here. Its slots start out null.
            primaryWeapon.projectiles = new Projectile[primaryWeapon.MaxProjectiles];
            primaryWeapon.projectileSprite = "Projectiles\\cannonball4";
            primaryWeapon.projectileFireRate = 800;
            primaryWeapon.rotation = 0.0f;
            // The cannon is anchored at half the sprite width plus 4 from rect.X and 5 below
            // rect.Y. For example, rect.X of 100 with a 64-pixel sprite gives an X of 136.
            // MovePrimaryWeapon repeats this formula.
            primaryWeapon.position = new Vector2(rect.X + sprite.Width / 2 + 4, rect.Y + 5);
            primaryWeapon.sprite = cannonTexture;
            // With the origin at the left-edge midpoint, the barrel pivots around its base.
            primaryWeapon.center = new Vector2(0, primaryWeapon.sprite.Height / 2);
            primaryWeapon.velocity = Vector2.Zero;
            primaryWeapon.speed = speed;
            primaryWeapon.alive = alive;
            primaryWeapon.weaponProjectileSpeed = 20.0f;

            //Turret sprite
            secondaryWeapon.projectiles = new Projectile[secondaryWeapon.MaxProjectiles];
            secondaryWeapon.projectileSprite = "Projectiles\\singleshot_black4x6";
            // Mode 0 gives the turret a strength of 4; every other mode gives 3.
            if (ScreenManager.mode == 0)
            {
                secondaryWeapon.strength = 4;
            }
            else
            {
                secondaryWeapon.strength = 3;
            }
            secondaryWeapon.projectileFireRate = 250;
            secondaryWeapon.rotation = 0.0f;
            // The turret is anchored 17 pixels right of the hull's horizontal middle and 17 below
            // rect.Y, the same offsets MoveSecondaryWeapon uses.
            secondaryWeapon.position = new Vector2(rect.X + sprite.Width / 2 + 17, rect.Y + 17);
            secondaryWeapon.sprite = turretTexture;
            secondaryWeapon.center = new Vector2(0, secondaryWeapon.sprite.Height / 2);
            secondaryWeapon.velocity = Vector2.Zero;
            secondaryWeapon.speed = speed;
            secondaryWeapon.alive = alive;
            secondaryWeapon.weaponProjectileSpeed = 20.0f;
        }
#endregion

        /// <summary>
        /// moves the the current vehicle.
        /// </summary>
        public override void  MoveVehicle(GamePadState gamePad, int widthBounds, int seaLevel, int groundLevel)
        {
 	        // Stick X runs from -1 to 1, so with a speed of 6 the hull moves at most 6 pixels per
 	        // call. A half tilt moves it 3 pixels.
 	        position.X += gamePad.ThumbSticks.Left.X * speed;
            // The hull is clamped between half its width and widthBounds minus one and a half
            // widths. For a 64-pixel sprite and bounds of 1280, that range is 32 to 1184. Y is
            // kept between half the height and groundLevel minus the height.
            position.X = MathHelper.Clamp(position.X, sprite.Width / 2, widthBounds - (sprite.Width + (sprite.Width / 2)));
            position.Y = MathHelper.Clamp(position.Y, sprite.Height / 2, groundLevel - sprite.Height);
            // rect is rebuilt from the clamped position because the weapon anchor methods read
            // rect, not position.
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
        }


        /// <summary>
        /// moves the primary weapon
        /// </summary>
        /// <param name="position"></param>
        public override void MovePrimaryWeapon(Vector2 position)
        {
            // The position argument is not read; the anchor comes from rect.
            primaryWeapon.position = new Vector2(rect.X + sprite.Width / 2 + 4, rect.Y + 5);
        }

        public override void MoveSecondaryWeapon(Vector2 position)
        {
            secondaryWeapon.position = new Vector2(rect.X + sprite.Width / 2 + 17, rect.Y + 17);
        }


        /// <summary>
        /// rotates the vehicles cannon based on thumbstick direction.
        /// </summary>
        /// <param name="gamePad"></param>
        public override void RotatePrimaryWeapon(GamePadState gamePad)
        {
            // A centred stick points the cannon straight up. Screen Y grows downward, so -Pi/2 is
            // up.
            if ((gamePad.ThumbSticks.Right.X == 0) && (gamePad.ThumbSticks.Right.Y == 0))
            {
                primaryWeapon.rotation = -MathHelper.PiOver2;
            }
            else if ((gamePad.ThumbSticks.Right.Y < 0) && (gamePad.ThumbSticks.Right.X < 0))
            {
                primaryWeapon.rotation = -MathHelper.Pi;
            }
            else if ((gamePad.ThumbSticks.Right.Y < 0) && (gamePad.ThumbSticks.Right.X > 0))
            {
                primaryWeapon.rotation = 0.0f;
            }
            else
            {
                // The stick's Y is negated to turn it into screen direction. For example, (0.7,
                // 0.7) gives an angle of -Pi/4, aiming up and to the right.
                primaryWeapon.rotation = (float)Math.Atan2((double)-gamePad.ThumbSticks.Right.Y, (double)gamePad.ThumbSticks.Right.X);
            }

            // Catches the remaining cases, such as a stick pointing straight down at (0, -1):
            // Atan2 gives Pi/2 there, and the clamp turns it into 0.
            primaryWeapon.rotation = MathHelper.Clamp(primaryWeapon.rotation, -MathHelper.Pi, 0f);
        }

        /// <summary>
        /// rotates the vehicles turret based on thumbstick direction
        /// </summary>
        /// <param name="gamePad"></param>
        public override void RotateSecondaryWeapon(GamePadState gamePad)
        {
            // Uses the same stick-to-angle mapping and clamp as RotatePrimaryWeapon, applied to
            // the turret.
            if ((gamePad.ThumbSticks.Right.X == 0) && (gamePad.ThumbSticks.Right.Y == 0))
            {
                secondaryWeapon.rotation = -MathHelper.PiOver2;
            }
            else if ((gamePad.ThumbSticks.Right.Y < 0) && (gamePad.ThumbSticks.Right.X < 0))
            {
                secondaryWeapon.rotation = -MathHelper.Pi;
            }
            else if ((gamePad.ThumbSticks.Right.Y < 0) && (gamePad.ThumbSticks.Right.X > 0))
            {
                secondaryWeapon.rotation = 0.0f;
            }
            else
            {
                secondaryWeapon.rotation = (float)Math.Atan2((double)-gamePad.ThumbSticks.Right.Y, (double)gamePad.ThumbSticks.Right.X);
            }

            secondaryWeapon.rotation = MathHelper.Clamp(secondaryWeapon.rotation, -MathHelper.Pi, 0f);
        }
    }
}
