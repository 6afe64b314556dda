/*
 * Moves every enemy and boss projectile for one frame, then resolves what those projectiles and
 * the enemies themselves hit; it also launches new projectiles from a weapon.
 * UpdateEnemyProjectile first picks a motion rule by enemy.name, advancing live projectiles and
 * keeping dead ones parked at a launch point. It then runs a shared collision pass against ground
 * level, the play area, each player's bubble and each player's current vehicle. FireProjectile
 * revives dead projectiles once a weapon's timeToFire reaches its fire rate and writes their
 * launch position itself. Boss branches mostly walk this.Boss.Weapons, using the enemy argument
 * only to pick the branch, and all rumble feedback goes to Players[0].
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    partial class GameplayScreen : GameScreen
    {
        #region Fire Projectile Method

        /// <summary>
        /// Updates each of the projectiles for a particular enemy.
        /// </summary>
        /// <param name="enemy"></param>
        public void UpdateEnemyProjectile(Enemy enemy)
        {
            // Plane, bomber and boat shots dive multiplicatively: each frame Y is multiplied by
            // diveSpeed, so a shot at Y 100 goes to 102, then 104.04, falling faster the lower it
            // is on screen. splitSpeed and diveSpeed start at 1 and 1.02 again for every
            // projectile.
            if (enemy.name.Equals("stickPlane") || enemy.name.Equals("stickBomber") || enemy.name.Equals("stickBoat"))
            {
                for (int i = 0; i < enemy.primaryWeapon.projectiles.Length; i++)
                {
                    Projectile pro = enemy.primaryWeapon.projectiles[i];
                    float splitSpeed = 1;
                    float diveSpeed = 1.02f;
                    if (pro.alive)
                    {
                        // At or below seaLevel (screen Y grows downward) the shot slows: its
                        // horizontal step is halved and its dive factor drops to 1.008.
                        if (pro.position.Y >= seaLevel)
                        {
                            splitSpeed = 0.5f;
                            diveSpeed = 1.008f;
                        }
                        // A set flip moves the shot right, otherwise it moves left; the vertical
                        // change is the same either way.
                        if (pro.flip)
                        {
                            pro.position.X += pro.speed * splitSpeed;
                            pro.position.Y *= diveSpeed;
                        }
                        else
                        {
                            pro.position.X -= pro.speed * splitSpeed;
                            pro.position.Y *= diveSpeed;
                        }
                        // The rect is rebuilt after every move because the collision pass at the
                        // end of this method tests pro.rect, not pro.position.
                        pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                    }
                    else
                    {
                        // Dead projectiles are moved to the enemy's current muzzle point every
                        // frame, so they track the enemy while unused.
                        pro.position = enemy.position + enemy.primaryWeapon.muzzlePosition;
                    }
                }
            }
            // Copter shots home on the player while above sea level. The velocity is built from
            // the current rotation before the rotation is turned, so each turn only shows up in
            // the next frame's movement.
            if (enemy.name.Equals("stickCopter") || enemy.name.Equals("copterKiller"))
            {
                for (int i = 0; i < enemy.primaryWeapon.projectiles.Length; i++)
                {
                    Projectile pro = enemy.primaryWeapon.projectiles[i];
                    if (pro.alive)
                    {
                        // Below seaLevel the turning stops and the shot keeps its last heading at
                        // twice slowSpeed.
                        if (pro.position.Y > seaLevel)
                        {
                            pro.velocity = new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.slowSpeed *2 ;
                        }
                        else
                        {
                            pro.velocity = new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.speed;
                            // The target is Players[0]'s position shifted right by the current
                            // vehicle's center.X, so only the first player is chased, whatever the
                            // number of players.
                            pro.rotation = TurnToFace(pro.position, new Vector2(Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X, Players[0].position.Y), pro.rotation, pro.projectileTurnSpeed);
                        }
                        pro.position += pro.velocity;
                        pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                    }
                    else
                    {
                        pro.position = enemy.position + enemy.primaryWeapon.muzzlePosition;
                    }
                }
            }
            // Jeep shells fly in an arc. Each frame Y rises by speed * dropRate, and once
            // GetHypotDist from the muzzle exceeds firingDistance, dropRate falls by 0.05. With
            // speed 4, the 4 px climb shrinks to 0 after 20 such frames, and after that the shell
            // descends.
            if (enemy.name.Equals("stickJeep"))
            {
                for (int i = 0; i < enemy.primaryWeapon.projectiles.Length; i++)
                {
                    Projectile pro = enemy.primaryWeapon.projectiles[i];
                    if (pro.alive)
                    {
                        double dist = GetHypotDist(enemy.position + enemy.primaryWeapon.muzzlePosition, pro);
                        // Both cases move the shell left. When flip is false the enemy's own speed
                        // is added, so with speed 4 and enemy.speed 2 the shell moves 6 px a frame
                        // instead of 4.
                        if (enemy.flip)
                        {
                            pro.position.X -= pro.speed;
                        }
                        else
                        {
                            pro.position.X -= pro.speed + enemy.speed;
                        }
                        pro.position.Y -= pro.speed * pro.dropRate;
                        if (dist > pro.firingDistance)
                        {
                            // Below seaLevel dropRate is held, so the shell keeps its current
                            // slope in the water.
                            if (pro.position.Y > seaLevel)
                            {
                            }
                            else
                                pro.dropRate -= 0.05f;
                        }
                        pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                    }
                    else
                    {
                        // Dead shells get dropRate 1 and the weapon's maxFiringDistance back, so
                        // each launch starts a fresh arc.
                        pro.dropRate = 1f;
                        pro.firingDistance = enemy.primaryWeapon.maxFiringDistance;
                        pro.position = enemy.position + enemy.primaryWeapon.muzzlePosition;
                    }
                }
            }
            // Tank, gunner, battleship, soldier and paratrooper shots fly straight on the velocity
            // set while they were parked. This runs only when hasWeaponSprite is set, and the
            // parking step reads the weapon sprite's Width.
            if (enemy.name.Equals("stickTank") || enemy.name.Equals("stickCopterGunner") ||
                enemy.name.Equals("stickBattleShip") || enemy.name.Equals("stickMan") || enemy.name.Equals("stickParatrooper"))
            {
                if (enemy.primaryWeapon.hasWeaponSprite)
                {
                    for (int i = 0; i < enemy.primaryWeapon.projectiles.Length; i++)
                    {
                        Projectile pro = enemy.primaryWeapon.projectiles[i];
                        if (pro.alive)
                        {
                            // Under seaLevel the velocity is replaced by twice slowSpeed in the
                            // same direction the launch used, opposite the weapon rotation.
                            if (pro.position.Y > seaLevel)
                            {
                                pro.velocity = -new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.slowSpeed *2 ;
                            }
                            pro.position += pro.velocity;
                            pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                        }
                        else
                        {
                            // A dead shot sits one sprite width back along the weapon's rotation
                            // from weapon.position, and its velocity points the same way. With
                            // rotation 0 and width 40 it parks 40 px left of the weapon and then
                            // moves left at speed.
                            float subX = (float)Math.Cos(enemy.primaryWeapon.rotation) * enemy.primaryWeapon.sprite.Width;
                            float subY = (float)Math.Sin(enemy.primaryWeapon.rotation) * enemy.primaryWeapon.sprite.Width;
                            pro.position = new Vector2(enemy.primaryWeapon.position.X - subX, enemy.primaryWeapon.position.Y - subY);
                            pro.rotation = enemy.primaryWeapon.rotation;
                            pro.velocity = -new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.speed;
                        }
                    }
                }
            }
            // Submarine shots move along fixed axes: the weapon named stickSubSeeker sends them
            // straight up, and every other weapon sends them left.
            if (enemy.name.Equals("stickSub"))
            {
                foreach(Weapon w in enemy.Weapons)
                for (int i = 0; i < w.projectiles.Length; i++)
                {
                    Projectile pro = w.projectiles[i];
                    if (pro.alive)
                    {                            
                        if (w.name.Equals("stickSubSeeker"))
                        {
                            pro.position.Y -= pro.speed;
                        }
                        else
                        {
                            pro.position.X -= pro.speed;
                        }
                        pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                    }
                    else
                    {
                        // Dead shots of every sub weapon are parked at the primary weapon's muzzle
                        // with rotation cleared, whichever weapon they belong to.
                        pro.rotation = 0;
                        pro.position = enemy.position + enemy.primaryWeapon.muzzlePosition;
                    }
                }
            }
            // Mine projectiles move along their own rotation at speed, and nothing here changes
            // that rotation. Dead ones sit at the enemy's position with no muzzle offset.
            if (enemy.name.Equals("stickMine"))
            {
                for (int i = 0; i < enemy.primaryWeapon.projectiles.Length; i++)
                {
                    Projectile pro = enemy.primaryWeapon.projectiles[i];
                    if (pro.alive)
                    {
                        pro.velocity = new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.speed;
                        pro.position += pro.velocity;
                        pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);

                    }
                    else
                    {
                        pro.position = enemy.position;
                    }
                }
            }
            // The battleship is also matched by the straight-shot block above, which handles its
            // primaryWeapon. This block walks every weapon, applies arc motion only to the two
            // named gunners, and rebuilds the rect of every live shot.
            if (enemy.name.Equals("stickBattleShip"))
            {
                foreach (Weapon w in enemy.Weapons)
                {
                    for (int i = 0; i < w.projectiles.Length; i++)
                    {
                        Projectile pro = w.projectiles[i];
                        if (pro.alive)
                        {
                            double dist = GetHypotDist(enemy.position + w.muzzlePosition, pro);

                            // Gunner1 lobs left like the jeep, but dropRate falls 0.1 a frame once
                            // past firingDistance, so from 1 it reaches 0 after 10 frames.
                            if (w.name.Equals("stickBattleShipBattleGunner1"))
                            {
                                if (enemy.flip)
                                {
                                    pro.position.X -= pro.speed;
                                }
                                else
                                {
                                    pro.position.X -= pro.speed + enemy.speed;
                                }
                                pro.position.Y -= pro.speed * pro.dropRate;
                                if (dist > pro.firingDistance)
                                {
                                    if (pro.position.Y > seaLevel)
                                    {

                                    }
                                    else
                                        pro.dropRate -= 0.1f;
                                }
                            }
                            // Gunner2 mirrors gunner1: its shots move right, and the enemy's speed
                            // is added when flip is true rather than false.
                            if (w.name.Equals("stickBattleShipBattleGunner2"))
                            {
                                if (enemy.flip)
                                {
                                    pro.position.X += pro.speed + enemy.speed;
                                }
                                else
                                {

                                    pro.position.X += pro.speed;
                                }
                                pro.position.Y -= pro.speed * pro.dropRate;
                                if (dist > pro.firingDistance)
                                {
                                    if (pro.position.Y > seaLevel)
                                    {

                                    }
                                    else
                                        pro.dropRate -= 0.1f;
                                }
                            }
                            pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                        }
                        else
                        {
                            // Dead shots of the weapon named stickBattleShipPrimary are not
                            // touched here. Every other weapon's dead shots are parked at that
                            // weapon's own muzzle, with dropRate and firingDistance reset.
                            if (w.name.Equals("stickBattleShipPrimary"))
                            {
                            }
                            else
                            {
                                pro.position = enemy.position + w.muzzlePosition;
                                pro.dropRate = 1f;
                                pro.firingDistance = w.maxFiringDistance;
                            }
                        }
                    }
                }
            }
            // The level 2 boss splits its weapons by index. Weapons below Length - 2 steer toward
            // the player every frame, and weapons from index 2 up fly straight; with four weapons,
            // 0 and 1 home while 2 and 3 do not.
            if (enemy.name.Equals("lvl2Boss"))
            {

                for (int i = 0; i < this.Boss.Weapons.Length - 2; i++)
                {
                    foreach (Projectile pro in this.Boss.Weapons[i].projectiles)
                    {
                        if (pro.alive)
                        {
                            // Here the rotation is turned before the velocity is built, so the new
                            // heading applies in the same frame.
                            pro.rotation = TurnToFace(pro.position, new Vector2(Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X, Players[0].position.Y), pro.rotation, pro.projectileTurnSpeed);
                            pro.velocity = new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.speed;

                            pro.position += pro.velocity;
                            pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                        }
                        else
                        {
                            pro.position = this.Boss.position + this.Boss.Weapons[i].muzzlePosition;
                        }
                    }
                }
                // Straight shooters aim while parked: each frame a dead shot turns from the muzzle
                // toward the player and its velocity is rebuilt from that rotation. Once alive,
                // only the stored velocity moves it.
                for (int i = 2; i < this.Boss.Weapons.Length; i++)
                {
                    foreach (Projectile pro in this.Boss.Weapons[i].projectiles)
                    {
                        if (pro.alive)
                        {
                            pro.position += pro.velocity;
                            pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                        }
                        else
                        {
                            pro.rotation = TurnToFace(this.Boss.position + this.Boss.Weapons[i].muzzlePosition, new Vector2(Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X, Players[0].position.Y), pro.rotation, pro.projectileTurnSpeed);
                            pro.position = this.Boss.position + this.Boss.Weapons[i].muzzlePosition;
                            pro.velocity = new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.speed;
                        }
                    }
                }

            }
            // The level 4 boss needs at least four weapons, because weapon 3 is indexed directly.
            // Weapon 3's shots fly at a fixed 135 degrees (left and down with Y downward) until
            // GetHypotDist from the muzzle passes 150, and after that they home on the player.
            if (enemy.name.Equals("lvl4Boss"))
            {
                foreach (Projectile pro in this.Boss.Weapons[3].projectiles)
                {
                    if (pro.alive)
                    {
                        double dist = GetHypotDist(this.Boss.position + this.Boss.Weapons[3].muzzlePosition, pro);
                        if (dist > 150)
                        {
                            pro.rotation = TurnToFace(pro.position, new Vector2(Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X, Players[0].position.Y), pro.rotation, pro.projectileTurnSpeed);
                            pro.velocity = new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.speed;
                        }
                        else
                        {
                            pro.rotation = MathHelper.ToRadians(135);
                            pro.velocity = new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.speed;
                        }
                        pro.position += pro.velocity;
                        pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                    }
                    else
                    {
                        pro.position = this.Boss.position + this.Boss.Weapons[3].muzzlePosition;
                    }
                }

                // Every weapon but the last is lobbed left. Each frame X drops by speed + 2 and Y
                // by speed * dropRate, and past firingDistance dropRate falls 0.1 with no sea
                // check; with four weapons this covers indexes 0 to 2.
                for (int i = 0; i < this.Boss.Weapons.Length - 1; i++)
                {
                    foreach (Projectile pro in this.Boss.Weapons[i].projectiles)
                    {
                        if (pro.alive)
                        {
                            double dist = GetHypotDist(enemy.position + this.Boss.Weapons[i].muzzlePosition, pro);
                            pro.position.X -= pro.speed + 2;
                            pro.position.Y -= pro.speed * pro.dropRate;
                            if (dist > pro.firingDistance)
                            {
                                pro.dropRate -= 0.1f;
                            }
                            pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                        }
                        else
                        {
                            // Only dropRate is reset on parking, so firingDistance keeps whatever
                            // value the projectile already holds. Both distance and parking use
                            // enemy.position rather than this.Boss.position.
                            pro.position = enemy.position + this.Boss.Weapons[i].muzzlePosition;
                            pro.dropRate = 1f;
                        }
                    }
                }
            }
            // The level 6 boss homes weapons 1 and up once they are more than 200 from the muzzle.
            // Closer than that they are held at -150 degrees, which with Y downward points left
            // and up.
            if (enemy.name.Equals("lvl6Boss"))
            {
                for (int i = 1; i < this.Boss.Weapons.Length; i++)
                {
                    foreach (Projectile pro in this.Boss.Weapons[i].projectiles)
                    {
                        if (pro.alive)
                        {
                            double dist = GetHypotDist(enemy.position + this.Boss.Weapons[i].muzzlePosition, pro);
                            if (dist > 200)
                            {
                                pro.rotation = TurnToFace(pro.position, new Vector2(Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X, Players[0].position.Y), pro.rotation, pro.projectileTurnSpeed);
                            }
                            else
                            {
                                pro.rotation = -MathHelper.ToRadians(150);
                            }
                            pro.velocity = new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.speed;

                            pro.position += pro.velocity;
                            pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                        }
                        else
                        {
                            pro.position = this.Boss.position + this.Boss.Weapons[i].muzzlePosition;
                        }
                    }
                }
                // Weapon 0 shots move once each frame.
                foreach (Projectile pro in this.Boss.Weapons[0].projectiles)
                {
                    if (pro.alive)
                    {
                        // The vertical step is 1.02 times velocity.Y, but the velocity itself is
                        // never changed, so the extra is a constant 2% per frame rather than a
                        // compounding one.
                        pro.position+=new Vector2(pro.velocity.X, pro.velocity.Y*1.02f);
                        pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                    }
                    else
                    {
                        // As with the level 2 boss, weapon 0 aims while parked, turning from its
                        // muzzle toward the player each frame.
                        pro.rotation = TurnToFace(this.Boss.position + this.Boss.Weapons[0].muzzlePosition, new Vector2(Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X, Players[0].position.Y), pro.rotation, pro.projectileTurnSpeed);
                        pro.position = this.Boss.position + this.Boss.Weapons[0].muzzlePosition;
                        pro.velocity = new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.speed;
                    }
                }
            }
            // The level 8 boss lobs weapon 0 left with a vertical step of 5 * dropRate, which does
            // not depend on projectile speed. The projectiles come from this.Boss.Weapons[0], but
            // distance and parking use the enemy's primaryWeapon position and muzzle.
            if (enemy.name.Equals("lvl8Boss"))
            {
                foreach (Projectile pro in this.Boss.Weapons[0].projectiles)
                {
                    if (pro.alive)
                    {
                        double dist = GetHypotDist(enemy.primaryWeapon.position + enemy.primaryWeapon.muzzlePosition, pro);
                        pro.position.X -= pro.speed;
                        pro.position.Y -= 5 * pro.dropRate;
                        if (dist > pro.firingDistance)
                        {
                            if (pro.position.Y > seaLevel)
                            {
                            }
                            else
                                pro.dropRate -= 0.1f;
                        }
                        pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                    }
                    else
                    {
                        pro.position = enemy.primaryWeapon.position + enemy.primaryWeapon.muzzlePosition;
                        pro.dropRate = 1f;
                        pro.firingDistance = enemy.primaryWeapon.maxFiringDistance;
                    }
                }
            }
            // The level 10 boss parks weapons 1 and up one sprite width back along each weapon's
            // rotation and fires them straight along that backward direction, the same way the
            // tank block does.
            if (enemy.name.Equals("lvl10Boss"))
            {
                for (int i = 1; i < this.Boss.Weapons.Length; i++)
                {
                    foreach (Projectile pro in this.Boss.Weapons[i].projectiles)
                    {
                        if (pro.alive)
                        {
                            pro.position += pro.velocity;
                            pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);

                        }
                        else
                        {
                            float subX = (float)Math.Cos(this.Boss.Weapons[i].rotation) * this.Boss.Weapons[i].sprite.Width;
                            float subY = (float)Math.Sin(this.Boss.Weapons[i].rotation) * this.Boss.Weapons[i].sprite.Width;
                            pro.position = new Vector2(this.Boss.Weapons[i].position.X - subX, this.Boss.Weapons[i].position.Y - subY);
                            pro.rotation = this.Boss.Weapons[i].rotation;
                            pro.velocity = -new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.speed;
                        }
                    }
                }
                // Weapon 0 homes once it is beyond 100 from the muzzle. Inside that range it flies
                // at -175 degrees, almost straight left and slightly upward.
                foreach (Projectile pro in this.Boss.Weapons[0].projectiles)
                {
                    if (pro.alive)
                    {
                        double dist = GetHypotDist(enemy.position + this.Boss.Weapons[0].muzzlePosition, pro);
                        if ( dist > 100)
                        {
                            pro.rotation = TurnToFace(pro.position, new Vector2(Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X, Players[0].position.Y), pro.rotation, pro.projectileTurnSpeed);
                        }
                        else
                        {
                            pro.rotation = -MathHelper.ToRadians(175);
                        }
                        pro.velocity = new Vector2((float)Math.Cos(pro.rotation), (float)Math.Sin(pro.rotation)) * pro.speed;
                        pro.position += pro.velocity;
                        pro.rect = new Rectangle((int)pro.position.X, (int)pro.position.Y, pro.sprite.Width, pro.sprite.Height);
                    }
                    else
                    {
                        pro.position = this.Boss.position + this.Boss.Weapons[0].muzzlePosition;
                    }
                }
            }
            // This collision pass runs after all motion blocks, so every rect tested here has
            // already moved this frame. Bosses are checked through this.Boss.Weapons, and every
            // other enemy through its own Weapons.
            if (enemy.description.Equals("boss"))
            {
                foreach (Weapon w in this.Boss.Weapons)
                {
                    for (int i = 0; i < w.projectiles.Length; i++)
                    {
                        Projectile pro = w.projectiles[i];
                        if (pro.alive)
                        {
                            //DEAL WITH PROJECTILE HIT THE GROUND OR SEA
                            if (pro.position.Y > groundLevel)
                            {
                                // Below groundLevel a shot explodes, leaves a hole sized by its
                                // strength, and is reset.
                                AudioManager.PlayCue("explosion");
                                DisplayBulletHole(pro.strength, pro.position);
                                pro.flip =false;
                                ResetObject(pro);
                            }

                            //DEAL WITH IF THE PROJECTILE IS OUT OF BOUND
                            if (enemy.description.Equals("airStrike"))
                            {

                            }
                            else
                            {
                                // A shot whose truncated integer position falls outside
                                // gamePlayArea is reset with no sound or effect.
                                if (!gamePlayArea.Contains(new Point((int)pro.position.X, (int)pro.position.Y)))
                                {
                                    pro.flip =false;
                                    ResetObject(pro);
                                }
                            }
                            foreach (Player player in Players)
                            {
                                //IF AIR STRIKE IS DONE - KILL MODE
                                if (player.airStrikeDoneSpan.TotalSeconds > 0)
                                {
                                    // While airStrikeDoneSpan is positive, the player's bubble
                                    // destroys shots for their pointValue. In this boss branch the
                                    // vehicle test below is not an else, so the same shot is also
                                    // tested against the vehicle.
                                    if (IntersectPixels(pro.rect, pro.textureData, player.bubble.rect, player.bubble.textureData))
                                    {
                                        player.score += pro.pointValue;
                                        DisplayPoints(pro.position, pro.pointValue, false);
                                        Players[0].vibrationIntensity = 0.1f;
                                        Players[0].vibrationTimer = TimeSpan.FromSeconds(0.15);
                                        ResetObject(pro);
                                    }
                                }


                                //IF PROJECTILE HITS PLAYER
                                if (IntersectPixels(pro.rect, pro.textureData, player.Vehicles[player.currentVehicle].rect, player.Vehicles[player.currentVehicle].textureData))
                                {
                                    // untouchable is cleared on any hit, even one that armor
                                    // reduces to zero damage.
                                    player.untouchable = false;
                                    // Damage is strength minus armor, clamped to 0..strength, so
                                    // strength 30 with armor 10 deals 20 and with armor 40 deals
                                    // 0. Health is then clamped to 0..maxHealth.
                                    player.Vehicles[player.currentVehicle].health -= (int)MathHelper.Clamp((float)(pro.strength - player.Vehicles[player.currentVehicle].armor), 0, (float)pro.strength);
                                    player.Vehicles[player.currentVehicle].health = (int)MathHelper.Clamp((float)player.Vehicles[player.currentVehicle].health, 0, (float)player.Vehicles[player.currentVehicle].maxHealth);

                                    AudioManager.PlayCue("explosion");
                                    Players[0].vibrationIntensity = 0.75f;
                                    Players[0].vibrationTimer = TimeSpan.FromSeconds(0.25);
                                    ResetObject(pro);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Ordinary enemies get the same checks with stronger rumble. Whenever one of their
                // shots is spent, canMoveProjectileInWater is restored from the weapon's
                // canShootInWater.
                foreach (Weapon w in enemy.Weapons)
                {
                    for (int i = 0; i < w.projectiles.Length; i++)
                    {
                        Projectile pro = w.projectiles[i];
                        if (pro.alive)
                        {
                            //DEAL WITH PROJECTILE HIT THE GROUND OR SEA
                            if (pro.position.Y > groundLevel)
                            {
                                AudioManager.PlayCue("explosion");
                                pro.flip = false;
                                pro.canMoveProjectileInWater = w.canShootInWater;
                                DisplayBulletHole(pro.strength, pro.position);
                                ResetObject(pro);
                            }
                           
                            //DEAL WITH IF THE PROJECTILE IS OUT OF BOUND
                            if (enemy.description.Equals("airStrike"))
                            {

                            }
                            else
                            {
                                if (!gamePlayArea.Contains(new Point((int)pro.position.X, (int)pro.position.Y)))
                                {
                                    pro.flip = false;
                                    ResetObject(pro);
                                }
                            }
                            foreach (Player player in Players)
                            {
                                //IF AIR STRIKE IS DONE - KILL MODE
                                if (player.airStrikeDoneSpan.TotalSeconds > 0)
                                {
                                    // Unlike the boss branch, vehicle hits are tested only in the
                                    // else, so while the bubble is active ordinary enemy shots
                                    // cannot damage the vehicle.
                                    if (IntersectPixels(pro.rect, pro.textureData, player.bubble.rect, player.bubble.textureData))
                                    {
                                        player.score += pro.pointValue;
                                        DisplayPoints(pro.position, pro.pointValue, false);

                                        Players[0].vibrationIntensity = 0.35f;
                                        Players[0].vibrationTimer = TimeSpan.FromSeconds(0.25);
                                        ResetObject(pro);
                                    }
                                }
                                else
                                {
                                    //IF PROJECTILE HITS PLAYER
                                    if (IntersectPixels(pro.rect, pro.textureData, player.Vehicles[player.currentVehicle].rect, player.Vehicles[player.currentVehicle].textureData))
                                    {
                                        player.untouchable = false;
                                        // Same armor rule as for boss shots: strength 30 with
                                        // armor 10 removes 20 health before the clamp to
                                        // 0..maxHealth.
                                        player.Vehicles[player.currentVehicle].health -= (int)MathHelper.Clamp((float)(pro.strength - player.Vehicles[player.currentVehicle].armor), 0, (float)pro.strength);
                                        player.Vehicles[player.currentVehicle].health = (int)MathHelper.Clamp((float)player.Vehicles[player.currentVehicle].health, 0, (float)player.Vehicles[player.currentVehicle].maxHealth);

                                        AudioManager.PlayCue("explosion");
                                        AudioManager.PlayCue("explosion");
                                        Players[0].vibrationIntensity = 1;
                                        Players[0].vibrationTimer = TimeSpan.FromSeconds(0.45);
                                        pro.canMoveProjectileInWater = w.canShootInWater;
                                        ResetObject(pro);

                                    }
                                }
                            }
                        }
                    }
                }
                // After the shots, the enemy body itself is checked against each player.
                foreach (Player player in Players)
                {
                    //MINE SEEKER SPECIAL TRATMENT
                    if (enemy.name.Equals("stickMine"))
                    {
                        // A mine triggers on plain bounding-rectangle overlap with the vehicle,
                        // not pixel overlap. FireMineEsploda is given the mine's primary weapon,
                        // and the mine itself is then reset.
                        if (player.Vehicles[player.currentVehicle].rect.Intersects(enemy.rect))
                        {
                            FireMineEsploda(enemy.primaryWeapon);
                            Players[0].vibrationIntensity = 0.75f;
                            Players[0].vibrationTimer = TimeSpan.FromSeconds(0.4);
                            ResetObject(enemy);
                        }
                    }

                    //IF AIR STRIKE IS DONE -- KILL MODE
                    if (player.airStrikeDoneSpan.TotalSeconds > 0)
                    {
                        //IF ENEMY TOUCHES BUBBLE
                        if (IntersectPixels(enemy.rect, enemy.textureData, player.bubble.rect, player.bubble.textureData))
                        {
                            // Subtracting health from itself sets it to 0. CheckEnemyHealth is
                            // then called with the player whose bubble made contact.
                            enemy.health -= enemy.health;
                            Players[0].vibrationIntensity = 0.45f;
                            Players[0].vibrationTimer = TimeSpan.FromSeconds(0.25);
                            CheckEnemyHealth(player, enemy);
                        }
                    }

                    //IF PlAYER TOUCHES ENEMY
                    if (IntersectPixels(enemy.rect, enemy.textureData, player.Vehicles[player.currentVehicle].rect, player.Vehicles[player.currentVehicle].textureData))
                    {
                        // Ramming is detected by pixel overlap between the enemy and the player's
                        // current vehicle, and it applies whether or not the bubble is active.
                        AudioManager.PlayCue("explosion");
                        AudioManager.PlayCue("explosion");
                        player.untouchable = false;
                        // Ramming costs 10% of maxHealth minus armor, never below 0. With maxHealth
                        // 200 and armor 5 that is 15. The result is then clamped to the range 0 to
                        // maxHealth.
                        player.Vehicles[player.currentVehicle].health -= (int)Math.Max(0, (player.Vehicles[player.currentVehicle].maxHealth * 0.1) - (player.Vehicles[player.currentVehicle].armor));
                        player.Vehicles[player.currentVehicle].health = (int)MathHelper.Clamp((float)player.Vehicles[player.currentVehicle].health, 0, (float)player.Vehicles[player.currentVehicle].maxHealth);
                        Players[0].vibrationIntensity = 1;
                        Players[0].vibrationTimer = TimeSpan.FromSeconds(0.45);
                        // The rammed enemy is reset, and its primary weapon's fired counter and
                        // position go back to their starting values.
                        ResetObject(enemy);
                        enemy.primaryWeapon.firedProjectilesCounter = 0;
                        enemy.primaryWeapon.position = enemy.primaryWeapon.startingPosition;
                    }
                }
            }
        }

        /// <summary>
        /// Fires the next available projectiles of a weapon once its fire rate allows it.
        /// </summary>
        /// <param name="weapon"></param>
        public void FireProjectile(Weapon weapon)
        {
            // jFor counts shots launched in this call, and projectilePosition is the X offset for
            // the next one. A volley is therefore laid out in a row: the first at offset 0, the
            // second 25 px left, the third 50 px left.
            int jFor = 0;
            int projectilePosition = 0;
            // Projectiles are scanned in array order, and the fire-rate test is repeated for each
            // one. Dead ones are revived until numberToFire have been launched.
            foreach (Projectile projectile in weapon.projectiles)
            {
                //if its time to fire
                if (weapon.timeToFire.TotalMilliseconds >= weapon.projectileFireRate)
                {
                    //IF ENEMY FIRE AIR STRIKE
                    if (weapon.description.Equals("airStrike"))
                    {
                        // An air strike revives only the first dead projectile per call and zeroes
                        // the timer. It drops that projectile from Y 0 at a random X between 10%
                        // and 90% of the play-area width; with width 1000 and a random value of
                        // 0.5 that is X 500.
                        if (projectile.alive == false)
                        {
                            projectile.alive = true;
                            weapon.timeToFire -= weapon.timeToFire;//change the time fired to 0
                            projectile.startingPosition = new Vector2(MathHelper.Lerp(gamePlayArea.Width * 0.1f, gamePlayArea.Width * 0.9f, (float)random.NextDouble()), 0);//starting position
                            projectile.position = projectile.startingPosition;//new position vector
                            return;
                        }
                    }
                    else //ENEMY OTHER WEAPON
                    {

                        // Ammo of exactly 0 stops every non-air-strike weapon from firing.
                        if (weapon.ammo != 0)
                        {
                            if (projectile.alive == false)
                            {

                                // The shot starts one sprite width out along the weapon's rotation
                                // from weapon.position, shifted in X by projectilePosition.
                                float subXPlus = (float)Math.Cos(weapon.rotation) * weapon.sprite.Width;
                                float subY = (float)Math.Sin(weapon.rotation) * weapon.sprite.Width;
                                projectile.alive = true; //project is alive
                                projectile.position = new Vector2(weapon.position.X + subXPlus + projectilePosition, weapon.position.Y + subY); //new position vector
                                // Atan2 of the sine and cosine keeps the weapon's direction but
                                // wraps it into -pi..pi, so a rotation of 3*pi/2 becomes -pi/2.
                                projectile.rotation = (float)Math.Atan2(Math.Sin(weapon.rotation), Math.Cos(weapon.rotation));
                                // Velocity points forward along the weapon's rotation at
                                // weaponProjectileSpeed, whereas the update method builds backward
                                // velocities for parked tank and level 10 boss shots.
                                projectile.velocity = new Vector2((float)Math.Cos(weapon.rotation), (float)Math.Sin(weapon.rotation)) * weapon.weaponProjectileSpeed; //velocity based off rotation
                                // A secondary weapon plays a gunshot for each projectile launched,
                                // while a primary weapon plays its audioCue once per volley below.
                                if (weapon.description.Equals("secondary weapon"))
                                {
                                    AudioManager.PlayCue("gunshot");
                                }
                                jFor++;//increment to know how many have been fired
                                projectilePosition -= 25;
                                //if correct number fired break out of the loop
                                if (jFor == weapon.numberToFire)
                                {
                                    // Only a primary weapon spends ammo, one unit per full volley.
                                    // timeToFire is reset only when the volley reaches
                                    // numberToFire shots within this call.
                                    if (weapon.description.Equals("primary weapon"))
                                    {
                                        AudioManager.PlayCue(weapon.audioCue);
                                        weapon.ammo--;
                                    }
                                    weapon.timeToFire -= weapon.timeToFire; //reset time fired to 0

                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion


    }
}
