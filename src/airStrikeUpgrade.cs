/*
 * A pickup that gives the player one more air strike when collected, capped at airStrikeMax.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    class AirStrikeUpgrade : UpgradeObject
    {
        public int airStrikeMax;

        public AirStrikeUpgrade(Texture2D airStrikeTexture)
        {
            rotation = 0.0f;
            position = Vector2.Zero;
            sprite = airStrikeTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 0;
            alive = false;
            groundLevel = 100;
            description = "airStrikeUpgrade";

            // Copies the sprite's pixels into textureData, one Color per pixel.
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData<Color>(textureData);

            airStrikeMax = 3;
        }

        public AirStrikeUpgrade()
        {
        }

        public override void getUpgrade(Player player, string gameType)
        {
            // The clamp keeps the count within 0..airStrikeMax, so at 3 another pickup leaves it
            // at 3; an instance from the parameterless constructor has airStrikeMax 0 and clamps
            // the count to 0.
            player.airStrikeUpgrades = (int)MathHelper.Clamp(player.airStrikeUpgrades + 1, 0, airStrikeMax);
        }
    }
}
