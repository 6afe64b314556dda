/*
 * Sets up the particle system used for bullets. It overrides the ParticleSystem constants hook
 * with fixed ranges for speed, acceleration, lifetime, scale, particle count and rotation speed.
 * The constructor only passes its arguments to the base class.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

#endregion

namespace TankGameSpace.Particles
{
    /// <summary>
    /// Derived Particle System to make the bullets look a little better.
    /// </summary>
    class BulletParticleSystem : ParticleSystem
    {
        #region Constructors

        public BulletParticleSystem(Game game, SpriteBatch spriteBatch, int howManyEffects, string textureFileName)
            : base(game, spriteBatch, howManyEffects, textureFileName)
        { }            
        #endregion

        /// <summary>
        /// Set the values for the particle system.
        /// </summary>
        protected override void InitializeConstants()
        {
            minInitialSpeed = 50;
            maxInitialSpeed = 75;
            minAcceleration = -10;
            maxAcceleration = -50;
            minLifetime = 0.3f;
            maxLifetime = 0.6f;
            minScale = 0.1f;
            maxScale = 0.2f;
            minNumParticles = 3;
            maxNumParticles = 5;
            // The rotation-speed range runs from minus to plus a quarter of Pi radians, so it is
            // centred on zero.
            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // Alpha blending is chosen here, and DrawOrder is set to 100 in the same hook.
            spriteBlendMode = SpriteBlendMode.AlphaBlend;
            DrawOrder = 100;
        }
    }
}
