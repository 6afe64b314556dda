/*
 * Runs one frame of control and AI for player vehicles and enemies. Each Update…Abilities method
 * for a vehicle reads the gamepad, applies falling, water or boost movement and calls the weapon
 * helpers. UpdateEnemyAbilities chooses movement, aiming and firing by the enemy's name string,
 * and after bossTime by level for bosses. Every enemy shot goes through FireEnemyProjectile, which
 * checks the weapon's timer and the enemy's position, revives one dead projectile from the
 * weapon's pool and keeps the burst counters. The methods share the screen's gamespan, gameTime,
 * level, seaLevel, groundLevel, gamePlayArea, Players[0] and Boss, and they aim only at
 * Players[0].
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    partial class GameplayScreen : GameScreen
    {
        /// <summary>
        /// Handles one frame of tank input and terrain. The tank falls 3 pixels per frame until its
        /// bottom reaches groundLevel, and its speed is rewritten on every call, so any other
        /// change to tank.speed lasts only until the next frame.
        /// </summary>
        public void UpdateTankAbilities(GamePadState gamePad, Tank tank)
        {
            // The right trigger fires every frame it is held. Weapons that shoot more than one
            // projectile at once go through FireTankProjectile, and single-shot weapons go through
            // the shared FireProjectile.
            if (gamePad.IsButtonDown(Buttons.RightTrigger))
            {
                if (tank.primaryWeapon.numberToFire > 1)
                {
                    FireTankProjectile(tank);
                }
                else
                    FireProjectile(tank.primaryWeapon);
            }

            //Gravity :P
            if (tank.position.Y < groundLevel - tank.sprite.Height)
                tank.position.Y += 3;

            // Y grows downward, so a Y at or past seaLevel means the tank's top is at or below the
            // water line. The tank then takes damage and is slowed to speed 2; on land the speed
            // goes back to 6.
            if (tank.position.Y >= seaLevel)
            {
                // Damage follows whole game seconds. On an even second, the first frame with
                // canHurt set costs 2 health and clears the flag, and the next odd second re-arms
                // it. A submerged tank therefore loses 2 health at most once every two seconds:
                // hits land at seconds 4, 6 and 8, while seconds 5 and 7 only reset the flag.
                if ((int)gamespan.TotalSeconds % 2 == 0 && tank.canHurt)
                {
                    // Each underwater hit gives half a second of half-strength rumble on player
                    // one's pad.
                    Players[0].vibrationTimer = TimeSpan.FromSeconds(500f / 1000f);
                    Players[0].vibrationIntensity = 0.5f;
                    tank.health -= 2;
                    ScreenManager.tankHitsUnderWater++;
                    tank.canHurt = false;

                    // The pop-up is tied to exactly the third hit and appears only while
                    // seenTankInWater is false. Rumble is stopped first so the pad does not keep
                    // vibrating behind the pop-up.
                    if (ScreenManager.tankHitsUnderWater == 3)
                    {
                        if (!ScreenManager.seenTankInWater)
                        {
                            Players[0].vibrationTimer = TimeSpan.Zero;
                            GamePad.SetVibration(Players[0].playerIndex, 0.0f, 0.0f);
                            ScreenManager.AddScreen(new PopUpScreen("PopUps\\tankInWaterPopUp"));
                            ScreenManager.seenTankInWater = true;
                        }
                    }
                }
                else if ((int)gamespan.TotalSeconds % 2 != 0)
                    tank.canHurt = true;

                tank.speed = 2;
            }
            else
                tank.speed = 6;

            // Pushing the right stick right, left or up fires the secondary weapon; down is not
            // checked for the tank.
            if (gamePad.IsButtonDown(Buttons.RightThumbstickRight) || gamePad.IsButtonDown(Buttons.RightThumbstickLeft)
                || gamePad.IsButtonDown(Buttons.RightThumbstickUp))
                FireProjectile(tank.secondaryWeapon);
        }

        /// <summary>
        /// The sub sinks 2 pixels per call while its bottom edge is above seaLevel, so a sub in the
        /// air drops to the water line. A sub already at or below that line is not moved here.
        /// </summary>
        public void UpdateSubAbilities(GamePadState gamePad, Sub sub)
        {
            if (sub.position.Y < seaLevel - sub.sprite.Height)
                sub.position.Y += 2;

            // Primary fire goes through FireSubProjectile. The secondary weapon responds to right
            // stick right, up or down; left is not read.
            if (gamePad.IsButtonDown(Buttons.RightTrigger))
                FireSubProjectile(sub);

            if (gamePad.IsButtonDown(Buttons.RightThumbstickRight) || gamePad.IsButtonDown(Buttons.RightThumbstickUp)
                || gamePad.IsButtonDown(Buttons.RightThumbstickDown))
                FireProjectile(sub.secondaryWeapon);
        }

        /// <summary>
        /// The helicopter gets no gravity or speed rule here. The right trigger fires the primary
        /// weapon, and right stick right, up or down fires the secondary.
        /// </summary>
        public void UpdateHelicopterAbilities(GamePadState gamePad, Helicopter heli)
        {
            if (gamePad.IsButtonDown(Buttons.RightTrigger))
                FireProjectile(heli.primaryWeapon);

            if (gamePad.IsButtonDown(Buttons.RightThumbstickRight) || gamePad.IsButtonDown(Buttons.RightThumbstickUp)
                || gamePad.IsButtonDown(Buttons.RightThumbstickDown))
                FireProjectile(heli.secondaryWeapon);
        }

        /// <summary>
        /// Boost works as a heat gauge. boostTimer gains elapsed time while the left trigger lifts
        /// the craft, and it drains while the trigger is released or the craft is overheated.
        /// </summary>
        public void UpdateHovercraftAbilities(GamePadState gamePad, Hovercraft hover)
        {
            // Overheat clears only once the gauge is at or below zero. The drain below can step
            // past zero, and this check accepts that too.
            if (hover.boostTimer.TotalSeconds <= 0)
                hover.boostOverHeat = false;

            if (gamePad.IsButtonDown(Buttons.LeftTrigger) && !hover.boostOverHeat)
            {
                // Five seconds of accumulated boost set the overheat flag. At 60 updates per
                // second that is about 300 frames of lifting 2 pixels each, roughly 600 pixels of
                // climb.
                if (hover.boostTimer.TotalSeconds >= 5)
                {
                    hover.boostOverHeat = true;
                }
                else if (hover.boostTimer.TotalSeconds <= 5)
                {
                    // Y falls as the craft rises. Each boosting frame lifts it 2 pixels and adds
                    // that frame's elapsed time to the gauge.
                    hover.position.Y -= 2;
                    hover.boostTimer += gameTime.ElapsedGameTime;
                }
            }
            else if (hover.boostTimer.TotalSeconds > 0)
            {
                // Draining removes the same elapsed time per frame that boosting added, so a full
                // 5-second charge takes about 5 seconds to clear.
                hover.boostTimer -= gameTime.ElapsedGameTime;

                // While overheated, holding the left trigger or A no longer lifts the craft.
                // Instead it falls 3 pixels per frame until its bottom reaches groundLevel.
                if ((gamePad.Buttons.A == ButtonState.Pressed ||
                    gamePad.IsButtonDown(Buttons.LeftTrigger)) &&
                    hover.position.Y < (groundLevel - hover.sprite.Height))
                    hover.position.Y += 3;
            }

            // With neither A nor the left trigger held, the craft falls 3 pixels per frame toward
            // the ground. Holding A once the gauge is at or below zero runs neither fall branch,
            // so the craft keeps its height.
            if (gamePad.Buttons.A != ButtonState.Pressed && !gamePad.IsButtonDown(Buttons.LeftTrigger)
                && hover.position.Y < (groundLevel - hover.sprite.Height))
                hover.position.Y += 3;

            // Weapons are read after movement. The secondary weapon listens only to right stick
            // right and up.
            if (gamePad.IsButtonDown(Buttons.RightTrigger))
                FireProjectile(hover.primaryWeapon);

            if (gamePad.IsButtonDown(Buttons.RightThumbstickRight) || gamePad.IsButtonDown(Buttons.RightThumbstickUp))
                FireProjectile(hover.secondaryWeapon);
        }

        /// <summary>
        /// Moves, resets and fires one enemy per call. Non-boss enemies are matched by exact,
        /// case-sensitive name, so a name that matches no branch leaves the enemy untouched. Bosses
        /// act only once gamespan reaches bossTime, and then by level.
        /// </summary>
        public void UpdateEnemyAbilities(Enemy enemy)
        {
            if (!enemy.description.Equals("boss"))
            {
                // These three types share one movement rule: flip picks the direction, and speed
                // is the number of pixels moved per frame.
                if (enemy.name.Equals("stickPlane") || enemy.name.Equals("stickBoat") ||
                    enemy.name.Equals("stickTug"))
                {
                    //move
                    if (!enemy.flip)
                        enemy.position.X -= enemy.speed;
                    else
                        enemy.position.X += enemy.speed;

                    // An enemy counts as gone once it is more than its own width plus 10 pixels
                    // past either edge; a 100-pixel sprite, for example, leaves below X = -110 or
                    // above Width + 110. It is then counted in totalUndestroyedEnemies and passed
                    // to ResetObject. Health is set after that call, so the enemy always restarts
                    // with defaultHealth.
                    if (enemy.position.X < -enemy.sprite.Width - 10 ||
                        enemy.position.X > gamePlayArea.Width + enemy.sprite.Width + 10)
                    {
                        totalUndestroyedEnemies++;
                        ResetObject(enemy);
                        enemy.health = enemy.defaultHealth;
                    }

                    // The collision rectangle is rebuilt after moving so it matches this frame's
                    // position; the int casts truncate toward zero.
                    enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                        enemy.sprite.Width, enemy.sprite.Height);

                    // Tugs only move. Planes and boats try every weapon in their list each frame,
                    // and FireEnemyProjectile decides whether each one actually fires.
                    if (!enemy.name.Equals("stickTug"))
                    {
                        //shoot
                        foreach (Weapon weapon in enemy.Weapons)
                            FireEnemyProjectile(enemy, weapon);
                    }
                }

                // The battleship's turret is a separate weapon with its own position, so it is
                // shifted by the same speed as the hull to stay mounted.
                if (enemy.name.Equals("stickBattleShip"))
                {
                    //move
                    if (!enemy.flip)
                    {
                        enemy.position.X -= enemy.speed;
                        enemy.primaryWeapon.position.X -= enemy.speed;
                    }
                    else
                    {
                        enemy.position.X += enemy.speed;
                        enemy.primaryWeapon.position.X += enemy.speed;
                    }



                    // On leaving the area, the turret returns to its startingPosition and rotation
                    // 0 along with the hull.
                    if (enemy.position.X < -enemy.sprite.Width - 10 ||
                        enemy.position.X > gamePlayArea.Width + enemy.sprite.Width + 10)
                    {
                        totalUndestroyedEnemies++;
                        ResetObject(enemy);
                        enemy.health = enemy.defaultHealth;
                        enemy.primaryWeapon.position = enemy.primaryWeapon.startingPosition;
                        enemy.primaryWeapon.rotation = 0;
                    }

                    enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y, 
                        enemy.sprite.Width, enemy.sprite.Height);

                    // The aim is updated only while the player's Y is above seaLevel; otherwise
                    // the turret keeps its last angle.
                    if (Players[0].position.Y < seaLevel)
                    {
                        float dx = (Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X) - enemy.primaryWeapon.position.X;
                        float dy = (Players[0].position.Y + Players[0].Vehicles[Players[0].currentVehicle].center.Y) - enemy.primaryWeapon.position.Y;
                        // Atan2 of the negated offsets gives the direction from the player to the
                        // turret. A player straight to the left (dx = -100, dy = 0) gives Atan2(0,
                        // 100) = 0, and a player straight above (dx = 0, dy = -100) gives
                        // Atan2(100, 0) = π/2.
                        enemy.primaryWeapon.rotation = (float)(Math.Atan2(-dy, -dx));
                    }
                    else
                    {
                    }

                    //shoot
                    foreach (Weapon weapon in enemy.Weapons)
                    {
                        // The main gun is skipped while the player is below seaLevel. At exactly
                        // seaLevel the aim is not refreshed but the gun still fires, because the
                        // two checks use < and >.
                        if (weapon.name.Equals("stickBattleShipPrimary") && Players[0].position.Y > seaLevel)
                        {
                        }
                        else
                            FireEnemyProjectile(enemy, weapon);
                    }
                }

                // Jeeps and bombers always move left and ignore flip, though the exit check still
                // tests both edges.
                if (enemy.name.Equals("stickJeep") || enemy.name.Equals("stickBomber"))
                {
                    //move
                    enemy.position.X -= enemy.speed;


                    enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                        enemy.sprite.Width, enemy.sprite.Height);

                    if (enemy.position.X < -enemy.sprite.Width - 10 ||
                        enemy.position.X > gamePlayArea.Width + enemy.sprite.Width + 10)
                    {
                        totalUndestroyedEnemies++;
                        ResetObject(enemy);
                        enemy.health = enemy.defaultHealth;
                        // The burst counter is cleared on reset so a half-finished burst does not
                        // carry over into the next pass.
                        enemy.primaryWeapon.firedProjectilesCounter = 0;
                    }

                    enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y, enemy.sprite.Width, enemy.sprite.Height);

                    //shoot
                    FireEnemyProjectile(enemy, enemy.primaryWeapon);
                }

                // Tanks and men move at 1.01 times their speed and drag the gun by the same
                // amount. Only leaving by the left edge resets them.
                if (enemy.name.Equals("stickTank") || enemy.name.Equals("stickMan"))
                {
                    //move
                    enemy.position.X -= (enemy.speed*1.01f);
                    enemy.primaryWeapon.position.X -= (enemy.speed * 1.01f);


                    if (enemy.position.X < -enemy.sprite.Width - 10)
                    {
                        //add an undestroyed enemy to the counter
                        //reset the object
                        totalUndestroyedEnemies++;
                        ResetObject(enemy);
                        enemy.health = enemy.defaultHealth;
                        enemy.primaryWeapon.position = enemy.primaryWeapon.startingPosition;
                        enemy.primaryWeapon.rotation = 0;
                    }

                    enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                        enemy.sprite.Width, enemy.sprite.Height);

                    //shoot
                    float dx1 = (Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X) - enemy.primaryWeapon.position.X;
                    // The aim targets the player's X plus the vehicle's center X, but vertically
                    // only 10 pixels below the player's Y rather than the vehicle's center Y.
                    float dy1 = (Players[0].position.Y + 10) - enemy.primaryWeapon.position.Y;
                    enemy.primaryWeapon.rotation = (float)(Math.Atan2(-dy1, -dx1));

                    FireEnemyProjectile(enemy, enemy.primaryWeapon);
                }

                // Copters move left regardless of flip and try their primary weapon every frame.
                if (enemy.name.Equals("stickCopter") || enemy.name.Equals("copterKiller"))
                {
                    enemy.position.X -= enemy.speed;

                    if (enemy.position.X < -enemy.sprite.Width - 10 ||
                        enemy.position.X > gamePlayArea.Width + enemy.sprite.Width + 10)
                    {
                        totalUndestroyedEnemies++;
                        ResetObject(enemy);
                        enemy.health = enemy.defaultHealth;
                    }

                    enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                        enemy.sprite.Width, enemy.sprite.Height);

                    FireEnemyProjectile(enemy, enemy.primaryWeapon);
                }

                if (enemy.name.Equals("stickCopterGunner"))
                {
                    if (!enemy.flip)
                    {
                        enemy.position.X -= enemy.speed;
                        enemy.primaryWeapon.position.X -= enemy.speed;
                    }
                    else
                    {
                        enemy.position.X += enemy.speed;
                        enemy.primaryWeapon.position.X += enemy.speed;
                    }



                    if (enemy.position.X < -enemy.sprite.Width - 10 ||
                        enemy.position.X > gamePlayArea.Width + enemy.sprite.Width + 10)
                    {
                        totalUndestroyedEnemies++;
                        ResetObject(enemy);
                        enemy.health = enemy.defaultHealth;
                        // The gunner's weapon is re-placed at a fixed offset of 70 and 35 pixels
                        // from the position ResetObject left, rather than at a stored starting
                        // position, and its burst counter is cleared.
                        enemy.primaryWeapon.position = new Vector2(enemy.position.X + 70, enemy.position.Y + 35);
                        enemy.primaryWeapon.rotation = 0;
                        enemy.primaryWeapon.firedProjectilesCounter = 0;
                    }

                    enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                        enemy.sprite.Width, enemy.sprite.Height);

                    // This uses the same aim rule as the battleship turret but with no sea-level
                    // condition, so the gunner tracks the player everywhere.
                    float dx = (Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X) - enemy.primaryWeapon.position.X;
                    float dy = (Players[0].position.Y + Players[0].Vehicles[Players[0].currentVehicle].center.Y) - enemy.primaryWeapon.position.Y;
                    enemy.primaryWeapon.rotation = (float)(Math.Atan2(-dy, -dx));

                    FireEnemyProjectile(enemy, enemy.primaryWeapon);
                }

                if (enemy.name.Equals("stickSub"))
                {
                    // Outside level 10 the sub chases the player's depth at 0.5 pixels per frame,
                    // clamped between seaLevel and groundLevel minus one and a half sprite
                    // heights. Integer division runs first, so a 45-pixel sprite gives 22 * 3 = 66
                    // rather than 67.5.
                    if (level != 10)
                    {
                        if (enemy.position.Y > Players[0].position.Y)
                        {
                            enemy.position.Y = MathHelper.Clamp(enemy.position.Y - 0.5f, seaLevel, 
                                groundLevel - ((enemy.sprite.Height / 2) * 3));
                        }
                        else if (enemy.position.Y < Players[0].position.Y)
                        {
                            enemy.position.Y = MathHelper.Clamp(enemy.position.Y + 0.5f, seaLevel,
                                groundLevel - ((enemy.sprite.Height / 2) * 3));
                        }
                        else { }
                    }
                    else
                    {
                        // On level 10 the depth is pinned every frame at 200 pixels above the play
                        // area's bottom.
                        enemy.position.Y = gamePlayArea.Height - 200;
                    }

                    enemy.position.X -= enemy.speed;

                    if (enemy.position.X < -enemy.sprite.Width - 10 ||
                        enemy.position.X > gamePlayArea.Width + enemy.sprite.Width + 10)
                    {
                        totalUndestroyedEnemies++;
                        ResetObject(enemy);
                        enemy.health = enemy.defaultHealth;
                    }

                    enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                        enemy.sprite.Width, enemy.sprite.Height);

                    // Weapons[1] is tried only while the player is at or above seaLevel, while
                    // Weapons[0] is tried every frame. A stickSub therefore needs at least two
                    // weapons, or the indexing throws.
                    if (Players[0].position.Y <= seaLevel)
                    {
                        FireEnemyProjectile(enemy, enemy.Weapons[1]);
                    }

                    FireEnemyProjectile(enemy, enemy.Weapons[0]);
                }

                // Mines hold still on level 10 and drift left elsewhere. A mine's position is its
                // center, so its rectangle is a fixed 44 by 44 square starting at X - 22, Y - 22.
                if (enemy.name.Equals("stickMine") && level != 10)
                {
                    enemy.position.X -= enemy.speed;

                    if (enemy.position.X < -enemy.sprite.Width - 10 ||
                        enemy.position.X > gamePlayArea.Width +
                        enemy.sprite.Width + 10)
                    {
                        //add an undestroyed enemy to the counter
                        //reset the enemy
                        totalUndestroyedEnemies++;
                        ResetObject(enemy);
                        enemy.health = enemy.defaultHealth;
                    }

                    enemy.rect = new Rectangle((int)enemy.position.X - 22, (int)enemy.position.Y - 22, 44, 44);
                }

                // Once boss time has come and Boss.spawn is set, each mine lower than its
                // lvl10FinalPos rises 1 pixel per frame until it reaches that position. The cast
                // requires every enemy named stickMine to be a StickMine, or an
                // InvalidCastException is thrown.
                if (enemy.name.Equals("stickMine") && gamespan.TotalSeconds >= bossTime)
                {
                    if(Boss.spawn)
                    {
                        if (enemy.position.Y > ((StickMine)enemy).lvl10FinalPos)
                        {
                            enemy.position.Y -= 1f;
                            enemy.rect = new Rectangle((int)enemy.position.X - 22, (int)enemy.position.Y - 22, 44, 44);
                        }
                    }
                }

                // Paratroopers fall straight down with their weapon until the sprite's bottom
                // touches seaLevel, and only then start moving left.
                if (enemy.name.Equals("stickParatrooper"))
                {
                    if (enemy.position.Y + enemy.sprite.Height < seaLevel)
                    {
                        enemy.position.Y += enemy.speed;
                        enemy.primaryWeapon.position.Y += enemy.speed;
                    }

                    if (enemy.position.X < -enemy.sprite.Width - 10 ||
                        enemy.position.X > gamePlayArea.Width + enemy.sprite.Width + 10)
                    {
                        totalUndestroyedEnemies++;
                        ResetObject(enemy);
                        enemy.health = enemy.defaultHealth;
                        enemy.primaryWeapon.position = enemy.primaryWeapon.startingPosition;
                    }

                    if (enemy.position.Y + enemy.sprite.Height >= seaLevel)
                    {
                        enemy.position.X -= enemy.speed;
                        enemy.primaryWeapon.position.X -= enemy.speed;
                    }

                    enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                        enemy.sprite.Width, enemy.sprite.Height);

                    //shoot
                    float dx = (Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X) - enemy.primaryWeapon.position.X;
                    float dy = (Players[0].position.Y + Players[0].Vehicles[Players[0].currentVehicle].center.Y) - enemy.primaryWeapon.position.Y;
                    enemy.primaryWeapon.rotation = (float)(Math.Atan2(-dy, -dx));

                    FireEnemyProjectile(enemy, enemy.primaryWeapon);
                }

                
            }

            // Boss logic runs only once gamespan reaches bossTime. Movement uses the enemy passed
            // in while firing uses the Boss field, and the level number chooses the pattern.
            if (gamespan.TotalSeconds >= bossTime && enemy.description.Equals("boss"))
            {
                if (level == 2)
                {
                    if (Boss.spawn)
                    {
                        // The level 2 boss drops at speed until Y reaches 110. After that, speed
                        // acts as a signed horizontal velocity that bounces between X = 100 and a
                        // point that is 100 pixels plus the boss's width short of the right edge.
                        if (enemy.position.Y < 110)
                        {
                            enemy.position.Y += enemy.speed;
                        }
                        else
                        {
                            // The push is applied every frame the boss stays past a bound, so the
                            // turn builds up over several frames. With speed 6 past the right
                            // bound, speed goes to 2, then -2, and keeps dropping until the boss
                            // is back inside.
                            if (enemy.position.X < 100)
                            {
                                enemy.speed += 4; 
                            }

                            if (enemy.position.X > (gamePlayArea.Width) - (enemy.sprite.Width + 100))
                            {
                                enemy.speed -= 4;
                            }

                            enemy.position.X += enemy.speed;
                        }
                    }

                    // Unlike the other boss levels, the rectangle and firing here run whether or
                    // not Boss.spawn is set.
                    enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                        enemy.sprite.Width, enemy.sprite.Height);

                    foreach (Weapon weapon in Boss.Weapons)
                        FireEnemyProjectile(Boss, weapon);
                }

                if (level == 4)
                {
                    if (Boss.spawn)
                    {
                        // The level 4 boss slides in from the right until X reaches 950, then
                        // holds; it fires only while spawned.
                        if (enemy.position.X > 950)
                        {
                            enemy.position.X -= enemy.speed;
                        }
                        else
                        {
                        }

                        enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                           enemy.sprite.Width, enemy.sprite.Height);

                        foreach (Weapon weapon in Boss.Weapons)
                            FireEnemyProjectile(Boss, weapon);
                    }
                }


                if (level == 6)
                {
                    if (Boss.spawn)
                    {
                        // The level 6 boss stops once its right edge is 50 pixels inside the play
                        // area.
                        if (enemy.position.X > (gamePlayArea.Width) - (enemy.sprite.Width + 50))
                        {
                            enemy.position.X -= enemy.speed;
                        }
                        else
                        {
                        }

                        enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                           enemy.sprite.Width, enemy.sprite.Height);

                        foreach (Weapon weapon in Boss.Weapons)
                            FireEnemyProjectile(Boss, weapon);
                    }
                }

                if (level == 8)
                {
                    // Nothing happens for the level 8 boss until this flag is set. The boss then
                    // slides in to X = 987, carrying Weapons[0] along.
                    if (lvl8BossStartMoveGoodNowPlayBall)
                    {
                        if (enemy.position.X > 987)
                        {
                            enemy.position.X -= enemy.speed;
                            Boss.Weapons[0].position.X -= enemy.speed;
                        }
                        else
                        {
                            if (Boss.spawn)
                            {
                                // Once in place, the primary weapon sweeps. At or below about
                                // -3π/4 radians the step becomes +4 degrees, and above 0 it
                                // becomes -1 degree; between those bounds the last step is kept.
                                if (Boss.primaryWeapon.rotation <= -2.3561945f)
                                    Boss.rotationAmount = MathHelper.ToRadians(4f);
                                else if (Boss.primaryWeapon.rotation > 0)
                                {
                                    Boss.rotationAmount = -MathHelper.ToRadians(1f);

                                    // Shots are tried only on frames where the angle is above 0.
                                    // Rising 4 degrees at a time, the angle passes 0 by at most 4
                                    // degrees and then falls 1 degree per frame, so each sweep
                                    // gives up to about four firing frames.
                                    for (int i = 0; i < Boss.primaryWeapon.numberToFire; i++)
                                    {
                                        FireEnemyProjectile(enemy, enemy.primaryWeapon);

                                    }
                                }

                                Boss.primaryWeapon.rotation += Boss.rotationAmount;
                            }
                        }

                        enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                            enemy.sprite.Width, enemy.sprite.Height);
                    }
                }

                if (level == 10)
                {
                    if (Boss.spawn)
                    {
                        // The level 10 boss slides in until its right edge meets the area's edge,
                        // moving bossBarrier by Boss.speed and the two eye weapons by the enemy's
                        // speed. Once in place, both eyes aim at the player's vehicle center using
                        // the same Atan2 rule as the other turrets.
                        if (enemy.position.X > (gamePlayArea.Width) - Boss.sprite.Width)
                        {
                            enemy.position.X -= enemy.speed;
                            Boss.bossBarrier -= Boss.speed;
                            Boss.Weapons[1].position.X -= enemy.speed;
                            Boss.Weapons[2].position.X -= enemy.speed;
                        }
                        else
                        {
                            //set rotation for the eyes
                            float dx1 = (Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X) - Boss.Weapons[1].position.X;
                            float dy1 = (Players[0].position.Y + Players[0].Vehicles[Players[0].currentVehicle].center.Y) - Boss.Weapons[1].position.Y;
                            Boss.Weapons[1].rotation = (float)(Math.Atan2(-dy1, -dx1));

                            float dx2 = (Players[0].position.X + Players[0].Vehicles[Players[0].currentVehicle].center.X) - Boss.Weapons[2].position.X;
                            float dy2 = (Players[0].position.Y + Players[0].Vehicles[Players[0].currentVehicle].center.Y) - Boss.Weapons[2].position.Y;
                            Boss.Weapons[2].rotation = (float)(Math.Atan2(-dy2, -dx2));
                        }

                        enemy.rect = new Rectangle((int)enemy.position.X, (int)enemy.position.Y,
                            enemy.sprite.Width, enemy.sprite.Height);

                        foreach (Weapon weapon in Boss.Weapons)
                            FireEnemyProjectile(Boss, weapon);
                    }
                }
            }
        }

        /// <summary>
        /// Fires at most one projectile per call. The weapon's timer must have reached
        /// projectileFireRate, and the enemy must be at least one sprite width inside both side
        /// edges and not above the top. With a 1280-wide area and a 100-pixel sprite, for example,
        /// X must be between 100 and 1180.
        /// </summary>
        public void FireEnemyProjectile(Enemy enemy, Weapon weapon)
        {
            if (weapon.timeToFire.TotalMilliseconds >= weapon.projectileFireRate &&
                enemy.position.X <= (gamePlayArea.Width) - enemy.sprite.Width
                && enemy.position.X >= enemy.sprite.Width && enemy.position.Y >= 0)
            {
                // The first dead projectile in the pool is revived. If every projectile is alive,
                // nothing fires and the timer is left unchanged, so the next frame tries again.
                foreach (Projectile bullet in weapon.projectiles)
                {
                    if (!bullet.alive)
                    {
                        if (enemy.flip)
                            bullet.flip = true;
                        else
                            bullet.flip = false;
                        bullet.alive = true;


                        if (enemy.name.Equals("lvl6Boss") && weapon.name.Equals("lvl6bossWeaponLazer"))
                        {
                            AudioManager.PlayCue("lazer");
                        }

                        if(enemy.name.Equals("lvl8Boss"))
                        {
                            // Lerp over a value in [0, 1) gives 4 up to just under 12, and the int
                            // cast truncates, so speeds run from 4 to 11. The level 4 boss below
                            // gets 5 * [1, 2), which gives 5 to 9.
                            bullet.speed = (int)MathHelper.Lerp(4, 12, (float)random.NextDouble());
                        }

                        if (enemy.name.Equals("lvl4Boss"))
                        {
                            bullet.speed = (int)(5 * (1 + random.NextDouble()));
                        }

                        // Subtracting the timer from itself zeroes it, so the next shot waits
                        // until it climbs back to projectileFireRate.
                        weapon.timeToFire -= weapon.timeToFire;                       

                        // Bursts spread their bullets out. Each shot's firingDistance is cut by
                        // the amount built up so far, and that amount then grows by
                        // defaultFiringDistance. With a default of 20, the first bullet loses 0,
                        // the second 20 and the third 40. Between shots, the faster
                        // whileFiringRate applies.
                        if (enemy.hasMultiShot)
                        {
                            //counter to make sure same number of bullets are fired as numberToFire
                            weapon.firedProjectilesCounter++;
                            bullet.firingDistance -= weapon.firingDistanceAmount;
                            weapon.firingDistanceAmount += weapon.defaultFiringDistance;
                            weapon.projectileFireRate = weapon.whileFiringRate;
                        }

                        // After numberToFire shots, the burst counter, the accumulated distance
                        // and the firing rate all return to their defaults.
                        if (weapon.firedProjectilesCounter == weapon.numberToFire)
                        {
                            weapon.firedProjectilesCounter = 0;
                            weapon.firingDistanceAmount = 0;
                            weapon.projectileFireRate = weapon.defaultFiringRate;
                            return;
                        }

                        return;
                    }
                }
            }
        }
    }
}
