using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    /// <summary>
    /// The player vehicle. It has three weapons: a primary cannon, a secondary turret and a flak
    /// gun. Index order in Weapons is 0 primary, 1 secondary, 2 flak.
    /// </summary>
    class Hovercraft : Vehicle
    {
        public bool boostOverHeat;
        public TimeSpan flakTimer;
        public Weapon flakGun;

        /// <summary>
        /// Constructor for the Hovercraft, sets all values for hovercraft, sets primary and secondary weapons and a third flak weapon for anti aircraft fire
        /// inherits methods from Vehicle class
        /// </summary>
        /// <param name="hovercraftTexture">Sprite to use for hovercraft</param>
        /// <param name="cannonTexture">Primary weapon sprite to use</param>
        /// <param name="turretTexture">Secondary weapon sprite to use</param>
        /// <param name="initialPosition">The position to start the vehicle</param>
        public Hovercraft(Texture2D hovercraftTexture,
                        Texture2D cannonTexture,
                        Texture2D turretTexture,
                        Vector2 initialPosition)
        {
        
            
            audioCue = "hover";
            
            Weapons = new Weapon[3];

            primaryWeapon = new Weapon();
            primaryWeapon.description = "primary weapon";
            secondaryWeapon = new Weapon();
            secondaryWeapon.description = "secondary weapon";
            flakGun = new Weapon();
            flakGun.description = "flak";


            Weapons[0] = primaryWeapon;
            Weapons[1] = secondaryWeapon;
            Weapons[2] = flakGun;

            // Secondary ammo starts at 999, while the primary is limited to maxAmmo of 100.
            secondaryWeapon.ammo = 999;
            
            id = (int)GameID.Hovercraft;
            vehicleColor = new Color(248, 197, 18);
            boostTimer = new TimeSpan();
            flakTimer = new TimeSpan();

            rotation = 0.0f;
            position = initialPosition;
            sprite = hovercraftTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);

            velocity = Vector2.Zero;
            speed = 8;
            alive = false;
            rotationSpeed = .1f;
            isCurrentVehicle = false;
            name = "Hovercraft";

            maxHealth = 125;
            health = maxHealth;

            // rect must be set before the weapon positions below, because they are offsets from
            // rect.
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);

            boostOverHeat = false;

            //Flak Gun/////////
            flakTimer = TimeSpan.FromSeconds(0.5f);

            flakGun.strength = 2;
            flakGun.MaxProjectiles = 80;
            // Each projectile array is sized to its weapon's MaxProjectiles, so any later fill
            // loop must use the same count.
            flakGun.projectiles = new Projectile[flakGun.MaxProjectiles];
            flakGun.projectileSprite = (@"Projectiles\flak");
            flakGun.weaponProjectileSpeed = 5f;
            flakGun.numberToFire = 4;

            
            
            //Set values for Primary Weapon
            primaryWeapon.name = "hover primary weapon";
            primaryWeapon.strength = 1;
            primaryWeapon.maxAmmo = 100;
            primaryWeapon.ammo = primaryWeapon.maxAmmo;
            primaryWeapon.MaxProjectiles = 100;
            primaryWeapon.projectiles = new Projectile[primaryWeapon.MaxProjectiles];
            primaryWeapon.projectileSprite = (@"Projectiles\cannonball_black");
            primaryWeapon.projectileFireRate = 800;
            primaryWeapon.rotation = 0.0f;
            primaryWeapon.position = new Vector2(rect.X + 25, rect.Y + 2);
            primaryWeapon.sprite = cannonTexture;
            primaryWeapon.center = new Vector2(16, 13);
            primaryWeapon.velocity = Vector2.Zero;
            primaryWeapon.speed = speed;
            primaryWeapon.alive = alive;
            primaryWeapon.weaponProjectileSpeed = 10f;

            secondaryWeapon.projectiles = new Projectile[secondaryWeapon.MaxProjectiles];
            secondaryWeapon.projectileSprite = (@"Projectiles\singleshot_black4x6");
            // Mode 0 gives secondary shots a strength of 4. Every other mode gives 3.
            if (ScreenManager.mode == 0)
            {
                secondaryWeapon.strength = 4; //set to four for easy mode
            }
            else
            {
                secondaryWeapon.strength = 3;
            }
            secondaryWeapon.projectileFireRate = 250;
            secondaryWeapon.rotation = 0.0f;
            secondaryWeapon.position = new Vector2(rect.X + (sprite.Width / 2), rect.Y + 15);
            secondaryWeapon.sprite = turretTexture;
            // The turret pivots on its left edge, at half its height.
            secondaryWeapon.center = new Vector2(0, secondaryWeapon.sprite.Height / 2);
            secondaryWeapon.velocity = Vector2.Zero;
            secondaryWeapon.speed = speed;
            secondaryWeapon.alive = alive;
            secondaryWeapon.weaponProjectileSpeed = 20f;

        }

        /// <summary>
        /// Method for moving the vehicle and ensuring it stays inside the game area
        /// </summary>
        /// <param name="gamePad">Accepts the gamepad to read controller input</param>
        /// <param name="widthBounds">The width of the game area on the x axis</param>
        /// <param name="seaLevel">The top of the sea level boundary, set in the display area adaptor</param>
        /// <param name="groundLevel">The top of the ground level boundary, set in the display area adaptor</param>
        public override void MoveVehicle(GamePadState gamePad, int widthBounds, int seaLevel, int groundLevel)
        {

            // The stick X value is in -1..1, so each update moves the hovercraft at most speed (8)
            // pixels.
            position.X += gamePad.ThumbSticks.Left.X * speed;
            // Clamp X to keep the sprite inside the width. For example, a width of 1280 and a 100
            // pixel sprite give a range of 50 to 1130.
            position.X = MathHelper.Clamp(position.X,
                sprite.Width / 2, widthBounds - (sprite.Width + sprite.Width / 2));

            // Y is clamped only, with no stick input. For example, seaLevel 500 and a 60 pixel
            // sprite give a range of 60 to 440.
            position.Y = MathHelper.Clamp(position.Y, sprite.Height, seaLevel - sprite.Height);


            // The weapon move methods read rect, so rect must be rebuilt here first.
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);

        }

        /// <summary>
        /// Overrides the MovePrimaryWeapon so weapons can be moved with the object ( so it doesn't look like the weapons are following behind)
        /// </summary>
        /// <param name="position">accepts the Vector 2 of the vehicle from the movevehicle method</param>
        public override void MovePrimaryWeapon(Vector2 position)
        {
            

            // The parameter is unused, and the position comes from rect. Call this after
            // MoveVehicle so it picks up the new rect.
            primaryWeapon.position = new Vector2(rect.X + 25, rect.Y + 2);

        }

        /// <summary>
        /// overrides MoveSecondaryWeapon so the weapon can be moved with the object (so it doesn't look like the weapons are following behind)
        /// </summary>
        /// <param name="position">accepts the Vector 2 of the vehicle from the movevehicle method</param>
        public override void MoveSecondaryWeapon(Vector2 position)
        {
            secondaryWeapon.position = new Vector2(rect.X + (sprite.Width / 2), rect.Y + 15);
        }

        /// <summary>
        /// Method for rotating the primary weapon to ensure it stays inside certain boundaries in which it can rotate
        /// </summary>
        /// <param name="gamePad">Checks for the gamepad input to rotate the Weapons to</param>
        public override void RotatePrimaryWeapon(GamePadState gamePad)
        {
            // A centred stick resets the aim to level.
            if ((gamePad.ThumbSticks.Right.X == 0) && (gamePad.ThumbSticks.Right.Y == 0))
            {
                primaryWeapon.rotation = 0.0f;
            }
            else
            {

                // Any leftward stick snaps the aim straight up, at -pi/2.
                if (gamePad.ThumbSticks.Right.X < 0)
                {
                    primaryWeapon.rotation = -(float)(Math.PI / 2);
                }
                else if ((Math.Atan2(-gamePad.ThumbSticks.Right.Y, gamePad.ThumbSticks.Right.X)) > (Math.PI / 4))
                {
                    primaryWeapon.rotation = (float)(Math.PI / 4);
                }
                else
                {
                    primaryWeapon.rotation = (float)Math.Atan2(-gamePad.ThumbSticks.Right.Y, gamePad.ThumbSticks.Right.X);
                }

            }

            // The final clamp keeps the rotation within -pi/2 to pi/4, whichever branch ran.
            primaryWeapon.rotation = MathHelper.Clamp(primaryWeapon.rotation, -(float)(Math.PI / 2), (float)Math.PI / 4);

        }

        /// <summary>
        /// Method for rotating the secondary weapon to ensure it stays inside certain boundaries in which it can rotate
        /// </summary>
        /// <param name="gamePad">Checks for the gamepad input to rotate the Weapons to</param>
        public override void RotateSecondaryWeapon(GamePadState gamePad)
        {
            // This follows the same rules as the primary weapon, so both weapons aim together from
            // the right stick.
            if ((gamePad.ThumbSticks.Right.X == 0) && (gamePad.ThumbSticks.Right.Y == 0))
            {
                secondaryWeapon.rotation = 0.0f;
            }
            else
            {

                if (gamePad.ThumbSticks.Right.X < 0)
                {

                    secondaryWeapon.rotation = -(float)(Math.PI / 2);
                }
                else if ((Math.Atan2(-gamePad.ThumbSticks.Right.Y, gamePad.ThumbSticks.Right.X)) > (Math.PI / 4))
                {
                    secondaryWeapon.rotation = (float)(Math.PI / 4);
                }
                else
                {
                    secondaryWeapon.rotation = (float)Math.Atan2(-gamePad.ThumbSticks.Right.Y, gamePad.ThumbSticks.Right.X);

                }

            }

            // The rotation is clamped to the same -pi/2 to pi/4 range as the primary weapon.
            secondaryWeapon.rotation = MathHelper.Clamp(secondaryWeapon.rotation, -(float)(Math.PI / 2), (float)Math.PI / 4);

        }
       

    }
}
