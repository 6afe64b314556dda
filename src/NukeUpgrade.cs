using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    /// <summary>
    /// A nuke that falls by parachute; picking it up adds one to the player's nukes, fired with Y.
    /// </summary>
    class NukeUpgrade : UpgradeObject
    {
        public int nukeMax;

        public NukeUpgrade(Texture2D nukeTexture, Texture2D nukeFallingTexture)
        {
            rotation = 0f;
            position = Vector2.Zero;
            sprite = nukeTexture;
            fallingTexture = nukeFallingTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 0;
            alive = false;
            groundLevel = 100;
            description = "nukeUpgrade";
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData<Color>(textureData);
            textureDataFalling = new Color[fallingTexture.Width * fallingTexture.Height];
            fallingTexture.GetData<Color>(textureDataFalling);
            // The nuke stock is held between 0 and 3, as where Y spends it.
            nukeMax = 3;
        }

        public NukeUpgrade()
        {
        }

        public override void getUpgrade(Player player, string gameType)
        {
            player.nukeUpgrades = (int)MathHelper.Clamp(player.nukeUpgrades + 1, 0, nukeMax);
        }
    }
}
