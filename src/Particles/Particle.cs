/*
 * Moves one particle by simple Euler steps: Initialize resets its motion and age and picks a
 * random starting angle, Update advances it by dt seconds, and Active tells the owner whether it
 * is still alive.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TankGameSpace.Particles
{
    public class Particle
    {
        public Vector2 position;
        public Vector2 velocity;
        public Vector2 acceleration;
        public float lifetime;
        public float timeSinceStart;
        public float scale;
        public float rotation;
        public float rotationSpeed;

        public bool Active
        {
            // Active becomes false once the summed dt reaches lifetime; a lifetime of zero or less
            // makes the particle inactive right after Initialize.
            get { return timeSinceStart < lifetime; }
        }

        public void Initialize(Vector2 position, Vector2 velocity,
                               Vector2 acceleration, float lifetime,
                               float scale, float rotationSpeed)
        {
            this.position = position;
            this.velocity = velocity;
            this.acceleration = acceleration;
            this.lifetime = lifetime;
            this.scale = scale;
            this.rotationSpeed = rotationSpeed;

            this.timeSinceStart = 0.0f;
            this.rotation = ParticleSystem.RandomBetween(0.0f, MathHelper.TwoPi);
        }

        public void Update(float dt)
        {
            // Velocity changes before position, so each step moves with the new velocity: velocity
            // 0, acceleration 10 and dt 0.1 give velocity 1 and a move of 0.1.
            velocity += acceleration * dt;
            position += velocity * dt;
            rotation += rotationSpeed * dt;
            timeSinceStart += dt;
        }
    }
}
