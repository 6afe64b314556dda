using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    /// <summary>
    /// Repair kit: picking it up restores health to the current vehicle.
    /// </summary>
    class HealthUpgrade : UpgradeObject
    {
        public int healthUpgradeAmount;

        public HealthUpgrade(Texture2D healthTexture)
        {
            rotation = 0f;
            position = Vector2.Zero;
            sprite = healthTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 0;
            alive = false;
            groundLevel = 100;
            description = "healthUpgrade";
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData<Color>(textureData);
            healthUpgradeAmount = 25;
        }

        public HealthUpgrade()
        {
        }

        /// <summary>
        /// Adds to the current vehicle's health, clamped to 0..maxHealth.
        /// </summary>
        public override void getUpgrade(Player player, string gameType)
        {
            Vehicle vehicle = player.Vehicles[player.currentVehicle];
            vehicle.health = (int)MathHelper.Clamp(vehicle.health + healthUpgradeAmount, 0, vehicle.maxHealth);
        }
    }
}
