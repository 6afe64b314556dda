/*
 * Hands fixed tuning values to the ParticleSystem base through the InitializeConstants override,
 * while the constructor only forwards its arguments. Speed, acceleration, lifetime, scale,
 * particle count and rotation speed are each given as a pair of values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace TankGameSpace.Particles
{
    class ExplosionSmokeParticleSystem : ParticleSystem
    {
        public ExplosionSmokeParticleSystem(Game game, SpriteBatch spriteBatch, int howManyEffects, string textureFileName)
            : base(game, spriteBatch, howManyEffects, textureFileName)
        {
        }

        protected override void InitializeConstants()
        {
            minInitialSpeed = 60;
            maxInitialSpeed = 100;
            minAcceleration = -10;
            maxAcceleration = -50;
            // Both lifetime values are 1, so any value drawn between them is 1.
            minLifetime = 1f;
            maxLifetime = 1f;
            minScale = .1f;
            maxScale = .3f;
            minNumParticles = 5;
            maxNumParticles = 6;
            // The rotation speed pair spans from minus a quarter turn of pi to plus the same.
            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;
            spriteBlendMode = SpriteBlendMode.AlphaBlend;
            DrawOrder = 100;
        }
    }

}
