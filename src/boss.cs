/*
 * A boss enemy with 15 health, worth 1000 points, created inactive. The position constructor also
 * caches the sprite's pixels and clears spawn, title and bossBarrier. The texture-only constructor
 * starts at the origin, sets rotationSpeed and places the primary weapon.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    class Boss : Enemy
    {
        /// <summary>
        /// Minus five degrees in radians, about -0.087.
        /// </summary>
        public float rotationAmount = -MathHelper.ToRadians(5);
        public bool spawn;
        public int bossBarrier;
        public int bossBarrierStart = 0;
        public string title;

        public Boss(Texture2D bossTexture, Vector2 initialPosition)
        {
            health = 15;
            defaultHealth = 15;
            pointValue = 1000;

            position = initialPosition;
            sprite = bossTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);

            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData<Color>(textureData);

            velocity = Vector2.Zero;
            speed = 8;
            alive = false;
            spawn = false;
            name = "boss";
            description = "boss";
            title = "";
            groundLevel = 100;
            bossBarrier = 0;

            // The rectangle truncates the position to whole pixels and takes its size from the
            // sprite.
            rect = new Rectangle((int)position.X, (int)position.Y,
                               sprite.Width, sprite.Height);
        }

        public Boss(Texture2D bossTexture)
        {
            health = 15;
            defaultHealth = 15;
            pointValue = 1000;

            position = Vector2.Zero;
            sprite = bossTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 8;
            alive = false;
            rotationSpeed = 0.1f;
            name = "boss";
            description = "boss";
            groundLevel = 100;

            rect = new Rectangle((int)position.X, (int)position.Y,
                               sprite.Width, sprite.Height);

            // This constructor never creates primaryWeapon, so it must already exist when the base
            // constructor returns; its muzzle offset is (68, 0).
            primaryWeapon.position = position;
            primaryWeapon.muzzlePosition = new Vector2(68.0f, 0);
        }

        public void LoadBoss()
        {

        }
    }
}
