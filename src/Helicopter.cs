using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace TankGameSpace
{
    /// <summary>
    /// This class will create the helicopter vehicle
    /// </summary>
    class Helicopter : Vehicle
    {
        /// <summary>
        /// The constructor that will be used to create the helicopter
        /// </summary>
        /// <param name="heliTexture">The texture for the helicopter</param>
        /// <param name="missileTexture">The texture for the primary weapon</param>
        /// <param name="turretTexture">The texture for the secondary weapon</param>
        /// <param name="initialPosition">The location where the vehicle will be spawned</param>
        public Helicopter(Texture2D heliTexture, Texture2D missileTexture, Texture2D turretTexture, Vector2 initialPosition)
        {
            audioCue = "helicopter3_short";
            id = 1;
            vehicleColor = new Color(141, 141, 141);
            rotation = 0;
            position = initialPosition;
            sprite = heliTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 7;
            alive = false;
            rotationSpeed = 0.1f;
            isCurrentVehicle = false;
            name = "Helicopter";
            // Ground level 100 for the helicopter, set in the constructor alongside its other base
            // stats.
            groundLevel = 100;
            maxHealth = 100;
            health = maxHealth;
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);

            

            primaryWeapon.description = "primary weapon";
            primaryWeapon.name = "heli primary weapon";
            primaryWeapon.strength = 10;
            primaryWeapon.maxAmmo = 100;
            primaryWeapon.ammo = primaryWeapon.maxAmmo;
            primaryWeapon.projectiles = new Projectile[primaryWeapon.MaxProjectiles];
            primaryWeapon.projectileSprite = @"Projectiles\cannonball4";
            primaryWeapon.projectileFireRate = 700;
            primaryWeapon.rotation = 0;
            // This offset must stay the same as the one in MovePrimaryWeapon, or the weapon jumps
            // on the first move.
            primaryWeapon.position = new Vector2(rect.X + sprite.Width / 2 + 10, rect.Y + sprite.Height / 2);
            primaryWeapon.sprite = missileTexture;
            primaryWeapon.center = new Vector2(0, primaryWeapon.sprite.Height / 2);
            primaryWeapon.velocity = Vector2.Zero;
            primaryWeapon.speed = speed;
            primaryWeapon.alive = alive;
            primaryWeapon.weaponProjectileSpeed = 10;

            secondaryWeapon.projectiles = new Projectile[secondaryWeapon.MaxProjectiles];
            secondaryWeapon.projectileSprite = @"Projectiles\singleshot_black4x6";
            // The shot strength depends on the static ScreenManager.mode: 4 when it is 0, 3
            // otherwise.
            if (ScreenManager.mode == 0)
            {
                secondaryWeapon.strength = 4;
            }
            else
            {
                secondaryWeapon.strength = 3;
            }
            secondaryWeapon.projectileFireRate = 250;
            secondaryWeapon.rotation = 0;
            // This offset must stay the same as the one in MoveSecondaryWeapon.
            secondaryWeapon.position = new Vector2(rect.X + sprite.Width / 2 + 35, rect.Y + sprite.Height / 2 + 12);
            secondaryWeapon.sprite = turretTexture;
            secondaryWeapon.center = new Vector2(0, secondaryWeapon.sprite.Height / 2);
            secondaryWeapon.velocity = Vector2.Zero;
            secondaryWeapon.speed = speed;
            secondaryWeapon.alive = alive;
            secondaryWeapon.weaponProjectileSpeed = 20;

        }

        /// <summary>
        /// This method will control how the vehicle moves on the screen and where the vehicle
        /// is not allowed to go
        /// </summary>
        /// <param name="gamePad">This is the current game pad state</param>
        /// <param name="widthBounds">This is the width of the background image</param>
        /// <param name="seaLevel">This is where the water level is</param>
        /// <param name="groundLevel">This is where the ground level is</param>
        public override void MoveVehicle(GamePadState gamePad, int widthBounds, int seaLevel, int groundLevel)
        {
            // Full stick deflection moves speed (7) px per call. Stick Y points up and screen Y
            // points down, hence the negation.
            position.X += gamePad.ThumbSticks.Left.X * speed;
            position.Y += -gamePad.ThumbSticks.Left.Y * speed;
            // With a 100 px sprite and widthBounds 1280, X stays between 50 and 1130.
            position.X = MathHelper.Clamp(position.X, sprite.Width / 2, widthBounds - sprite.Width * 3 / 2);
            // The lower bound keeps the whole sprite above seaLevel, so the helicopter never
            // enters water.
            position.Y = MathHelper.Clamp(position.Y, sprite.Height, seaLevel - sprite.Height);
            // Rebuilt after clamping so the rectangle and the weapon mounts follow the clamped
            // position.
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
        }

        /// <summary>
        /// This method will allow the helicopter primary weapon to move
        /// </summary>
        /// <param name="position">The location of the helicopter primary weapon</param>
        public override void MovePrimaryWeapon(Vector2 position)
        {
            primaryWeapon.position = new Vector2(rect.X + sprite.Width / 2 + 10, rect.Y + sprite.Height / 2);
        }

        /// <summary>
        /// This method will allow the helicopter secondary weapon to move
        /// </summary>
        /// <param name="position">The location of the helicopter secondary weapon</param>
        public override void MoveSecondaryWeapon(Vector2 position)
        {
            secondaryWeapon.position = new Vector2(rect.X + sprite.Width / 2 + 35, rect.Y + sprite.Height / 2 + 12);
        }

        /// <summary>
        /// This method will allow the primary weapon to rotate on the screen
        /// </summary>
        /// <param name="gamePad">This is the current game pad state</param>
        public override void RotatePrimaryWeapon(GamePadState gamePad)
        {
            // When the stick is at rest, the weapon goes back to level.
            if (gamePad.ThumbSticks.Right.X == 0 && gamePad.ThumbSticks.Right.Y == 0)
            {
                primaryWeapon.rotation = 0;
            }
            else if ((float)Math.Atan2(-gamePad.ThumbSticks.Right.Y, gamePad.ThumbSticks.Right.X) < -MathHelper.PiOver4)
            {
                primaryWeapon.rotation = -MathHelper.PiOver4;
            }
            else if ((float)Math.Atan2(-gamePad.ThumbSticks.Right.Y, gamePad.ThumbSticks.Right.X) > MathHelper.PiOver4)
            {
                primaryWeapon.rotation = MathHelper.PiOver4;
            }
            else
            {
                primaryWeapon.rotation = (float)Math.Atan2(-gamePad.ThumbSticks.Right.Y, gamePad.ThumbSticks.Right.X);
            }
            primaryWeapon.rotation = MathHelper.Clamp(primaryWeapon.rotation, -MathHelper.PiOver4, MathHelper.PiOver4);
        }

        /// <summary>
        /// This method will allow the secondary weapon to rotate on the screen
        /// </summary>
        /// <param name="gamePad">This is the current game pad state</param>
        public override void RotateSecondaryWeapon(GamePadState gamePad)
        {
            // Reads the same right stick as the primary weapon, so both weapons aim together
            // within the same plus or minus 45 degrees.
            if (gamePad.ThumbSticks.Right.X == 0 && gamePad.ThumbSticks.Right.Y == 0)
            {
                secondaryWeapon.rotation = 0;
            }
            else if ((float)Math.Atan2(-gamePad.ThumbSticks.Right.Y, gamePad.ThumbSticks.Right.X) < -MathHelper.PiOver4)
            {
                secondaryWeapon.rotation = -MathHelper.PiOver4;
            }
            else if ((float)Math.Atan2(-gamePad.ThumbSticks.Right.Y, gamePad.ThumbSticks.Right.X) > MathHelper.PiOver4)
            {
                secondaryWeapon.rotation = MathHelper.PiOver4;
            }
            else
            {
                secondaryWeapon.rotation = (float)Math.Atan2(-gamePad.ThumbSticks.Right.Y, gamePad.ThumbSticks.Right.X);
            }
            secondaryWeapon.rotation = MathHelper.Clamp(secondaryWeapon.rotation, -MathHelper.PiOver4, MathHelper.PiOver4);
        }
    }
}
