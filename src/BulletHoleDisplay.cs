using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    /// <summary>
    /// A bullet hole left on the screen where an enemy shot hit; it is free while its time is zero.
    /// </summary>
    class BulletHoleDisplay
    {
        public Vector2 displayPosition;
        public Texture2D displayTexture;
        public TimeSpan displayTimeAmount;
        public Vector2 center;
        public float scale;

        public BulletHoleDisplay(Texture2D bulletHoleTexture)
        {
            displayPosition = Vector2.Zero;
            displayTexture = bulletHoleTexture;
            displayTimeAmount = TimeSpan.Zero;
            scale = 1f;
        }
    }
}
