using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    /// <summary>
    /// The poof and point value shown where an enemy died; it is free while its time is zero.
    /// </summary>
    class EnemyDeathDisplay
    {
        public Vector2 displayPosition;
        public Texture2D displayTexture;
        public TimeSpan displayTimeAmountInSecondsNotMinutes;
        public int displayPointValue;
        public Vector2 center;
        public float rotation;
        public float scale;
        public bool isVehicle;

        public EnemyDeathDisplay()
        {
            displayPosition = Vector2.Zero;
            displayTimeAmountInSecondsNotMinutes = TimeSpan.Zero;
            scale = 1f;
        }
    }
}
