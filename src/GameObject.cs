using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;

namespace TankGameSpace
{
    /// <summary>
    /// Shared state for every drawable entity: sprite, placement, motion and per-pixel collision
    /// data.
    /// </summary>
    class GameObject
    {
        public Texture2D sprite;//holds the texture for the sprite
        public Vector2 position;//holds the current position
        public Vector2 startingPosition;//will be used to reset back to default position. It is also used to spawn around the player.
        public float rotation;//will hold the current rotation
        public Vector2 center;//will hold the center of the sprite
        public Vector2 velocity;//will hold velocity
        public int speed;//speed of entity

        public bool alive;  // is this alive in the game
        public int groundLevel;
        public string description;//describes what the given object is
        public string name; //specifies the name of the first fascilitator

        public Color[] textureData;
        public Rectangle rect;

        /// <summary>
        /// loadedTexture must not be null, because its Width and Height are read.
        /// </summary>
        public GameObject(Texture2D loadedTexture)
        {
            rotation = 0f;//0 degrees = 0 radians
            position = Vector2.Zero;//default pos at 0 x and 0 y

            sprite = loadedTexture;//loaded texture
            // Integer division truncates. A 33x20 texture gets center (16, 10).
            center = new Vector2(sprite.Width/2, sprite.Height/2);//center of sprite is half its size
            velocity = Vector2.Zero; //default velocity to 0
            speed = 0;//default speed to 0

            alive = false;  // is this alive in the game

            groundLevel = 100;

            description = "gameobject";
        }
            

        /// <summary>
        /// Leaves every field at its default: sprite null, alive false, vectors zero.
        /// </summary>
        public GameObject()
        {
        }
    }

    class Enemy : GameObject
    {
        public bool cold;
        public Vector2[] spawnLocations;//spawn points on the map
        public bool flip;//should the tank face left or not
        public bool canFlip;//can the tank flip around
        public bool hasMultiShot;
        public Weapon[] Weapons;

        public Weapon primaryWeapon; //  Primary ordnance to shoot at the player, this one shoots big bombs

        public float rotationSpeed;

        public int startSpawnTime;//when should this type of tank start spawning in. Tanks and Jeeps may not start spawning in at the same time. 
        public int endSpawnTime;//when should this type of tank stop spawning in.
        public int startSpawnTime2;//when should this type of tank start spawning in. Tanks and Jeeps may not start spawning in at the same time. 
        public int endSpawnTime2;//when should this type of tank stop spawning in.

        //health variables
        public int health;//the current health for the given tank
        public int defaultHealth;//the default health for the given tank
        public int maxHealth;

        public int pointValue; //what points it earards when destroyed

        public int deployRate; // rate of machine gun style weapon

        public Random random;//uses system.

        public float enemyLowerBounds;
        public float enemyUpperBounds;
        public float deployLowerBounds;
        public float deployUpperBounds;

        public int numberOfEnemy;

        public Enemy() //constructor
            : base()
        {
            alive = false;
            cold = false;
            hasMultiShot = false;
            name = "enemy";
            description = "vehicle";
            health = 0;
            startSpawnTime = 0;
            endSpawnTime = 0;
            // 9999999 keeps the second spawn window out of reach unless LoadEnemy overwrites it.
            startSpawnTime2 = 9999999;//set to unreachable time
            endSpawnTime2 = 9999999;//set to unreachable time
            numberOfEnemy = 3;
            flip = false;
            canFlip = false;
            random = new Random();
        }

        public virtual void MoveEnemy() //moves the entity
        {
        }

        /// <summary>
        /// The base version returns the array unchanged. Subclasses build and return a new array.
        /// </summary>
        public virtual Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea,
                                         int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, 
                                         int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds,
                                         int projectileSpeed, int projectileStrength)
        {
            return enemies;
        }

    }
    class StickCopterGunner : Enemy
    {
        public StickCopterGunner(Texture2D stickCopterGunnerTexture, Rectangle gamePlayArea)
        {
            numberOfEnemy = 3;
            random = new Random();
            health = 10;
            defaultHealth = 10;

            // Difficulty mode 0/1/2 gives health 10/15/20 and points 175/200/225. Any other mode
            // keeps 10 health and pointValue 0.
            if (ScreenManager.mode == 0)//default easy
            {
                health = 10;
                defaultHealth = 10;
                pointValue = 175;
            }
            else if (ScreenManager.mode == 1)//medium mode
            {
                health = 15;
                defaultHealth = 15;
                pointValue = 200;
            }
            else if (ScreenManager.mode == 2)//hard mode
            {
                health = 20;
                defaultHealth = 20;
                pointValue =  225;
            }

            enemyLowerBounds = 0.3f;
            enemyUpperBounds = 0.4f;

            // Spawns 10 px past the right edge. Y is random within 30-40% of the play height, so a
            // 480 px area gives 144 to 192.
            startingPosition = new Vector2(gamePlayArea.Width + 10, MathHelper.Lerp(gamePlayArea.Height * enemyLowerBounds, gamePlayArea.Height * enemyUpperBounds, (float)random.NextDouble()));
            position = startingPosition;

            sprite = stickCopterGunnerTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);//center of sprite is half its size
            velocity = Vector2.Zero; //default velocity to 0
            speed = 6;
            alive = false;
            canFlip = true;
            hasMultiShot = true;
            name = "stickCopterGunner";
            groundLevel = 100;

            rotation = 0f;//0 degrees = 0 radians

            // The collision box is the sprite's size at the starting position.
            rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);

            // Per-pixel colors for collision tests, one entry per texel (width * height).
            textureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData(textureData);

            Weapons = new Weapon[1];

            primaryWeapon = new Weapon();
            Weapons[0] = primaryWeapon;

            // The weapon sits at (70, 35) from the copter's position, the same offset used for the
            // muzzle flash.
            primaryWeapon.startingPosition = new Vector2((position.X + 70), (position.Y + 35));//offset of specific tank
            primaryWeapon.position = primaryWeapon.startingPosition;//weapon position is same as tanks
            primaryWeapon.muzzlePosition = new Vector2(70, 35); //gun muzzle flash offset
            // MaxProjectiles also sizes the projectiles array built in LoadEnemy.
            primaryWeapon.MaxProjectiles = 5;//5 shots
            primaryWeapon.numberToFire = 3;
            primaryWeapon.projectileFireRate = 2000; // time in miliseconds until next shot
            primaryWeapon.defaultFiringRate = primaryWeapon.projectileFireRate;//sets default firing rate
            primaryWeapon.whileFiringRate = 85; //delay between shots when rof cool down is fireing

            primaryWeapon.hasWeaponSprite = true;
        }

        public StickCopterGunner()
        {
        }


        /// <summary>
        /// The incoming array is not read. It builds numberOfEnemy (3) new gunners and gives each
        /// the same speed, spawn windows and projectile settings.
        /// </summary>
        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds,
                                         int projectileSpeed, int projectileStrength)
        {
            enemies = new StickCopterGunner[numberOfEnemy];
            for (int i = 0; i < numberOfEnemy; i++)
            {
                // ContentManager caches by asset name, so all gunners share one texture instance.
                enemies[i] = new StickCopterGunner(content.Load<Texture2D>("Enemies\\StickCopterGunner\\stickCopterGunner2"), gamePlayArea);
            }

            foreach (StickCopterGunner k in enemies)
            {
                k.deployLowerBounds = deployRateLowerBounds;
                k.deployUpperBounds = deployRateUpperBounds;

                k.speed = speed;
                k.startSpawnTime = startSpawnTime1;
                k.endSpawnTime = endSpawnTime1;
                k.startSpawnTime2 = startSpawnTime2;
                k.endSpawnTime2 = endSpawnTime2;

                k.primaryWeapon.projectiles = new Projectile[k.primaryWeapon.MaxProjectiles];//Each tank can have the 5 shots on the screen
                k.primaryWeapon.sprite = content.Load<Texture2D>("Enemies\\StickCopterGunner\\stickCopterGunner_turret");

                k.primaryWeapon.rotation = 0f;
                // The turret origin is its right edge at mid-height, so it rotates around that
                // point.
                k.primaryWeapon.center = new Vector2(k.primaryWeapon.sprite.Width, (k.primaryWeapon.sprite.Height/2));

                for (int i = 0; i < k.primaryWeapon.MaxProjectiles; i++)
                {
                    k.primaryWeapon.projectiles[i] = new Projectile(content.Load<Texture2D>("Enemies\\Weapons\\smileybomb_jeep"));
                    k.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    k.primaryWeapon.projectiles[i].strength = projectileStrength;
                }

                // A per-gunner rate drawn between the bounds and truncated. Bounds 1000 and 3000
                // give 1000 to 2999.
                k.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)k.random.NextDouble());
            }

            return enemies;
        }
    }

    class StickMine : Enemy
    {
        /// <summary>
        /// The four chain lengths (60/120/180/240 px). LoadEnemy copies one into chainToUse.
        /// </summary>
        public int longlongChainHeight;
        public int longChainHeight;
        public int ChainHeight;
        public int shortChainHeight;
        public int chainToUse;

        public int lvl10FinalPos;
        public Texture2D[] spriteMineArray;

        public Texture2D mine;

        public StickMine(Texture2D stickMineTexture, Texture2D mineTex, Rectangle gamePlayArea)
        {
            health = 10;
            maxHealth = 10;
            numberOfEnemy = 10;

            pointValue = 100;

            //set chains to load differently
            longlongChainHeight = 240;
            longChainHeight = 180;
            ChainHeight = 120;
            shortChainHeight = 60;

            // startingPosition is still zero here. LoadEnemy sets the real spawn point.
            position = startingPosition;
            velocity = Vector2.Zero; //default velocity to 0
            speed = 1;
            alive = false;
            canFlip = false;//can the tank flip around
            cold = true;//we don't want the players projectiles to damage the mines, so we set them to cold
            name = "stickMine";

            sprite = stickMineTexture;
            mine = mineTex;

            rotation = 0f;//0 degrees = 0 radians

            // A 44x44 box centred on position (22 px each way).
            rect = new Rectangle((int)position.X - 22, (int)position.Y - 22, 44, 44);

            spriteMineArray = new Texture2D[8];

            // All eight slots hold the same texture.
            for (int i = 0; i < 8; i++ )
            {
                spriteMineArray[i] = stickMineTexture;
            }

            Weapons = new Weapon[1];

            primaryWeapon = new Weapon();
            Weapons[0] = primaryWeapon;

            primaryWeapon.canShootInWater = true;
            primaryWeapon.MaxProjectiles = 8;//8 shots
            primaryWeapon.projectileSprite = "";

            // Collision data comes from the mine texture, not the chain sprite.
            textureData = new Color[mine.Width * mine.Height];
            mine.GetData(textureData);
        }

        public StickMine()
        {
        }

        public override void MoveEnemy() //moves the entity
        {
            base.MoveEnemy();
        }

        public override Enemy[] LoadEnemy(Enemy[] enemies, ContentManager content, Rectangle gamePlayArea, int speed, int startSpawnTime1, int endSpawnTime1, int startSpawnTime2, int endSpawnTime2, float deployRateLowerBounds, float deployRateUpperBounds,
                                         int projectileSpeed, int projectileStrength)
        {
            // Sets the count on the instance LoadEnemy is called on, so 16 mines are built
            // regardless of the 10 set in the constructor.
            numberOfEnemy = 16;
            enemies = new StickMine[numberOfEnemy];
            for (int i = 0; i < numberOfEnemy; i++)
            {
                enemies[i] = new StickMine(content.Load<Texture2D>("Enemies\\StickMine\\mineProjectile"), content.Load<Texture2D>("Enemies\\StickMine\\mine"), gamePlayArea);
            }

            foreach (StickMine k in enemies)
            {
                k.deployLowerBounds = deployRateLowerBounds;
                k.deployUpperBounds = deployRateUpperBounds;

                
                numberOfEnemy = 16;

                k.speed = speed;
                k.startSpawnTime = startSpawnTime1;
                k.endSpawnTime = endSpawnTime1;
                k.startSpawnTime2 = startSpawnTime2;
                k.endSpawnTime2 = endSpawnTime2;


                k.primaryWeapon.projectiles = new Projectile[k.primaryWeapon.MaxProjectiles];


                for (int i = 0; i < k.primaryWeapon.MaxProjectiles; i++)
                {
                    k.primaryWeapon.projectiles[i] = new Projectile(content.Load<Texture2D>("Enemies\\StickMine\\mineProjectile"));
                    k.primaryWeapon.projectiles[i].speed = projectileSpeed;
                    k.primaryWeapon.projectiles[i].strength = projectileStrength;
                    k.primaryWeapon.projectiles[i].canMoveProjectileInWater = true; //Allow the projectile to move in water
                }

                k.deployRate = (int)MathHelper.Lerp(deployRateLowerBounds, deployRateUpperBounds, (float)k.random.NextDouble());

                // Drawn from the calling instance's Random, not k.random. Each band is about 25%.
                // Exactly 0.25, 0.5 or 0.75 matches no branch, leaving chainToUse 0 and the
                // mineProjectile sprite.
                double probability = random.NextDouble();
                if (probability < 0.25)
                {
                    k.chainToUse = k.shortChainHeight;
                    k.sprite = content.Load<Texture2D>("Enemies\\StickMine\\mineChainSmall");
                }
                else if (probability > 0.25 && probability < 0.5)
                {
                    k.chainToUse = k.ChainHeight;
                    k.sprite = content.Load<Texture2D>("Enemies\\StickMine\\mineChain");
                }
                else if (probability > 0.5 && probability < 0.75)
                {
                    k.chainToUse = k.longChainHeight;
                    k.sprite = content.Load<Texture2D>("Enemies\\StickMine\\mineChainLong");
                }
                else if (probability > 0.75)
                {
                    k.chainToUse = k.longlongChainHeight;
                    k.sprite = content.Load<Texture2D>("Enemies\\StickMine\\mineChainLongLong"); 
                }

                // The mine floats chain length plus 30 px above the bottom. A 480 px area with a
                // 120 px chain gives Y = 330, 10 px past the right edge.
                k.startingPosition = new Vector2(gamePlayArea.Width + 10, gamePlayArea.Height - 30 - k.chainToUse);
                k.position = k.startingPosition;
                k.primaryWeapon.position = k.startingPosition;//offset the weapon by the same ammount as the position

                // The origin is the left edge at half the height of spriteMineArray[0], anchoring
                // the mine to its chain.
                k.center = new Vector2(0, k.spriteMineArray[0].Height / 2);//center of sprite is changed here as the mines are anchored

                //calc intersection rectangle around the mine
                k.rect = new Rectangle((int)k.position.X - 22, (int)k.position.Y - 22, 44, 44);

                //load collision data for held within the mine object.
                k.textureData = new Color[k.mine.Width * k.mine.Height];
                k.mine.GetData(k.textureData);
            }

            return enemies;
        }

    }
    
}
