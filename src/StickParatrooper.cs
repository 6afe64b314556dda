/*
 * Sets up the stick paratrooper enemy. The texture-taking constructor gives fixed stats, a random
 * start X in the middle of the play area above its top edge, per-pixel color data and one
 * multi-shot weapon with a random fire interval. The parameterless constructor gives a blank
 * instance whose LoadEnemy override builds and returns a batch of six configured enemies from
 * content and level parameters.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    class StickParatrooper : Enemy
    {
        public StickParatrooper(Texture2D stickParatrooperTexture, Rectangle gamePlayArea)
        {
            numberOfEnemy = 6;
            random = new Random();
            health = 10;
            defaultHealth = health;
            pointValue = 100;
            enemyLowerBounds = 0.2f;
            enemyUpperBounds = 0.85f;


            // A random t in [0,1) lerps between 20% and 85% of the width: for a width of 1280 and
            // t = 0.5, that is between 256 and 1088, giving 672; Y = -200 starts the enemy above
            // view.
            startingPosition = new Vector2(MathHelper.Lerp((float)gamePlayArea.Width * enemyLowerBounds, (float)gamePlayArea.Width * enemyUpperBounds, (float)random.NextDouble()), -200);
            position = startingPosition;
            sprite = stickParatrooperTexture;

            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 1;
            alive = false;
            canFlip = false;
            hasMultiShot = true;
            cold = true;
            name = "stickParatrooper";
            groundLevel = 100;

            rotation = 0f;
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
            // One Color per pixel, width × height entries, filled from the texture.
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData<Color>(textureData);

            Weapons = new Weapon[1];

            primaryWeapon = new Weapon();
            Weapons[0] = primaryWeapon;
            // The weapon is placed at a fixed offset of (33, 61) from the enemy's start position.
            primaryWeapon.startingPosition = new Vector2(position.X + 33, position.Y + 61);
            primaryWeapon.position = primaryWeapon.startingPosition;
            primaryWeapon.muzzlePosition = new Vector2(15f, 30f);

            primaryWeapon.MaxProjectiles = 5;
            primaryWeapon.numberToFire = 3;

            // The interval is a random value between 2000 and 3000, truncated to an int, and is
            // kept in defaultFiringRate as the base value.
            primaryWeapon.projectileFireRate = (int)(MathHelper.Lerp(2000f, 3000f, (float)random.NextDouble()));
            primaryWeapon.defaultFiringRate = primaryWeapon.projectileFireRate;

            primaryWeapon.whileFiringRate = 50;

            primaryWeapon.hasWeaponSprite = true;
        }

        public StickParatrooper()
        {
        }


        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {
            numberOfEnemy = 6;
            // The incoming enemies argument is replaced by a new array rather than filled.
            enemies = new StickParatrooper[numberOfEnemy];

            for (int e = 0; e < numberOfEnemy; e++)
            {
                enemies[e] = new StickParatrooper(content.Load<Texture2D>(@"Enemies\StickParatrooper\stickParatrooper"), gamePlayArea);
                enemies[e].deployLowerBounds = deployRateLowerBounds;
                enemies[e].deployUpperBounds = deployRateUpperBounds;
                enemies[e].speed = speed;
                enemies[e].startSpawnTime = startSpawnTime1;
                enemies[e].endSpawnTime = endSpawnTime1;
                enemies[e].startSpawnTime2 = startSpawnTime2;
                enemies[e].endSpawnTime2 = endSpawnTime2;

                // The projectile pool is sized from MaxProjectiles (5, set in the constructor) and
                // then filled one Projectile per slot.
                enemies[e].primaryWeapon.projectiles = new Projectile[enemies[e].primaryWeapon.MaxProjectiles];
                enemies[e].primaryWeapon.sprite = content.Load<Texture2D>(@"Enemies\StickParatrooper\gun");
                enemies[e].primaryWeapon.rotation = 0f;
                enemies[e].primaryWeapon.center = new Vector2(22, 6);

                for (int p = 0; p < enemies[e].primaryWeapon.MaxProjectiles; p++)
                {
                    enemies[e].primaryWeapon.projectiles[p] = new Projectile(content.Load<Texture2D>(@"Enemies\Weapons\circlebomb_small"));
                    enemies[e].primaryWeapon.projectiles[p].speed = projectileSpeed;
                    enemies[e].primaryWeapon.projectiles[p].strength = projectileStrength;

                }
                // Each enemy draws t from its own Random: with bounds 1000 and 3000 and t = 0.25,
                // deployRate is 1500.
                enemies[e].deployRate = (int)(MathHelper.Lerp((float)deployRateLowerBounds, (float)deployRateUpperBounds, (float)enemies[e].random.NextDouble()));
            }
            return enemies;
        }


    }
}
