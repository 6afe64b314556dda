/*
 * Runs the weapon and pickup side of the gameplay screen. Each update, UpdateProjectile moves
 * every live projectile of a weapon and retires it when it leaves the play area or reaches the
 * ground. It also steers homing shots, triggers secondary bursts, and resolves hits against
 * enemies, enemy projectiles and the boss. Hits flow into CheckEnemyHealth, which scores the kill,
 * resets the enemy through ResetObject and may hand a drop to PickUpgrade or DeployUpgrade, while
 * DisplayPoints and DisplayBulletHole claim free slots in fixed display pools. The Fire methods
 * revive dead projectiles from a weapon's preallocated array instead of creating new ones, so pool
 * sizes cap how many shots can be in flight. Screen state such as enemies, Boss, gamespan,
 * bossTime, seaLevel, groundLevel and random is read throughout, and IntitializeStage and
 * countAchievements adjust enemy stats and player achievement points between stages.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System;

namespace TankGameSpace
{
    partial class GameplayScreen : GameScreen
    {
        /// <summary>
        /// Per-level end times in eleven slots, one per level index; after the first slot every
        /// trial value is smaller than the regular one, and levelEndTimes starts out with the same
        /// values as levelEndTimesReg.
        /// </summary>
        private static int[] levelEndTimesTrial = new int[11] { 70, 63, 63, 63, 63, 63, 83, 63, 83, 63, 63 };
        private static int[] levelEndTimesReg = new int[11] { 70, 126, 126, 126, 126, 126, 166, 126, 166, 126, 126 };
        private static int[] levelEndTimes = new int[11] { 70, 126, 126, 126, 126, 126, 166, 126, 166, 126, 126 };
        private static bool getUpgrade = true;
        private static int dif = 0;
        /// <summary>
        /// Count of enemies that were never destroyed; countAchievements adds it to each player's
        /// kill count to get the total for the kill ratio, and a value of zero earns the
        /// all-enemies bonus.
        /// </summary>
        public static int totalUndestroyedEnemies = 0;

        /// <summary>
        /// Jagged array with three outer slots; the inner arrays stay null until assigned, so
        /// indexing Mode[i][j] before then throws.
        /// </summary>
        public static int[][][][] Mode = new int[3][][][];

        //        Weapons Start
        public void UpdateProjectile(Player player, Weapon weapon)
        {
            // Only alive projectiles are processed; each one is moved by its velocity and its
            // rectangle rebuilt at the new position before any test, because every collision check
            // below reads rect.
            foreach (Projectile projectile in weapon.projectiles)
            {
                if (projectile.alive == true)
                {
                    projectile.position += projectile.velocity;
                    projectile.rect = new Rectangle((int)projectile.position.X, (int)projectile.position.Y, projectile.sprite.Width, projectile.sprite.Height);

                    //Check if the player's projectile has left the screen.
                    if (weapon.description.Equals("nukeWeapon"))
                    {
                    }
                    else if (!gamePlayArea.Contains(new Point((int)projectile.position.X, (int)projectile.position.Y)))
                    {
                        // A projectile whose top-left corner leaves gamePlayArea is made dead at
                        // its starting position, and continue skips every hit test for it this
                        // frame; nuke projectiles are exempt and may travel outside the area until
                        // they reach the ground.
                        ResetObject(projectile);
                        continue;
                    }

                    //bomb , bullet hits ground
                    if (projectile.position.Y >= groundLevel - projectile.sprite.Height)
                    {
                        // On reaching the ground the nuke detonates through NukeEveryThing with a
                        // full-strength one-second rumble, air-strike shells play the explosion
                        // cue only when NextDouble exceeds 0.75 (about one in four), and primary
                        // shots always play it; in every case the projectile is reset and skipped.
                        if (weapon.description.Equals("nukeWeapon"))
                        {
                            AudioManager.PlayCue("explosion");
                            // The rumble is set on the first entry of Players, not on the player
                            // passed in.
                            Players[0].vibrationIntensity = 1f;
                            Players[0].vibrationTimer = TimeSpan.FromSeconds(1);
                            NukeEveryThing(player);
                        }
                        else if (weapon.description.Equals("airStrike"))
                        {
                            if (random.NextDouble() > 0.75)
                            {
                                AudioManager.PlayCue("explosion");
                            }
                            else
                            {
                            }
                        }
                        else if (weapon.description.Equals("primary weapon"))
                        {
                            AudioManager.PlayCue("explosion");
                        }
                        else
                        {

                        }
                        ResetObject(projectile);
                        continue;
                    }

                    //Airstrike projectiles destroyed by survivor shell.
                    if (player.airStrikeDoneSpan.TotalSeconds > 0 && weapon.description.Equals("airStrike"))
                    {
                        // While airStrikeDoneSpan is positive, air-strike shells that overlap the
                        // player's bubble at the pixel level are cleared with a short, light
                        // rumble; the projectile is reset but not skipped, so the checks below
                        // still run this frame.
                        if (IntersectPixels(projectile.rect, projectile.textureData, player.bubble.rect, player.bubble.textureData))
                        {
                            Players[0].vibrationIntensity = .2f;
                            Players[0].vibrationTimer = TimeSpan.FromSeconds(.15);
                            ResetObject(projectile);
                        }
                    }

                    //heli projectiles.    heli and HoverCraft Primary Weapon
                    if ((weapon.name.Equals("heli primary weapon") && projectile.alive == true) ||
                        (weapon.description.Equals("flak") && projectile.alive == true))
                    {

                        // Homing for the helicopter's primary weapon and for flak: the shot is
                        // steered toward whatever FindNearestEnemy reports as closest.
                        Enemy enemy1 = new Enemy();
                        enemy1 = FindNearestEnemy(projectile.position);

                        // A zero position is taken as the no-target case, which is what
                        // FindNearestEnemy's freshly made fallback enemy reports, so the shot
                        // keeps flying on its current velocity.
                        if (enemy1.position == Vector2.Zero)                                 //if there is no enemies left alive then don't turn the projectile
                        {

                        }
                        else
                        {
                            // At or below seaLevel (larger Y) the heading is frozen, but the
                            // velocity is still rebuilt from the current rotation.
                            if (projectile.position.Y >= seaLevel)                                //if the projectile hits the sealine then don't turn the projectile
                            {

                            }
                            else
                            {
                                // Turns by at most projectileTurnSpeed radians per update toward
                                // the target's center (position plus center), so a small turn
                                // speed gives wide arcs.
                                projectile.rotation = TurnToFace(projectile.position, enemy1.position + enemy1.center, projectile.rotation, projectile.projectileTurnSpeed);
                            }

                            // Speed is reset to weaponProjectileSpeed along the new heading, so
                            // homing shots always fly at the weapon's nominal speed whatever
                            // velocity they were launched with.
                            projectile.velocity = new Vector2((float)Math.Cos(projectile.rotation), (float)Math.Sin(projectile.rotation)) * weapon.weaponProjectileSpeed;
                            projectile.rect = new Rectangle((int)projectile.position.X, (int)projectile.position.Y, projectile.sprite.Width, projectile.sprite.Height);
                        }
                    }

                    //Hovercraft Primary Weapon
                    if (weapon.name.Equals("hover primary weapon"))
                    {
                        //subtract the timer
                        ((Hovercraft)player.Vehicles[3]).flakTimer -= gameTime.ElapsedGameTime;

                        // The hovercraft's flakTimer on Vehicles[3] is a single field decremented
                        // once per live primary projectile per update, so with two shots in flight
                        // it runs down twice as fast; at zero the current shell bursts through
                        // FireFlak at its position, the timer restarts at 0.5 seconds and the
                        // shell is reset.
                        if (((Hovercraft)player.Vehicles[3]).flakTimer.TotalSeconds <= 0)
                        {
                            //fire the flak
                            FireFlak(((Hovercraft)player.Vehicles[3]).flakGun, projectile.position);
                            //reset the timer
                            ((Hovercraft)player.Vehicles[3]).flakTimer = TimeSpan.FromSeconds(.5);
                            //reset the projectile
                            ResetObject(projectile);
                        }
                    }//end if

                    //----------
                    //if weapon is Sub's primary weapon change projectiles
                    if (weapon.name.Equals("sub primary weapon"))
                    {
                        //check how deep the sub is
                        if ((player.Vehicles[2].position.Y - projectile.position.Y >= ((Sub)player.Vehicles[2]).maxSTADistance) &&
                            (projectile.position.Y < seaLevel))
                        {
                            // The sub's primary shot splits into sea-to-air missiles once it is at
                            // least maxSTADistance above the sub (sub Y minus shot Y) and above
                            // seaLevel; e.g. a sub at Y 600 with maxSTADistance 150 splits the
                            // shot once it reaches Y 450, provided that is above the sea line.
                            FireSeaToAirMissiles(((Sub)player.Vehicles[2]).seaToAirGun, projectile.position);
                            ResetObject(projectile);
                        }
                    }
                    //----------


                    //bomb hit
                    if (weapon.description.Equals("nukeWeapon"))
                    {
                    }
                    else
                    {
                        // Non-nuke projectiles are tested against every enemy group; stick mines
                        // use a plain rectangle test, while all other enemies use IntersectPixels.
                        for (int a = 0; a < enemies.Length; a++)
                        {
                            foreach (Enemy enemy in enemies[a])
                            {
                                //projetile vs. enemy
                                if (enemy.alive == true)
                                {
                                    //for destroying the mine
                                    if (enemy.name.Equals("stickMine"))
                                    {
                                        // A mine hit takes weapon.strength off its health; at zero
                                        // the mine fires its burst through FireMineEsploda, is
                                        // restored to maxHealth and reset, and it bypasses
                                        // CheckEnemyHealth, so no score or kill is counted.
                                        if (projectile.rect.Intersects(enemy.rect))
                                        {
                                            ResetObject(projectile);
                                            enemy.health -= weapon.strength;

                                            if (enemy.health <= 0)
                                            {
                                                FireMineEsploda(enemy.primaryWeapon);
                                                enemy.health = enemy.maxHealth;
                                                ResetObject(enemy);
                                            }
                                        }
                                    }
                                    else if (IntersectPixels(projectile.rect, projectile.textureData, enemy.rect, enemy.textureData))
                                    {
                                        // Damage is applied before CheckEnemyHealth so a kill is
                                        // handled in the same frame; only primary-weapon hits play
                                        // the explosion cue here, and CheckEnemyHealth plays its
                                        // own cue on a kill.
                                        enemy.health -= weapon.strength;

                                        if (weapon.description.Equals("primary weapon"))
                                        {
                                            AudioManager.PlayCue("explosion");
                                        }
                                        else
                                        {

                                        }

                                        CheckEnemyHealth(player, enemy);
                                        ResetObject(projectile);
                                    }
                                }


                                //projetile vs. projectile
                                foreach (Weapon enemyWeapon in enemy.Weapons)
                                {
                                    // Enemy projectiles are checked for every enemy, alive or not,
                                    // so shots still in flight from a destroyed enemy can be shot
                                    // down; each such hit awards that projectile's pointValue and
                                    // shows a small points popup.
                                    foreach (Projectile enemyProjectile in enemyWeapon.projectiles)
                                    {
                                        if (enemyProjectile.alive == true)
                                        {
                                            if (IntersectPixels(projectile.rect, projectile.textureData, enemyProjectile.rect, enemyProjectile.textureData))
                                            {
                                                ResetObject(projectile);
                                                player.score += enemyProjectile.pointValue;
                                                DisplayPoints(enemyProjectile.position, enemyProjectile.pointValue, false);
                                                // The enemy projectile's canMoveProjectileInWater is
                                                // overwritten with this weapon's canShootInWater
                                                // before it is reset.
                                                enemyProjectile.canMoveProjectileInWater = weapon.canShootInWater;
                                                ResetObject(enemyProjectile);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //projetile vs. Boss
                    if (gamespan.TotalSeconds >= bossTime)
                    {
                        //bomb hit
                        if (weapon.description.Equals("nukeWeapon"))
                        {
                        }
                        else
                        {
                            // Boss checks only start once gamespan reaches bossTime; boss
                            // projectiles can be shot down for points in the same way as enemy
                            // ones.
                            foreach (Weapon bossWeapon in Boss.Weapons)
                            {
                                foreach (Projectile enemyProjectile in bossWeapon.projectiles)
                                {
                                    if (enemyProjectile.alive == true)
                                    {
                                        if (IntersectPixels(projectile.rect, projectile.textureData, enemyProjectile.rect, enemyProjectile.textureData))
                                        {
                                            player.score += enemyProjectile.pointValue;
                                            DisplayPoints(enemyProjectile.position, enemyProjectile.pointValue, false);
                                            ResetObject(projectile);
                                            ResetObject(enemyProjectile);
                                        }
                                    }
                                }
                            }
                            // A body hit counts only while Boss.spawn is set; air-strike shells
                            // deal a fixed 3 damage on about half their hits (NextDouble above
                            // 0.5) and nothing otherwise, while other weapons deal
                            // weapon.strength.
                            if (IntersectPixels(projectile.rect, projectile.textureData, Boss.rect, Boss.textureData) && Boss.spawn)
                            {
                                if (weapon.description.Equals("airStrike"))
                                {
                                    if (random.NextDouble() > 0.5)
                                    {
                                        Boss.health -= 3;
                                    }
                                }//end if
                                else
                                {
                                    Boss.health -= weapon.strength;
                                }

                                if (weapon.description.Equals("primary weapon"))
                                {
                                    AudioManager.PlayCue("explosion");
                                }
                                else
                                {

                                }

                                // CheckEnemyHealth handles a boss kill like any other but gives no
                                // upgrade drop for the boss description.
                                CheckEnemyHealth(player, Boss);
                                ResetObject(projectile);
                            }
                        }
                    }
                    //BOSS
                }
            }

        }

        /// <summary>
        /// Returns the type field unchanged.
        /// </summary>
        public string getGametype()
        {
            return type;

        }

        //Used to initialize the game parameters for the enemies.

        public void IntitializeStage()
        {

            // At stages 5 and 10 the drop chance read by PickUpgrade is lowered by 0.05 from its
            // current value, e.g. 0.30 becomes 0.25.
            if (stage == 5 || stage == 10)
            {
                upgradePercentDeal = upgradePercentDeal - .05;
            }

            for (int a = 0; a < enemies.Length; a++)
            {
                for (int index = 0; index < enemies[a].Length; index++)
                {
                    if (stage < 10)
                    {
                        // Spawn times come from stageSpawnTimes[group][stage] for stages 0 to 9;
                        // from stage 10 on, column 9 is reused so the index never runs past it.
                        enemies[a][index].startSpawnTime = stageSpawnTimes[a][stage];

                    }
                    else
                    {
                        enemies[a][index].startSpawnTime = stageSpawnTimes[a][9];
                    }

                    // Health and projectile strength are added to the current values rather than
                    // set from a base, so each call stacks on what earlier calls left; e.g.
                    // maxHealth 5 at stage 3 becomes 8.
                    enemies[a][index].maxHealth = enemies[a][index].maxHealth + (stage);
                    foreach (Weapon enemyWeapon in enemies[a][index].Weapons)
                    {
                        foreach (Projectile enemyProjectile in enemyWeapon.projectiles)
                        {
                            // stage / 5 is integer division: stages 0 to 4 add nothing, 5 to 9 add
                            // 1, and 10 to 14 add 2.
                            enemyProjectile.strength = enemyProjectile.strength + (stage / 5);
                        }
                    }
                }
            }
        }

        //moves all the upgrades from right to left at a speed of 1 pixel per update, no matter the framerate
        public void UpdateUpgrades()
        {
            foreach (UpgradeObject[] upgradeList in upgradeObjects)
            {
                foreach (UpgradeObject upgrade in upgradeList)
                {
                    if (upgrade.alive == true)
                    {
                        // Each live upgrade settles on a resting line at seaLevel minus its height
                        // plus 15: above it, Fall drops it 2 pixels per update; below it, it rises
                        // 1 pixel; exactly on it, it drifts left 1 pixel before bossTime. A
                        // 2-pixel fall can overshoot the line by one pixel, and the next update
                        // steps it back up.
                        if ((int)upgrade.position.Y < seaLevel - upgrade.rect.Height + 15)
                        {
                            Fall(upgrade);
                        }//end if
                        else if ((int)upgrade.position.Y > seaLevel - upgrade.rect.Height + 15)
                        {
                            upgrade.position.Y -= 1;
                        }
                        else if (gamespan.TotalSeconds < bossTime)
                        {
                            upgrade.position.X -= 1;
                        }//end if ELSE
                        // After bossTime, upgrades move left only while the boss has not spawned,
                        // and this runs alongside the falling or rising branch above, so an
                        // upgrade can drift left while still settling.
                        if (gamespan.TotalSeconds >= bossTime)
                        {
                            if (Boss.spawn == false)
                            {
                                upgrade.position.X -= 1;
                            }
                        }//end if BOSS
                    }//end if alive
                }//end foreach
            }//end foreach
        }//end method

        /// <summary>
        /// Straight-line distance between the firing position and the projectile:
        /// MathHelper.Distance gives the absolute difference on each axis, and the result is the
        /// root of their squared sum, e.g. offsets of 3 and 4 give 5.
        /// </summary>
        public double GetHypotDist(Vector2 firingPosition, Projectile projectile)
        {
            double firstCathetus = Math.Pow(MathHelper.Distance(firingPosition.X, projectile.position.X), 2);
            double secondCathetus = Math.Pow(MathHelper.Distance(firingPosition.Y, projectile.position.Y), 2);
            double calculatedDistance = Math.Sqrt(firstCathetus + secondCathetus);

            return calculatedDistance;
        }


        /// <summary>
        /// Fires a volley from the sub's primary weapon by reviving dead projectiles in array
        /// order: the first leaves from torpedoPosition along torpedoRotation, and any further ones
        /// leave from airMissilePosition along airMissileRotation. Each projectile costs one ammo,
        /// and the fire-rate and ammo checks sit inside the loop, so once ammo reaches zero
        /// mid-volley the rest are skipped.
        /// </summary>
        public void FireSubProjectile(Sub sub)
        {
            int numProjectilesFired = 0;

            foreach (Projectile projectile in sub.primaryWeapon.projectiles)
            {
                if (sub.primaryWeapon.timeToFire.TotalMilliseconds >= sub.primaryWeapon.projectileFireRate)
                {
                    if (sub.primaryWeapon.ammo != 0)
                    {
                        if (projectile.alive == false)
                        {
                            projectile.alive = true;

                            if (numProjectilesFired == 0)
                            {
                                projectile.position = new Vector2(sub.position.X + sub.torpedoPosition.X, sub.position.Y + sub.torpedoPosition.Y);
                                projectile.rotation = sub.torpedoRotation;
                                projectile.velocity = new Vector2((float)Math.Cos(sub.torpedoRotation), (float)Math.Sin(sub.torpedoRotation)) * sub.primaryWeapon.weaponProjectileSpeed;
                                sub.primaryWeapon.ammo -= 1;
                            }
                            else
                            {
                                projectile.position = new Vector2(sub.position.X + sub.airMissilePosition.X, sub.position.Y + sub.airMissilePosition.Y);
                                projectile.rotation = sub.airMissileRotation;
                                projectile.velocity = new Vector2((float)Math.Cos(sub.airMissileRotation), (float)Math.Sin(sub.airMissileRotation)) * sub.primaryWeapon.weaponProjectileSpeed;
                                sub.primaryWeapon.ammo -= 1;
                            }

                            numProjectilesFired++;

                            // If the pool runs out of dead projectiles before numberToFire is
                            // reached, the volley is partial and neither the cue nor the cooldown
                            // reset happens.
                            if (numProjectilesFired == sub.primaryWeapon.numberToFire)
                            {
                                AudioManager.PlayCue(sub.primaryWeapon.audioCue);
                                // Subtracting timeToFire from itself sets it to zero, so the next
                                // volley waits until the elapsed time again reaches
                                // projectileFireRate milliseconds.
                                sub.primaryWeapon.timeToFire -= sub.primaryWeapon.timeToFire;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fires numberToFire projectiles as a fan around the barrel's rotation, each starting at
        /// the barrel tip (the weapon position pushed out by the sprite width along the rotation).
        /// Unlike the sub, a whole volley costs one ammo, taken when the volley's last projectile
        /// is launched.
        /// </summary>
        public void FireTankProjectile(Tank tank)
        {
            int numProjectilesFired = 0;

            // The fixed spread angle is split into numberToFire equal steps; the rotation is
            // normalised through Atan2 of its own sine and cosine into the range minus pi to pi.
            float divided = 0.19634955f / tank.primaryWeapon.numberToFire;
            // bonusRotation is the first projectile's angle, and (numberToFire - 2) / 2 uses
            // integer division. With 3 shots and step d it is rotation - d, giving rotation - d,
            // rotation and rotation + d; with 2 shots the extra d / 2 below gives rotation - d/2
            // and rotation + d/2.
            float bonusRotation = (float)Math.Atan2(Math.Sin(tank.primaryWeapon.rotation), Math.Cos(tank.primaryWeapon.rotation)) - (divided + (divided * ((tank.primaryWeapon.numberToFire - 2) / 2)));

            float moveX;
            float moveY;

            foreach (Projectile projectile in tank.primaryWeapon.projectiles)
            {
                if (tank.primaryWeapon.timeToFire.TotalMilliseconds >= tank.primaryWeapon.projectileFireRate)
                {
                    if (tank.primaryWeapon.ammo != 0)
                    {
                        if (projectile.alive == false)
                        {
                            if (tank.primaryWeapon.numberToFire == 2)
                            {
                                projectile.rotation = (divided * numProjectilesFired) + bonusRotation + (divided / 2);
                            }
                            else
                            {
                                projectile.rotation = (divided * numProjectilesFired) + bonusRotation;
                            }

                            moveX = (float)Math.Cos(tank.primaryWeapon.rotation) * tank.primaryWeapon.sprite.Width;
                            moveY = (float)Math.Sin(tank.primaryWeapon.rotation) * tank.primaryWeapon.sprite.Width;

                            projectile.alive = true;
                            projectile.position = new Vector2(tank.primaryWeapon.position.X + moveX, tank.primaryWeapon.position.Y + moveY);
                            projectile.velocity = new Vector2((float)Math.Cos(projectile.rotation), (float)Math.Sin(projectile.rotation)) * tank.primaryWeapon.weaponProjectileSpeed;
                            numProjectilesFired++;

                            if (numProjectilesFired == tank.primaryWeapon.numberToFire)
                            {
                                AudioManager.PlayCue(tank.primaryWeapon.audioCue);
                                tank.primaryWeapon.ammo -= 1;
                                tank.primaryWeapon.timeToFire -= tank.primaryWeapon.timeToFire;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases missiles from the split point at angles stepping by pi divided by numberToFire,
        /// starting at 0 radians. Each starts 5 pixels out along its own heading and moves at
        /// weaponProjectileSpeed; dead projectiles are reused in array order, and no ammo or
        /// cooldown is involved.
        /// </summary>
        public void FireSeaToAirMissiles(Weapon weapon, Vector2 projectilePosition)
        {
            int numProjectilesFired = 0;

            float piDegreesDivided = ((float)Math.PI / weapon.numberToFire);
            float moveX;
            float moveY;

            foreach (Projectile projectile in weapon.projectiles)
            {
                if (projectile.alive == false)
                {
                    projectile.rotation = (piDegreesDivided * numProjectilesFired);

                    moveX = (float)Math.Cos(projectile.rotation) * 5;
                    moveY = (float)Math.Sin(projectile.rotation) * 5;

                    projectile.alive = true;
                    projectile.position = new Vector2(projectilePosition.X + moveX, projectilePosition.Y + moveY);
                    projectile.velocity = new Vector2((float)Math.Cos(projectile.rotation), (float)Math.Sin(projectile.rotation)) * weapon.weaponProjectileSpeed;

                    if (numProjectilesFired == weapon.numberToFire)
                    {
                        break;
                    }

                    numProjectilesFired++;
                }
            }
        }

        /// <summary>
        /// Bursts flak from a point at angles stepping by 6.28318548 divided by numberToFire
        /// radians, starting at 0; each shell starts 10 pixels out along its heading, and the loop
        /// stops once numberToFire dead projectiles have been revived. With numberToFire 8 the step
        /// is about 0.785 radians.
        /// </summary>
        public void FireFlak(Weapon weapon, Vector2 projectilePosition)
        {
            int numProjectilesFired = 0;

            float piDegreesDivided = (6.28318548f / weapon.numberToFire);
            float moveX;
            float moveY;

            foreach (Projectile projectile in weapon.projectiles)
            {
                if (projectile.alive == false)
                {
                    projectile.rotation = (piDegreesDivided * numProjectilesFired);

                    moveX = (float)Math.Cos(projectile.rotation) * 10;
                    moveY = (float)Math.Sin(projectile.rotation) * 10;

                    projectile.alive = true;
                    projectile.position = new Vector2(projectilePosition.X + moveX, projectilePosition.Y + moveY);
                    projectile.velocity = new Vector2((float)Math.Cos(projectile.rotation), (float)Math.Sin(projectile.rotation)) * weapon.weaponProjectileSpeed;

                    numProjectilesFired++;

                    if (numProjectilesFired == weapon.numberToFire)
                    {
                        break;
                    }
                }
            }//end foreach
        }//end method


        /// <summary>
        /// Launches up to eight of the mine weapon's dead projectiles at headings 0, 0.785, 1.571
        /// and so on (0.785398173 times the launch index), each at its own speed. Positions are not
        /// set here, so each projectile keeps the position it already holds, which after
        /// ResetObject is its startingPosition.
        /// </summary>
        public void FireMineEsploda(Weapon weapon)
        {
            int numProjectilesFired = 0;

            float piDegreesDivided = (0.785398173f);

            foreach (Projectile projectile in weapon.projectiles)
            {
                if (projectile.alive == false)
                {
                    projectile.rotation = (piDegreesDivided * numProjectilesFired);

                    projectile.alive = true;
                    projectile.velocity = new Vector2((float)Math.Cos(projectile.rotation), (float)Math.Sin(projectile.rotation)) * (float)projectile.speed;

                    numProjectilesFired++;

                    if (numProjectilesFired == 8)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Searches every alive enemy that is not cold, plus the boss once gamespan reaches
        /// bossTime if it is spawned and alive, for the one whose top-left position is closest to
        /// the given point. Only candidates nearer than 2000 pixels count, and ties keep the
        /// earlier one. When none qualifies, the new Enemy made at the start is returned, which
        /// callers treat as no target.
        /// </summary>
        public Enemy FindNearestEnemy(Vector2 projectilePosition)
        {
            Enemy enemy = new Enemy();
            double shortestDistance = 2000;

            foreach (Enemy[] enemyList in enemies)
            {
                foreach (Enemy foundEnemy in enemyList)
                {
                    if (foundEnemy.alive == true)
                    {
                        if (foundEnemy.cold == false)
                        {
                            double firstCathetus = Math.Pow(MathHelper.Distance(foundEnemy.position.X, projectilePosition.X), 2);
                            double secondCathetus = Math.Pow(MathHelper.Distance(foundEnemy.position.Y, projectilePosition.Y), 2);
                            double calculatedDistance = Math.Sqrt(firstCathetus + secondCathetus);

                            if (calculatedDistance < shortestDistance)
                            {
                                shortestDistance = calculatedDistance;
                                enemy = foundEnemy;
                            }
                        }
                    }
                }
            }

            if (gamespan.TotalSeconds >= bossTime)
            {
                if (Boss.spawn == true && Boss.alive == true)
                {
                    double firstCathetus = Math.Pow(MathHelper.Distance(Boss.position.X, projectilePosition.X), 2);
                    double secondCathetus = Math.Pow(MathHelper.Distance(Boss.position.Y, projectilePosition.Y), 2);
                    double calculatedDistance = Math.Sqrt(firstCathetus + secondCathetus);

                    if (calculatedDistance < shortestDistance)
                    {
                        shortestDistance = calculatedDistance;
                        enemy = Boss;
                    }
                }
            }

            return enemy;
        }

        /// <summary>
        /// Returns a heading moved from currentAngle toward faceThis by at most turnSpeed. The
        /// difference is wrapped first so the turn takes the shorter way; e.g. from 3.0 toward -3.0
        /// radians the raw difference of -6.0 wraps to about 0.28, so it turns past pi instead of
        /// all the way back.
        /// </summary>
        private static float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            var x = faceThis.X - position.X;
            var y = faceThis.Y - position.Y;

            var desiredAngle = (float)Math.Atan2(y, x);
            var difference = WrapAngle(desiredAngle - currentAngle);

            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            return WrapAngle(currentAngle + difference);
        }

        /// <summary>
        /// Brings an angle into the range minus pi to pi by adding or subtracting whole turns; the
        /// loops handle inputs several turns out, e.g. 7.0 becomes about 0.717.
        /// </summary>
        private static float WrapAngle(float radians)
        {
            while (radians < -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }

            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }

            return radians;
        }

        /// <summary>
        /// Does nothing while health is above zero. On a kill it shows the large points popup at
        /// the enemy's center, plays the explosion, counts the kill and adds the score. It also
        /// restores health to defaultHealth before the enemy is reset, so the pooled enemy is ready
        /// to spawn again.
        /// </summary>
        public void CheckEnemyHealth(Player player, Enemy enemy)
        {
            if (enemy.health <= 0)
            {
                DisplayPoints(enemy.position + enemy.center, enemy.pointValue, true);
                AudioManager.PlayCue("explosion");
                player.totalEnemiesKilled++;
                enemy.health = enemy.defaultHealth;
                player.score += enemy.pointValue;

                // Bosses get no drop. A stickTug always drops, split evenly between a nuke and an
                // air strike; stick mines never drop, and other enemies go through PickUpgrade's
                // chance roll.
                if (enemy.description.Equals("boss"))
                {

                }//end if
                else
                {
                    if (enemy.name.Equals("stickTug"))
                    {
                        if (random.NextDouble() >= .5)
                        {
                            DeployUpgrade(nukeUpgrades, enemy.position);
                        }
                        else
                        {
                            DeployUpgrade(airStrikeUpgrades, enemy.position);
                        }
                    }
                    else
                    {
                        if (!enemy.name.Equals("stickMine"))
                        {
                            PickUpgrade(enemy.position);
                        }

                        //if the enemy is destroyed do this
                        enemy.primaryWeapon.position = enemy.primaryWeapon.startingPosition;
                        // The primary weapon goes back to its starting position and its fired-shot
                        // counter is cleared.
                        enemy.primaryWeapon.firedProjectilesCounter = 0;
                        // The next deploy rate is picked uniformly between deployLowerBounds and
                        // deployUpperBounds and truncated to int; e.g. bounds 100 and 200 with a
                        // roll of 0.35 give 135.
                        enemy.deployRate = (int)MathHelper.Lerp((float)enemy.deployLowerBounds, (float)enemy.deployUpperBounds, (float)random.NextDouble());
                    }

                }//end else

                ResetObject(enemy);

            }//end if
        }//end method

        /// <summary>
        /// Claims the first bullet hole whose display time is zero and shows it for three seconds
        /// at full scale. It is placed 5 pixels lower when seaLevel has a smaller Y than
        /// groundLevel. If every slot is busy the hole is dropped.
        /// </summary>
        public void DisplayBulletHole(int enemyProjectileStrength, Vector2 position)
        {
            for (int i = 0; i < bulletHoles.Length; i++)
            {
                if (bulletHoles[i].displayTimeAmount == TimeSpan.Zero)
                {
                    if (seaLevel < groundLevel)
                    {
                        bulletHoles[i].displayPosition = new Vector2(position.X, position.Y + 5);
                    }
                    else
                    {
                        bulletHoles[i].displayPosition = position;
                    }
                    bulletHoles[i].center = new Vector2(bulletHoles[i].displayTexture.Width / 2, bulletHoles[i].displayTexture.Height / 2);
                    bulletHoles[i].displayTimeAmount = TimeSpan.FromSeconds(3);
                    bulletHoles[i].scale = 1f;
                    break;
                }//end if
            }//end for
        }//end method  

        /// <summary>
        /// Moves an object down by 2 pixels; UpdateUpgrades calls it once per update while an
        /// upgrade is above its resting line.
        /// </summary>
        public void Fall(GameObject thing)
        {
            thing.position.Y += 2;
        }

        /// <summary>
        /// Marks every projectile of every weapon on the vehicle dead, without moving it back to
        /// its starting position as ResetObject would.
        /// </summary>
        public void DisableProjectile(Vehicle vehicle)
        {
            foreach (Weapon weapon in vehicle.Weapons)
            {
                for (int index = 0; index < weapon.projectiles.Length; index++)
                {
                    weapon.projectiles[index].alive = false;
                }
            }
        }

        /// <summary>
        /// Claims the first free score popup for one second. The texture is taken from the slot's
        /// own index in the large or small texture array, so those arrays need at least as many
        /// entries as enemyDeathDisplays. Scale grows with integer division by 600: 250 points give
        /// 1, 600 give 2, 1300 give 3.
        /// </summary>
        public void DisplayPoints(Vector2 position, int pointValue, bool isVehicle)
        {
            for (int i = 0; i < enemyDeathDisplays.Length; i++)
            {
                if (enemyDeathDisplays[i].displayTimeAmountInSecondsNotMinutes == TimeSpan.Zero)
                {
                    if (isVehicle)
                    {
                        enemyDeathDisplays[i].displayTexture = enemyDeathDisplayTextures[i];
                    }
                    else
                    {
                        enemyDeathDisplays[i].displayTexture = enemyDeathDisplayTexturesSmall[i];
                    }
                    enemyDeathDisplays[i].displayPosition = position;
                    enemyDeathDisplays[i].center = new Vector2(enemyDeathDisplays[i].displayTexture.Width / 2, enemyDeathDisplays[i].displayTexture.Height / 2);
                    enemyDeathDisplays[i].displayPointValue = pointValue;
                    enemyDeathDisplays[i].displayTimeAmountInSecondsNotMinutes = TimeSpan.FromSeconds(1);
                    enemyDeathDisplays[i].scale = 1f + (pointValue / 600);
                    enemyDeathDisplays[i].isVehicle = isVehicle;
                    break;
                }
            }
        }

        /// <summary>
        /// Pixel-perfect overlap test. It walks only the overlap of the two rectangles and maps
        /// each screen point into each sprite's color array by row-major index, (x - Left) + (y -
        /// Top) * Width; e.g. 3 columns right and 2 rows below A's corner with Width 10 reads
        /// dataA[23]. It returns true at the first point where both pixels have nonzero alpha. With
        /// no overlap, top &gt;= bottom or left &gt;= right and the loops never run. Each array
        /// must hold Width times Height colors matching its rectangle.
        /// </summary>
        static bool IntersectPixels(Rectangle rectangleA, Color[] dataA, Rectangle rectangleB, Color[] dataB)
        {
            int top = Math.Max(rectangleA.Top, rectangleB.Top);
            int bottom = Math.Min(rectangleA.Bottom, rectangleB.Bottom);
            int left = Math.Max(rectangleA.Left, rectangleB.Left);
            int right = Math.Min(rectangleA.Right, rectangleB.Right);

            // Check every point within the intersection bounds
            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    // Get the color of both pixels at this point
                    Color colorA = dataA[(x - rectangleA.Left) + (y - rectangleA.Top) * rectangleA.Width];
                    Color colorB = dataB[(x - rectangleB.Left) + (y - rectangleB.Top) * rectangleB.Width];

                    // If both pixels are not completely transparent,
                    if (colorA.A != 0 && colorB.A != 0)
                    {
                        // then an intersection has been found
                        return true;
                    }
                }
            }

            // No intersection found
            return false;
        }

        /// <summary>
        /// Returns the Players array itself, so changes made through the result affect the screen's
        /// players.
        /// </summary>
        public Player[] getPlayer()
        {
            return Players;
        }

        /// <summary>
        /// Adds each player's end-of-level achievement points: the level amount always, the
        /// untouchable amount if that flag is set, and the all-enemies amount when
        /// totalUndestroyedEnemies is zero.
        /// </summary>
        public void countAchievements()
        {
            foreach (Player player in Players)
            {
                player.achievementPoints = player.achievementPoints + player.levelAchievementAmount;
                if (player.untouchable)
                {
                    player.achievementPoints = player.achievementPoints + player.untouchableAchievementAmount;
                }
                if ((totalUndestroyedEnemies) == 0)
                {
                    player.achievementPoints = player.achievementPoints + player.allEnemiesAchievementAmount;
                }

                int totalEnemies = (int)(player.totalEnemiesKilled + totalUndestroyedEnemies);
                // The kill ratio is kills over kills plus the undestroyed count; e.g. 14 kills and
                // 6 undestroyed give 0.7. With no kills and nothing undestroyed the ratio is 0/0,
                // which is NaN, so no percent bonus is given.
                float percentKilled = ((float)player.totalEnemiesKilled / (float)totalEnemies);
                // The threshold depends on ScreenManager.mode: 0.6 in mode 0, 0.7 in mode 1 and
                // 0.8 in mode 2, with no percent bonus in any other mode; got80Percent is set
                // whenever the mode's threshold is met.
                if (ScreenManager.mode == 0)
                {
                    if (percentKilled >= .6f)
                    {
                        player.achievementPoints = player.achievementPoints + player.percentAchievementAmount;
                        player.got80Percent = true;
                    }
                }
                else if (ScreenManager.mode == 1)
                {
                    if (percentKilled >= .7f)
                    {
                        player.achievementPoints = player.achievementPoints + player.percentAchievementAmount;
                        player.got80Percent = true;
                    }
                }
                else if (ScreenManager.mode == 2)
                {
                    if (percentKilled >= .8f)
                    {
                        player.achievementPoints = player.achievementPoints + player.percentAchievementAmount;
                        player.got80Percent = true;
                    }
                }
                // The boss bonus is given on even level numbers, level 0 included.
                if ((level % 2) == 0)
                {
                    player.achievementPoints = player.achievementPoints + player.bossAchievementAmount;
                }
            }

        }

        public int getTotalUndestroyedEnemies()
        {
            return totalUndestroyedEnemies;
        }

        /// <summary>
        /// Returns a pooled object to its unused state: dead, back at startingPosition, with its
        /// rectangle rebuilt there from the sprite size so collision tests stop using its old spot.
        /// </summary>
        public void ResetObject(GameObject gameObject)
        {
            gameObject.alive = false;
            gameObject.position = gameObject.startingPosition;
            gameObject.rect = new Rectangle((int)gameObject.position.X, (int)gameObject.position.Y, gameObject.sprite.Width, gameObject.sprite.Height);
        }

        /// <summary>
        /// Two rolls decide a drop: the first must be at most upgradePercentDeal, then the second
        /// picks the kind. On level 0 the split is health up to 0.37, ammo to 0.84, nuke to 0.92
        /// and air strike above that; on other levels the cut points are 0.4, 0.85 and 0.95. For
        /// example a second roll of 0.93 gives an air strike on level 0 but a nuke on later levels.
        /// </summary>
        public void PickUpgrade(Vector2 position)
        {
            double dropRate;

            if (level == 0)
            {
                if (random.NextDouble() <= upgradePercentDeal)
                {
                    dropRate = random.NextDouble();

                    if (dropRate >= 0.0 && dropRate <= .37)
                    {
                        DeployUpgrade(healthUpgrades, position);
                    }
                    else if (dropRate > .37 && dropRate <= .84)
                    {
                        DeployUpgrade(ammoUpgrades, position);
                    }
                    else if (dropRate > .84 && dropRate <= .92)
                    {
                        DeployUpgrade(nukeUpgrades, position);
                    }
                    else if (dropRate > .92 && dropRate <= 1.0)
                    {
                        DeployUpgrade(airStrikeUpgrades, position);
                    }
                }
            }//end if
            else
            {
                if (random.NextDouble() <= upgradePercentDeal)
                {
                    dropRate = random.NextDouble();

                    if (dropRate >= 0.0 && dropRate <= .4)
                    {
                        DeployUpgrade(healthUpgrades, position);
                    }
                    else if (dropRate > .4 && dropRate <= .85)
                    {
                        DeployUpgrade(ammoUpgrades, position);
                    }
                    else if (dropRate > .85 && dropRate <= .95)
                    {
                        DeployUpgrade(nukeUpgrades, position);
                    }
                    else if (dropRate > .95 && dropRate <= 1.0)
                    {
                        DeployUpgrade(airStrikeUpgrades, position);
                    }
                }
            }
        }

        /// <summary>
        /// Revives the first dead upgrade in the given pool at the position; if all are alive
        /// nothing is dropped. Inside this method the parameter hides the upgradeObjects field of
        /// the same name.
        /// </summary>
        public void DeployUpgrade(UpgradeObject[] upgradeObjects, Vector2 position)
        {
            foreach (UpgradeObject upgrade in upgradeObjects)
            {
                if (upgrade.alive == false)
                {
                    upgrade.alive = true;
                    upgrade.position = position;
                    break;
                }
            }//end foreach
        }//end method

        /// <summary>
        /// Starts a 30-second nukeSpan and shows the nuke background centred horizontally, 50
        /// pixels above the ground. Every alive enemy takes the nuke weapon's strength and goes
        /// through CheckEnemyHealth. Every live enemy projectile is cleared for its point value,
        /// including those from enemies that are already dead.
        /// </summary>
        public void NukeEveryThing(Player player)
        {
            player.nukeSpan = TimeSpan.FromSeconds(30);
            player.nukeBackground.alive = true;
            player.nukeBackground.position = new Vector2(gamePlayArea.Width / 2, groundLevel - 50);

            foreach (Enemy[] enemyArray in enemies)
            {
                foreach (Enemy enemy in enemyArray)
                {
                    if (enemy.alive)
                    {
                        enemy.health -= player.nukeWeapon.strength;
                        CheckEnemyHealth(player, enemy);
                    }
                    foreach (Weapon enemyWeapon in enemy.Weapons)
                    {
                        foreach (Projectile enemyProjectile in enemyWeapon.projectiles)
                        {
                            if (enemyProjectile.alive)
                            {
                                DisplayPoints(enemyProjectile.position, enemyProjectile.pointValue, false);
                                player.score += enemyProjectile.pointValue;
                                ResetObject(enemyProjectile);
                            }
                        }
                    }
                }
            }

            if (gamespan.TotalSeconds >= bossTime)
            {
                //check to see if the boss has spawned
                if (Boss.spawn == true)
                {
                    // The boss loses a quarter of its maxHealth, truncated to int, e.g. 250 max
                    // takes 62; this only happens once it has spawned after bossTime.
                    Boss.health -= (int)(Boss.maxHealth * .25);
                    CheckEnemyHealth(player, Boss);

                    foreach (Weapon enemyWeapon in Boss.Weapons)
                    {
                        foreach (Projectile enemyProjectile in enemyWeapon.projectiles)
                        {
                            if (enemyProjectile.alive)
                            {
                                DisplayPoints(enemyProjectile.position, enemyProjectile.pointValue, false);
                                player.score += enemyProjectile.pointValue;
                                ResetObject(enemyProjectile);
                            }
                        }
                    }
                }
            }

            //Destroy the bomb
            ResetObject(player.nukeWeapon.projectiles[0]);
        }

        public void SendInTheAirStrike()
        {

        }
    }
}
