/*
 * Tunes the shared particle system for explosions: each burst spawns 5 to 10 small particles at 50
 * to 100 units per second, spinning up to π/4 radians per second either way. They are blended
 * additively and drawn above most content.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Net;
#endregion

namespace TankGameSpace.Particles
{
    class ExplosionParticleSystem : ParticleSystem
    {
        public ExplosionParticleSystem(Game game, SpriteBatch spriteBatch,
                        int howManyEffects, String textureFileName)
            : base(game, spriteBatch, howManyEffects, textureFileName) { }

        protected override void InitializeConstants()
        {
            minInitialSpeed = 50;
            maxInitialSpeed = 100;
            // Zero is enough here because InitializeParticle replaces the acceleration of every
            // particle after the base setup.
            minAcceleration = 0;
            maxAcceleration = 0;
            minLifetime = 0.3f;
            maxLifetime = 0.9f;
            minScale = 0.1f;
            maxScale = 0.2f;

            minNumParticles = 5;
            maxNumParticles = 10;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // additive particles look much better together.
            spriteBlendMode = SpriteBlendMode.Additive;

            // higher draw order -> in front of other stuff
            DrawOrder = 200;
        }

        protected override void InitializeParticle(Particle p, Vector2 where)
        {
            base.InitializeParticle(p, where);
            // The acceleration opposes the velocity so that, with linear integration, the particle
            // comes to rest as its life ends. For example, velocity 80 and lifetime 0.5 give -160,
            // and 80 - 160 × 0.5 = 0.
            p.acceleration = -p.velocity / p.lifetime;
        }
    }
}
