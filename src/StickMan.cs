using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    /// <summary>
    /// Foot soldier that walks in from the right edge and aims his gun at the player; its health
    /// and score value rise with ScreenManager.mode. It only spawns right after the background
    /// scroll loops.
    /// </summary>
    class StickMan : Enemy
    {
        public StickMan(Texture2D stickManTexture, Rectangle gamePlayArea)
        {
            random = new Random();
            numberOfEnemy = 3;

            if (ScreenManager.mode == (int)GameMode.easy)
            {
                health = 5;
                defaultHealth = 5;
                pointValue = 50;
            }
            else if (ScreenManager.mode == (int)GameMode.medium)
            {
                health = 8;
                defaultHealth = 8;
                pointValue = 75;
            }
            else if (ScreenManager.mode == (int)GameMode.hard)
            {
                health = 10;
                defaultHealth = 10;
                pointValue = 100;
            }

            groundLevel = gamePlayArea.Height - 100;
            sprite = stickManTexture;
            startingPosition = new Vector2(gamePlayArea.Width + 10, groundLevel - sprite.Height);
            position = startingPosition;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 2;
            alive = false;
            name = "stickMan";
            description = "groundVehicle";
            groundLevel = 100;

            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData(textureData);

            Weapons = new Weapon[1];
            primaryWeapon = new Weapon();
            Weapons[0] = primaryWeapon;
            // The gun sits in the man's hands, where the spawn code puts it too.
            primaryWeapon.startingPosition = new Vector2(position.X + 10, position.Y + 31);
            primaryWeapon.position = primaryWeapon.startingPosition;
            primaryWeapon.MaxProjectiles = 3;
            primaryWeapon.projectileFireRate = 2500;
            primaryWeapon.hasWeaponSprite = true;
        }

        public StickMan()
        {
        }

        /// <summary>
        /// Builds one soldier; StickManJetPack builds its own kind.
        /// </summary>
        protected virtual StickMan CreateEnemy(ContentManager content, Rectangle gamePlayArea)
        {
            return new StickMan(content.Load<Texture2D>("Enemies\\StickMan\\stickMan"), gamePlayArea);
        }

        /// <summary>
        /// The incoming array is not read: it builds numberOfEnemy new soldiers in an array of
        /// this class's own kind.
        /// </summary>
        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {
            enemies = (Enemy[])Array.CreateInstance(GetType(), numberOfEnemy);
            for (int i = 0; i < numberOfEnemy; i++)
            {
                enemies[i] = CreateEnemy(content, gamePlayArea);
            }

            foreach (StickMan man in enemies)
            {
                man.deployLowerBounds = deployRateLowerBounds;
                man.deployUpperBounds = deployRateUpperBounds;
                man.speed = speed;
                man.startSpawnTime = startSpawnTime1;
                man.endSpawnTime = endSpawnTime1;
                man.startSpawnTime2 = startSpawnTime2;
                man.endSpawnTime2 = endSpawnTime2;

                man.primaryWeapon.projectiles = new Projectile[man.primaryWeapon.MaxProjectiles];
                man.primaryWeapon.sprite = content.Load<Texture2D>("Enemies\\StickMan\\stickMan_gun");
                man.primaryWeapon.rotation = 0f;
                // The gun turns around its back end, as the tank turret does.
                man.primaryWeapon.center = new Vector2(man.primaryWeapon.sprite.Width, man.primaryWeapon.sprite.Height / 2);

                for (int i = 0; i < man.primaryWeapon.MaxProjectiles; i++)
                {
                    man.primaryWeapon.projectiles[i] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\circlebomb_small"));
                    man.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    man.primaryWeapon.projectiles[i].strength = projectileStrength;
                }

                man.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)man.random.NextDouble());
            }

            return enemies;
        }
    }
}
