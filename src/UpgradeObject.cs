/*
 * Defines an upgrade pickup. The texture constructor starts it inactive at zero speed, with a
 * ground level of 100 and its origin at the sprite's centre, and places it off screen. getUpgrade
 * is an empty virtual hook for subclasses that apply an upgrade to a player.
 */
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    class UpgradeObject : GameObject
    {
        public Texture2D fallingTexture;
        public Color[] textureDataFalling;
        public bool usingParachute;
        public bool groundedBITACH;

        public UpgradeObject(Texture2D upgradeTexture)
        {
            rotation = 0f;
            position = Vector2.Zero;

            sprite = upgradeTexture;
            // Integer division rounds the centre down for odd sprite sizes.
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 0;
            alive = false;
            usingParachute = false;
            groundedBITACH = false;

            groundLevel = 100;
            description = "upgradeObject";

            // upgrades start offscreen because they won't exist until
            // they fall from the sky
            startingPosition = new Vector2(-400f, -400f);
        }

        /// <summary>
        /// Leaves every field at its default value and sets no sprite or centre.
        /// </summary>
        public UpgradeObject()
        {
        }

        public virtual void getUpgrade(Player player, string gameType)
        {
        }
    }       


}
