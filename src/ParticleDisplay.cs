/*
 * Pairs a texture with a position and a display TimeSpan, both starting at zero; it has no
 * behavior of its own, so callers set and read the public fields.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    class ParticleDisplay
    {
        public Vector2 displayPosition;
        public Texture2D displayTexture;
        public TimeSpan displayTimeAmountInSecondsNotMinutes;

        public ParticleDisplay(Texture2D particleTexture)
        {
            displayPosition = Vector2.Zero;
            displayTexture = particleTexture;
            displayTimeAmountInSecondsNotMinutes = TimeSpan.Zero;
        }
    }
}
