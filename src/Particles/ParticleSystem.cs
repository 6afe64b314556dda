using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace.Particles
{
    /// <summary>
    /// The base of the particle effects. A derived system sets the ranges, blend mode and draw
    /// order in InitializeConstants; each particle gets a speed, lifetime, scale and spin drawn
    /// from those ranges.
    /// </summary>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        #region Fields

        static Random random = new Random();

        SpriteBatch spriteBatch;
        string textureFileName;

        /// <summary>
        /// Room for this many effects at their largest at once.
        /// </summary>
        int howManyEffects;

        protected int minNumParticles;
        protected int maxNumParticles;
        protected float minInitialSpeed;
        protected float maxInitialSpeed;
        protected float minAcceleration;
        protected float maxAcceleration;
        protected float minRotationSpeed;
        protected float maxRotationSpeed;
        protected float minLifetime;
        protected float maxLifetime;
        protected float minScale;
        protected float maxScale;

        protected SpriteBlendMode spriteBlendMode = SpriteBlendMode.AlphaBlend;

        #endregion

        #region Initialization

        protected ParticleSystem(Game game, SpriteBatch spriteBatch, int howManyEffects, string textureFileName)
            : base(game)
        {
            this.spriteBatch = spriteBatch;
            this.howManyEffects = howManyEffects;
            this.textureFileName = textureFileName;
        }

        public override void Initialize()
        {
            InitializeConstants();

            base.Initialize();
        }

        /// <summary>
        /// Sets the ranges, the blend mode and the draw order of the effect.
        /// </summary>
        protected abstract void InitializeConstants();

        #endregion

        #region Particles

        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Sends a particle off from where in a random direction.
        /// </summary>
        protected virtual void InitializeParticle(Particle p, Vector2 where)
        {
            float angle = RandomBetween(0, MathHelper.TwoPi);
            Vector2 direction = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));

            float velocity = RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = RandomBetween(minAcceleration, maxAcceleration);

            p.Initialize(where, velocity * direction, acceleration * direction,
                RandomBetween(minLifetime, maxLifetime), RandomBetween(minScale, maxScale),
                RandomBetween(minRotationSpeed, maxRotationSpeed));
        }

        #endregion
    }
}
