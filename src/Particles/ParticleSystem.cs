using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace.Particles
{
    /// <summary>
    /// The base of the particle effects: a pool of particles drawn with one texture. A derived
    /// system sets the ranges in InitializeConstants; AddParticles starts an effect of a random
    /// number of particles at a point, each with a speed, lifetime, scale and spin drawn from
    /// those ranges.
    /// </summary>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        #region Fields

        static Random random = new Random();

        SpriteBatch spriteBatch;
        string textureFileName;
        Texture2D texture;
        Vector2 origin;

        /// <summary>
        /// Room for this many effects at their largest at once.
        /// </summary>
        int howManyEffects;

        Particle[] particles;
        Queue<Particle> freeParticles;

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

            particles = new Particle[howManyEffects * maxNumParticles];
            freeParticles = new Queue<Particle>(particles.Length);
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i] = new Particle();
                freeParticles.Enqueue(particles[i]);
            }

            base.Initialize();
        }

        /// <summary>
        /// Sets the ranges, the blend mode and the draw order of the effect.
        /// </summary>
        protected abstract void InitializeConstants();

        protected override void LoadContent()
        {
            texture = Game.Content.Load<Texture2D>(textureFileName);
            origin = new Vector2(texture.Width / 2, texture.Height / 2);

            base.LoadContent();
        }

        #endregion

        #region Particles

        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Starts an effect at where, as far as free particles last.
        /// </summary>
        public void AddParticles(Vector2 where)
        {
            int numParticles = random.Next(minNumParticles, maxNumParticles);

            for (int i = 0; i < numParticles && freeParticles.Count > 0; i++)
            {
                InitializeParticle(freeParticles.Dequeue(), where);
            }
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

        #region Update and Draw

        public override void Update(GameTime gameTime)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            foreach (Particle p in particles)
            {
                if (p.Active)
                {
                    p.Update(dt);
                    if (!p.Active)
                        freeParticles.Enqueue(p);
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Each particle fades in and out over its life and grows a little as it ages.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin(spriteBlendMode);

            foreach (Particle p in particles)
            {
                if (!p.Active)
                    continue;

                float normalizedLifetime = p.timeSinceStart / p.lifetime;
                float alpha = 4 * normalizedLifetime * (1 - normalizedLifetime);
                float scale = p.scale * (.75f + .25f * normalizedLifetime);

                spriteBatch.Draw(texture, p.position, null, Color.White * alpha,
                    p.rotation, origin, scale, SpriteEffects.None, 0.0f);
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }

        #endregion
    }
}
