/*
 * Holds the state of one shot: damage, sound cue, score value, drop and turn rates, and a
 * per-pixel copy of its sprite. The constructor leaves it inactive and parked at a negative
 * position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;


namespace TankGameSpace
{
    /// <summary>
    /// This class will create a projectile that will be assigned to a specific vehicle
    /// </summary>
    class Projectile : GameObject
    {
        public int firingDistance;
        public int strength;
        public string audioCue;
        public bool flip;
        public bool canMoveProjectileInWater;
        public int pointValue;
        public int slowSpeed = 2;
        public float dropRate = 1.0f;
        public float projectileTurnSpeed = 0.05f;

        public Projectile(Texture2D texture)
        {
            pointValue = 50;
            rotation = 0;
            // Negative coordinates put the inactive projectile outside the visible area, which
            // starts at 0,0.
            startingPosition = new Vector2(-50, -50);
            position = startingPosition;
            sprite = texture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 0;
            alive = false;
            canMoveProjectileInWater = false;
            description = "projectile";
            strength = 0;
            audioCue = "missilelaunch";
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
            // The array holds one Color per texel (Width times Height), which GetData fills in row
            // order from the sprite.
            this.textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData(textureData);
            flip = false;
            firingDistance = 0;
        }
    }
}
