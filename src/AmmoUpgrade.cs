using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    class AmmoUpgrade : UpgradeObject
    {
        public int ammoUpgradeAmount;
        
        public AmmoUpgrade(Texture2D ammoTexture, Texture2D ammoFallingTexture)
        {
            rotation = 0;           //rotation of texture
            position = Vector2.Zero;//position of the texture
            sprite = ammoTexture;
            fallingTexture = ammoFallingTexture;

            center = new Vector2(sprite.Width / 2, sprite.Height / 2); //find the center of the texture, for rotation purposes
            velocity = Vector2.Zero;//start from zero and apply force to either x vector
            speed = 0;              //how fast the object moves
            alive = false;           //used to see if a particular object is in play or has been destroyed
            groundLevel = 100;
            description = "ammoUpgrade";

            // Per-pixel colour arrays for both textures, read once here; each array length must
            // match that texture's width times height.
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData<Color>(textureData);
            textureDataFalling = new Color[fallingTexture.Width * fallingTexture.Height];
            fallingTexture.GetData<Color>(textureDataFalling);

            ammoUpgradeAmount = 20;
            
        }
        //Blank Constructor
        public AmmoUpgrade()
        {
        }
        public override void getUpgrade(Player player, string gameType)
        {
            // Survival game types raise the pickup to 25; the field keeps that value for later
            // pickups of this instance.
            if (gameType.Equals("survivalTank") || gameType.Equals("survivalHelicopter") || gameType.Equals("survivalSub") || gameType.Equals("survivalHovercraft"))
            {
                ammoUpgradeAmount = 25;
            }
            
            // Adds to the current vehicle's primary weapon and clamps to 0..maxAmmo. Example: ammo
            // 90, amount 20, maxAmmo 100 gives 100.
            player.Vehicles[player.currentVehicle].primaryWeapon.ammo = (int)MathHelper.Clamp(player.Vehicles[player.currentVehicle].primaryWeapon.ammo + ammoUpgradeAmount, 0, player.Vehicles[player.currentVehicle].primaryWeapon.maxAmmo);
        }
    }
}
