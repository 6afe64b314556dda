/*
 * An enemy battleship with three weapons: a primary gun drawn with a turret sprite and two
 * gunners. The constructor sets health and points from ScreenManager.mode, places the ship just
 * past the right edge of the play area and sets up each weapon with a randomized fire rate.
 * LoadEnemy then builds a fresh batch of ships and copies the caller's speed, spawn windows and
 * deploy bounds into each. It also fills every weapon's projectile pool and gives each ship a
 * random deploy rate.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    class StickBattleShip : Enemy
    {
        public Weapon battleGunner1;
        public Weapon battleGunner2;

        public StickBattleShip(Texture2D stickBattleShipTexture, Rectangle gamePlayArea)
        {
            // LoadEnemy reads this count to decide how many ships to build.
            numberOfEnemy = 4;
            random = new Random();

            #region gameMode
            // Only modes 0, 1 and 2 are handled; any other value leaves health, defaultHealth and
            // pointValue as the base class set them.
            if (ScreenManager.mode == 0)
            {
                // Easy specifications
                health = 100;
                defaultHealth = 100;
                pointValue = 250;
            }
            else if (ScreenManager.mode == 1)
            {
                // Normal specifications
                health = 150;
                defaultHealth = 150;
                pointValue = 300;
            }
            else if (ScreenManager.mode == 2)
            {
                // Difficult specifications
                health = 180;
                defaultHealth = 180;
                pointValue = 350;
            }
            #endregion

            sprite = stickBattleShipTexture;
            // X is 10 past the play area's width, off the right edge. Y uses integer math: a
            // sprite 100 high gives 390 - 75 = 315, so the ship's lowest quarter lies below 390.
            startingPosition = new Vector2(gamePlayArea.Width + 10, 390 - sprite.Height * 3 / 4);
            position = startingPosition;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;
            speed = 8;
            alive = false;
            canFlip = true;
            hasMultiShot = true;
            name = "stickBattleShip";
            groundLevel = 100;
            rotation = 0.0f;

            rect = new Rectangle((int)position.X, (int)position.Y,
                               sprite.Width, sprite.Height);

            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData<Color>(textureData);

            // The array and the three fields refer to the same Weapon objects: index 0 is the
            // primary, 1 is battleGunner1 and 2 is battleGunner2.
            Weapons = new Weapon[3];
            primaryWeapon = new Weapon();
            Weapons[0] = primaryWeapon;
            battleGunner1 = new Weapon();
            Weapons[1] = battleGunner1;
            battleGunner2 = new Weapon();
            Weapons[2] = battleGunner2;

            battleGunner1.position = position;
            // Both gunners start at the ship's position; their muzzles sit 18 and 224 units across
            // and 20 down.
            battleGunner1.muzzlePosition = new Vector2(18.0f, 20.0f);
            battleGunner1.MaxProjectiles = 5;
            // Lerp by a random fraction, then truncated: NextDouble 0.4 gives 1750 + 0.4 × 250 =
            // 1850.
            battleGunner1.projectileFireRate = (int)MathHelper.Lerp(1750, 2000, (float)random.NextDouble());
            battleGunner1.numberToFire = 3;
            // defaultFiringRate holds the same randomized value as projectileFireRate at
            // construction; whileFiringRate is a fixed 200.
            battleGunner1.defaultFiringRate = battleGunner1.projectileFireRate;
            battleGunner1.whileFiringRate = 200;
            battleGunner1.canShootInWater = true;
            battleGunner1.name = "stickBattleShipBattleGunner1";
            battleGunner1.firingDistanceAmount = 0;
            // Firing distance starts at 0, with a default of 50 and a maximum of 150; the second
            // gunner uses the same values.
            battleGunner1.defaultFiringDistance = 50;
            battleGunner1.maxFiringDistance = 150;

            battleGunner2.position = position;
            battleGunner2.muzzlePosition = new Vector2(224.0f, 20.0f);
            battleGunner2.MaxProjectiles = 5;
            battleGunner2.projectileFireRate = (int)MathHelper.Lerp(1750, 2000, (float)random.NextDouble());
            battleGunner2.numberToFire = 3;
            battleGunner2.defaultFiringRate = battleGunner2.projectileFireRate;
            battleGunner2.whileFiringRate = 200;
            battleGunner2.canShootInWater = true;
            battleGunner2.name = "stickBattleShipBattleGunner2";
            battleGunner2.firingDistanceAmount = 0;
            battleGunner2.defaultFiringDistance = 50;
            battleGunner2.maxFiringDistance = 150;

            // The primary gun starts 2 units right of the sprite's horizontal middle, at the
            // ship's top edge: a sprite 250 wide puts it at position.X + 127.
            primaryWeapon.startingPosition = new Vector2(position.X + (sprite.Width / 2) + 2.0f, position.Y);
            primaryWeapon.position = primaryWeapon.startingPosition;
            primaryWeapon.muzzlePosition = new Vector2(122.0f, 0);
            primaryWeapon.MaxProjectiles = 10;
            // Same Lerp as the gunners but over 2500..3000, so the primary fires less often than
            // they do.
            primaryWeapon.projectileFireRate = (int)MathHelper.Lerp(2500, 3000, (float)random.NextDouble());
            primaryWeapon.defaultFiringRate = primaryWeapon.projectileFireRate;
            primaryWeapon.whileFiringRate = 150;
            primaryWeapon.numberToFire = 5;
            // The primary cannot fire in water, while both gunners can; LoadEnemy copies these
            // flags into each projectile.
            primaryWeapon.canShootInWater = false;
            primaryWeapon.name = "stickBattleShipPrimary";
            primaryWeapon.hasWeaponSprite = true;
        }

        /// <summary>
        /// Leaves every field at its default. LoadEnemy reads numberOfEnemy from the instance it
        /// runs on, and this constructor does not set it.
        /// </summary>
        public StickBattleShip()
        {
        }

        public override void MoveEnemy()
        {
            base.MoveEnemy();
        }

        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds, int projectileSpeed, int projectileStrength)
        {
            // The incoming enemies array is replaced rather than filled, so callers must use the
            // returned array. Its runtime type is StickBattleShip[], so storing any other Enemy in
            // it throws ArrayTypeMismatchException.
            enemies = new StickBattleShip[numberOfEnemy];

            // Initialize enemies
            for (int i = 0; i < numberOfEnemy; i++)
            {
                // Each ship gets its own StickBattleShip instance, but all of them request the
                // same texture asset, which ContentManager returns from its cache after the first
                // load.
                enemies[i] = new StickBattleShip(content.Load<Texture2D>(@"Enemies\StickBattleShip\stickBattleShip2"), gamePlayArea);
            }

            foreach (StickBattleShip p in enemies)
            {
                // These bounds are stored here, and at the end of the loop each ship's own random
                // picks its deployRate between them.
                p.deployLowerBounds = deployRateLowerBounds;
                p.deployUpperBounds = deployRateUpperBounds;
                // This overrides the speed of 8 set by the constructor.
                p.speed = speed;

                // Both spawn windows are copied exactly as passed, with no check that start comes
                // before end.
                p.startSpawnTime = startSpawnTime1;
                p.endSpawnTime = endSpawnTime1;

                p.startSpawnTime2 = startSpawnTime2;
                p.endSpawnTime2 = endSpawnTime2;

                #region weapon1Init
                // Load the default weapon, the bullet.
                p.battleGunner1.projectiles = new Projectile[p.battleGunner1.MaxProjectiles];

                // Each gunner pool holds MaxProjectiles (5) projectiles, all taking the caller's
                // projectileSpeed and projectileStrength.
                for (int i = 0; i < p.battleGunner1.MaxProjectiles; i++)
                {
                    p.battleGunner1.projectiles[i] = new Projectile(
                    content.Load<Texture2D>(@"Enemies\Weapons\circlebomb"));

                    p.battleGunner1.projectiles[i].speed = projectileSpeed;
                    p.battleGunner1.projectiles[i].strength = projectileStrength;
                    // Each projectile takes its weapon's water flag: true for both gunners.
                    p.battleGunner1.projectiles[i].canMoveProjectileInWater = p.battleGunner1.canShootInWater;
                }
                #endregion
                #region weapon2Init
                // Load the default weapon, the bullet.
                p.battleGunner2.projectiles = new Projectile[p.battleGunner2.MaxProjectiles];

                for (int i = 0; i < p.battleGunner2.MaxProjectiles; i++)
                {
                    p.battleGunner2.projectiles[i] = new Projectile(
                    content.Load<Texture2D>(@"Enemies\Weapons\circlebomb"));

                    p.battleGunner2.projectiles[i].speed = projectileSpeed;
                    p.battleGunner2.projectiles[i].strength = projectileStrength;
                    p.battleGunner2.projectiles[i].canMoveProjectileInWater = p.battleGunner2.canShootInWater;
                }
                #endregion
                #region primaryWeaponInit
                // Load the default weapon, the bullet.
                p.primaryWeapon.projectiles = new Projectile[p.primaryWeapon.MaxProjectiles];
                // The primary is the only weapon given a sprite, matching hasWeaponSprite being
                // true for it alone.
                p.primaryWeapon.sprite = content.Load<Texture2D>(@"Enemies\StickCopterGunner\stickCopterGunner_turret");
                p.primaryWeapon.rotation = 0.0f;
                // The center lies on the sprite's right edge, halfway down, not at its middle.
                p.primaryWeapon.center = new Vector2(p.primaryWeapon.sprite.Width, p.primaryWeapon.sprite.Height / 2);

                for (int i = 0; i < p.primaryWeapon.MaxProjectiles; i++)
                {
                    p.primaryWeapon.projectiles[i] = new Projectile(
                    content.Load<Texture2D>(@"Enemies\Weapons\circlebomb_small"));

                    // Primary projectiles use a fixed speed of 5 and strength of 7, whatever
                    // projectileSpeed and projectileStrength are passed in.
                    p.primaryWeapon.projectiles[i].speed = 5;
                    p.primaryWeapon.projectiles[i].strength = 7;
                    p.primaryWeapon.projectiles[i].canMoveProjectileInWater = p.primaryWeapon.canShootInWater;
                }
                #endregion

                // Randomize when the enemy gets deployed
                p.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)p.random.NextDouble());     // Default deploy rate
            }

            // The returned array holds numberOfEnemy fully loaded ships, all inactive until
            // spawned.
            return enemies;
        }


    }
}
