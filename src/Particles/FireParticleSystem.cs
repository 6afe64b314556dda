using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace.Particles
{
    class FireParticleSystem : ParticleSystem
    {

        public FireParticleSystem(Game game, SpriteBatch spriteBatch, int howManyEffects, string textureFileName)
            : base(game, spriteBatch, howManyEffects, textureFileName)
        {
        }

        /// <summary>
        /// Particles start at 40 to 200 px/s and live 1 to 2.5 s; 10 to 15 of them come out per
        /// effect, each spinning at no more than a quarter turn per second in either direction.
        /// </summary>
        protected override void InitializeConstants()
        {
            minInitialSpeed = 40;
            maxInitialSpeed = 200;

            minAcceleration = 0;
            maxAcceleration = 0;

            minLifetime = 1f;
            maxLifetime = 2.5f;

            minScale = .2f;
            maxScale = .5f;

            minNumParticles = 10;
            maxNumParticles = 15;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // use additive blending
            spriteBlendMode = SpriteBlendMode.Additive;

            // set the draw order so the explosions don't look like they're
            // being drawn underneath the Tanks
            DrawOrder = 200;

            
        }

        protected override void InitializeParticle(Particle p, Vector2 where)
        {
            base.InitializeParticle(p, where);

            // the acceleration will cause the object to slow down over
            // time - just make it opposite the velocity

            p.acceleration = -p.velocity / p.lifetime;
        }
    }
}
