/*
 * Renders one frame of the gameplay screen inside a single SpriteBatch Begin/End pair, so whatever
 * is drawn later appears on top of what came before. It starts with the sky clear and the
 * background layers, then the world: bullet holes, each player's nuke and air-strike effects,
 * vehicles and projectiles, the boss, enemies and upgrade pickups. After that it draws the HUD
 * (level and timer text, gamer tag, score, health, ammo, upgrade counts, boost and boss bars), the
 * timed banners and the enemy death popups, and finally applies the screen-transition fade. Draw
 * also changes state as it goes: it counts down bullet-hole and death-popup timers by the elapsed
 * frame time, lands parachuted upgrades and resizes their rects, copies the current vehicle
 * position into the player, spins stick-mine rotation, records the "Get READY" stop time and
 * raises playerSignedOut. Code that reads those fields depends on Draw having run for the frame.
 */
#region usings

using System;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

#endregion

namespace TankGameSpace
{
    internal partial class GameplayScreen : GameScreen
    {
        #region Draw

        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            #region Nuke Color

            // The first player's nukeSpan drives a one-second blackout while it sits between 29
            // and 30 seconds. During that second the clear colour, the transition strip and both
            // background layers are all tinted black.
            if (Players[0].nukeSpan.TotalSeconds < 30 && Players[0].nukeSpan.TotalSeconds > 29)
            {
                if (level == 10)
                {
                    // Clear to Black
                    ScreenManager.GraphicsDevice.Clear(ClearOptions.Target,
                                                       Color.Black, 0, 0);
                }
                else
                {
                    // Clear to Black
                    ScreenManager.GraphicsDevice.Clear(ClearOptions.Target,
                                                       Color.Black, 0, 0);
                }
            }
            else
            {
                // Outside the blackout, level 10 clears to its own darker blue sky and every other
                // level clears to the lighter blue.
                if (level == 10)
                {
                    ScreenManager.GraphicsDevice.Clear(ClearOptions.Target,
                                                       new Color(17,
                                                                 120,
                                                                 183), 0, 0);
                }
                else
                {
                    ScreenManager.GraphicsDevice.Clear(ClearOptions.Target,
                                                       new Color(74,
                                                                 145,
                                                                 250), 0, 0);
                }
            }
            #endregion

            // AlphaBlend lets the alpha channel of each tint colour fade sprites and text. With
            // the default deferred sort, sprites appear in call order, so this method's draw order
            // is its layering order.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // The transition strip appears once the level's transitionTime is reached and is
            // skipped on level 10. It is drawn before the backgrounds, so those layers paint over
            // any area they share with it.
            if (transition == true && gamespan.TotalSeconds >= transitionTime)
            {
                if (level != 10)
                {
                    // The same blackout window used for the clear colour also tints the strip
                    // black.
                    if (Players[0].nukeSpan.TotalSeconds < 30 && Players[0].nukeSpan.TotalSeconds > 29)
                    {
                        spriteBatch.Draw(transitionTexture, transitionRect, Color.Black);
                    }
                    else
                    {
                        spriteBatch.Draw(transitionTexture, transitionRect, Color.White);
                    }
                }
            }

            #region Background

            // Both scrolling background layers are drawn every frame, each into its own viewport
            // rectangle.
            if (Players[0].nukeSpan.TotalSeconds < 30 && Players[0].nukeSpan.TotalSeconds > 29)
            {
                spriteBatch.Draw(backgroundTexture1, viewportRect1, Color.Black);
                spriteBatch.Draw(backgroundTexture2, viewportRect2, Color.Black);
            }
            else
            {
                spriteBatch.Draw(backgroundTexture1, viewportRect1, Color.White);
                spriteBatch.Draw(backgroundTexture2, viewportRect2, Color.White);
            }

            // The boss backdrop appears only after bossTime and is layered over the normal
            // backgrounds.
            if (gamespan.TotalSeconds > bossTime)
            {
                if (Players[0].nukeSpan.TotalSeconds < 30 && Players[0].nukeSpan.TotalSeconds > 29)
                {
                    spriteBatch.Draw(bossbackgroundTexture, bossviewportRect, Color.Black);
                }
                else
                {
                    spriteBatch.Draw(bossbackgroundTexture, bossviewportRect, Color.White);
                }
            }

            #endregion

            #region Bullet Holes

            // Each hole's timer is counted down here in Draw, so the fade is driven by frame time
            // rather than by Update. The per-element changes persist because BulletHoleDisplay is
            // assigned through the foreach variable, which C# only allows for a reference type.
            foreach (BulletHoleDisplay bHoleDisplay in bulletHoles)
            {
                // Counting down timer
                if (bHoleDisplay.displayTimeAmount.TotalSeconds > 0)
                {
                    // Holes with more than 3 seconds left are still counted down but are not drawn
                    // until they reach the 3-second window.
                    bHoleDisplay.displayTimeAmount -= gameTime.ElapsedGameTime;
                }


                // From 3 seconds down to 1 the hole is drawn fully opaque. The three-argument
                // Color constructor gives alpha 255.
                if (bHoleDisplay.displayTimeAmount.TotalSeconds <= 3 && bHoleDisplay.displayTimeAmount.TotalSeconds > 1)
                {
                    spriteBatch.Draw(bHoleDisplay.displayTexture, bHoleDisplay.displayPosition, null, new Color(
                    Color.White.R,
                    Color.White.G,
                    Color.White.B), 0, bHoleDisplay.center, bHoleDisplay.scale, SpriteEffects.None, 0);
                }
                else if (bHoleDisplay.displayTimeAmount.TotalSeconds <= 1)
                {
                    // In the last second, alpha is 255 minus |1 - t| times 255, so it falls from
                    // opaque to clear. Example: t = 0.5 gives 255 - 127.5, which is cast to a byte
                    // of 127. At t = 0 it gives 0.
                    spriteBatch.Draw(bHoleDisplay.displayTexture, bHoleDisplay.displayPosition, null, new Color(
                    Color.White.R,
                    Color.White.G,
                    Color.White.B, (byte) (255 - ((Math.Abs(1 - bHoleDisplay.displayTimeAmount.TotalSeconds) * 255)))), 0, bHoleDisplay.center, bHoleDisplay.scale, SpriteEffects.None, 0);
                }

                // Clamping the timer at zero stops the countdown. Later frames then compute alpha
                // from exactly 0 and the hole stays invisible.
                if (bHoleDisplay.displayTimeAmount.TotalSeconds <= 0)
                {
                    bHoleDisplay.displayTimeAmount = TimeSpan.Zero;
                }
            }

            #endregion

            #region Players Update
            // Everything in this loop is per player: nuke cloud, air-strike bubble, vehicles, and
            // vehicle, nuke and air-strike projectiles.
            foreach (Player player in Players)
            {
                #region Nuke Background

                // The nuke cloud grows in tenth-of-a-second steps over the first second of the
                // 30-second nukeSpan. Its origin is bottom-centre (Width/2, Height), so it expands
                // upward from its base point.
                if (player.nukeBackground.alive)
                {
                    // When sea level equals ground level the cloud uses its stored position.
                    // Otherwise the branch below keeps its X but plants its base on groundLevel.
                    if (seaLevel == groundLevel)
                    {
                        if (player.nukeSpan.TotalSeconds > 0)
                        {
                            // Scale steps are 0.1, 0.2, 0.3, 0.4, 0.5, 0.7, 0.9, 1.1 and 1.3, one
                            // per 0.1 s band. Example: nukeSpan 29.65 falls in the 29.6 to 29.7
                            // band and draws at 0.4. Anything below 29.1 reaches the final else at
                            // 1.5. A value exactly on a band edge, such as 29.9, also lands in the
                            // else.
                            if (player.nukeSpan.TotalSeconds < 30 && player.nukeSpan.TotalSeconds > 29.9)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, player.nukeBackground.position, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .1f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.9 && player.nukeSpan.TotalSeconds > 29.8)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, player.nukeBackground.position, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .2f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.8 && player.nukeSpan.TotalSeconds > 29.7)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, player.nukeBackground.position, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .3f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.7 && player.nukeSpan.TotalSeconds > 29.6)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, player.nukeBackground.position, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .4f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.6 && player.nukeSpan.TotalSeconds > 29.5)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, player.nukeBackground.position, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .5f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.5 && player.nukeSpan.TotalSeconds > 29.4)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, player.nukeBackground.position, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .7f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.4 && player.nukeSpan.TotalSeconds > 29.3)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, player.nukeBackground.position, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .9f, SpriteEffects.None, 0);

                            }
                            else if (player.nukeSpan.TotalSeconds < 29.3 && player.nukeSpan.TotalSeconds > 29.2)
                            {

                                spriteBatch.Draw(player.nukeBackground.sprite, player.nukeBackground.position, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), 1.1f, SpriteEffects.None, 0);

                            }
                            else if (player.nukeSpan.TotalSeconds < 29.2 && player.nukeSpan.TotalSeconds > 29.1)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, player.nukeBackground.position, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), 1.3f, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, player.nukeBackground.position, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), 1.5f, SpriteEffects.None, 0);
                            }
                        }
                    }
                    else
                    {
                        if (player.nukeSpan.TotalSeconds > 0)
                        {
                            // Only Y is replaced here. This is the ground-level counterpart of the
                            // stored-position chain above, with the same scale bands.
                            Vector2 nukePosition = new Vector2(player.nukeBackground.position.X, groundLevel);
                            // Same bands as the sea-level chain: 0.1 up to 1.3 in 0.1 s steps from
                            // 30 seconds down, then 1.5 for everything below 29.1.
                            if (player.nukeSpan.TotalSeconds < 30 && player.nukeSpan.TotalSeconds > 29.9)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, nukePosition, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .1f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.9 && player.nukeSpan.TotalSeconds > 29.8)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, nukePosition, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .2f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.8 && player.nukeSpan.TotalSeconds > 29.7)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, nukePosition, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .3f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.7 && player.nukeSpan.TotalSeconds > 29.6)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, nukePosition, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .4f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.6 && player.nukeSpan.TotalSeconds > 29.5)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, nukePosition, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .5f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.5 && player.nukeSpan.TotalSeconds > 29.4)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, nukePosition, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .7f, SpriteEffects.None, 0);
                            }
                            else if (player.nukeSpan.TotalSeconds < 29.4 && player.nukeSpan.TotalSeconds > 29.3)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, nukePosition, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), .9f, SpriteEffects.None, 0);

                            }
                            else if (player.nukeSpan.TotalSeconds < 29.3 && player.nukeSpan.TotalSeconds > 29.2)
                            {

                                spriteBatch.Draw(player.nukeBackground.sprite, nukePosition, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), 1.1f, SpriteEffects.None, 0);

                            }
                            else if (player.nukeSpan.TotalSeconds < 29.2 && player.nukeSpan.TotalSeconds > 29.1)
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, nukePosition, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), 1.3f, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.Draw(player.nukeBackground.sprite, nukePosition, null, Color.White, 0, new Vector2(player.nukeBackground.sprite.Width / 2, player.nukeBackground.sprite.Height), 1.5f, SpriteEffects.None, 0);
                            }
                        }
                    }
                }
                #endregion

                #region Air Strike Bubble

                // As airStrikeDoneSpan runs down from 15 seconds, the bubble pops in over half a
                // second. Its scale goes 0.2, 0.4, 0.6, 0.8 and 1.0, one step per 0.1 s band.
                if (player.airStrikeDoneSpan.TotalSeconds < 15 && player.airStrikeDoneSpan.TotalSeconds > 14.9)
                {
                    spriteBatch.Draw(player.bubble.sprite, player.bubble.position, null, Color.White, 0, player.bubble.center, .2f, SpriteEffects.None, 0);
                }
                else if (player.airStrikeDoneSpan.TotalSeconds < 14.9 && player.airStrikeDoneSpan.TotalSeconds > 14.8)
                {
                    spriteBatch.Draw(player.bubble.sprite, player.bubble.position, null, Color.White, 0, player.bubble.center, .4f, SpriteEffects.None, 0);
                }
                else if (player.airStrikeDoneSpan.TotalSeconds < 14.8 && player.airStrikeDoneSpan.TotalSeconds > 14.7)
                {
                    spriteBatch.Draw(player.bubble.sprite, player.bubble.position, null, Color.White, 0, player.bubble.center, .6f, SpriteEffects.None, 0);
                }
                else if (player.airStrikeDoneSpan.TotalSeconds < 14.7 && player.airStrikeDoneSpan.TotalSeconds > 14.6)
                {
                    spriteBatch.Draw(player.bubble.sprite, player.bubble.position, null, Color.White, 0, player.bubble.center, .8f, SpriteEffects.None, 0);
                }
                else if (player.airStrikeDoneSpan.TotalSeconds < 14.6 && player.airStrikeDoneSpan.TotalSeconds > 14.5)
                {
                    spriteBatch.Draw(player.bubble.sprite, player.bubble.position, null, Color.White, 0, player.bubble.center, 1f, SpriteEffects.None, 0);
                }

                // This second chain is independent of the pop-in chain. It holds the bubble at
                // full size from 14.5 down to 1.5 seconds, then blinks it in quarter-second slices
                // until zero. At exactly 14.5 neither chain matches, so nothing is drawn for that
                // frame.
                if (player.airStrikeDoneSpan.TotalSeconds < 14.5 && player.airStrikeDoneSpan.TotalSeconds > 1.5)
                {
                    spriteBatch.Draw(player.bubble.sprite, player.bubble.position, null, Color.White, 0, player.bubble.center, 1f, SpriteEffects.None, 0);
                }
                else if (player.airStrikeDoneSpan.TotalSeconds < 1.5 && player.airStrikeDoneSpan.TotalSeconds > 1.25)
                {
                    // Bubble hidden to blink
                }
                else if (player.airStrikeDoneSpan.TotalSeconds < 1.25 && player.airStrikeDoneSpan.TotalSeconds > 1)
                {
                    // Visible slice of the blink. Slices alternate 0.25 s hidden and 0.25 s shown:
                    // 1.5 to 1.25 hidden, 1.25 to 1 shown, and so on down to zero.
                    spriteBatch.Draw(player.bubble.sprite, player.bubble.position, null, new Color(
                    Color.White.R,
                    Color.White.G,
                    Color.White.B), 0, player.bubble.center, 1f, SpriteEffects.None, 0);
                }
                else if (player.airStrikeDoneSpan.TotalSeconds < 1 && player.airStrikeDoneSpan.TotalSeconds > 0.75)
                {
                    // Bubble hidden to blink
                }
                else if (player.airStrikeDoneSpan.TotalSeconds < 0.75 && player.airStrikeDoneSpan.TotalSeconds > 0.5)
                {
                    spriteBatch.Draw(player.bubble.sprite, player.bubble.position, null, new Color(
                    Color.White.R,
                    Color.White.G,
                    Color.White.B), 0, player.bubble.center, 1f, SpriteEffects.None, 0);
                }
                else if (player.airStrikeDoneSpan.TotalSeconds < 0.5 && player.airStrikeDoneSpan.TotalSeconds > 0.25)
                {
                    // Bubble hidden to blink
                }
                else if (player.airStrikeDoneSpan.TotalSeconds < 0.25 && player.airStrikeDoneSpan.TotalSeconds > 0)
                {
                    spriteBatch.Draw(player.bubble.sprite, player.bubble.position, null, new Color(
                    Color.White.R,
                    Color.White.G,
                    Color.White.B), 0, player.bubble.center, 1f, SpriteEffects.None, 0);

                }
                #endregion

                #region Vehicle

                // Dead vehicles are skipped entirely, projectiles included. Among live vehicles
                // only the current one's body is drawn, but every live vehicle's projectiles are
                // drawn so shots fired before a vehicle switch stay visible.
                foreach (Vehicle vehicle in player.Vehicles)
                {
                    if (vehicle.alive)
                    {
                        if (vehicle.isCurrentVehicle)
                        {
                            // On levels 6 and 8, vehicle id 0 is swapped for the transitionTank
                            // sprite from transitionTime until firing is re-enabled. Its origin of
                            // (0, 35) is used in place of the rect-based draw.
                            if (vehicle.id == 0 && (level == 6 || level == 8) && gamespan.TotalSeconds >= transitionTime && !canFireDuringTransition)
                            {
                                spriteBatch.Draw(transitionTank, vehicle.position, null, vehicle.vehicleColor, vehicle.rotation, new Vector2(0, 35), 1f, SpriteEffects.None, 0);
                            }
                            else
                            {
                                // At or below 10 percent of maxHealth the vehicle blinks red once
                                // per second. Example: maxHealth 200 gives a threshold of 20. Even
                                // whole seconds of gamespan draw the hull and both weapons in red,
                                // odd seconds draw them normally.
                                if (vehicle.health <= vehicle.maxHealth * .1)
                                {
                                    if ((int)gamespan.TotalSeconds % 2 == 0)
                                    {
                                        spriteBatch.Draw(vehicle.sprite, vehicle.rect, null, Color.Red, vehicle.rotation, Vector2.Zero, SpriteEffects.None, 0);
                                        spriteBatch.Draw(vehicle.primaryWeapon.sprite, vehicle.primaryWeapon.position, null, Color.Red, vehicle.primaryWeapon.rotation, vehicle.primaryWeapon.center, 1f,
                                         SpriteEffects.None, 0);
                                        spriteBatch.Draw(vehicle.secondaryWeapon.sprite, vehicle.secondaryWeapon.position, null, Color.Red, vehicle.secondaryWeapon.rotation, vehicle.secondaryWeapon.center, 1f,
                                        SpriteEffects.None, 0);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(vehicle.sprite, vehicle.rect, null, vehicle.vehicleColor, vehicle.rotation, Vector2.Zero, SpriteEffects.None, 0);
                                        // Only the Hovercraft's primary weapon takes the vehicle
                                        // colour. Every other primary weapon, and all secondary
                                        // weapons, are drawn untinted white.
                                        if (vehicle.name.Equals("Hovercraft"))
                                        {
                                            spriteBatch.Draw(vehicle.primaryWeapon.sprite, vehicle.primaryWeapon.position, null, vehicle.vehicleColor, vehicle.primaryWeapon.rotation, vehicle.primaryWeapon.center, 1f,
                                            SpriteEffects.None, 0);
                                        }
                                        else
                                        {
                                            spriteBatch.Draw(vehicle.primaryWeapon.sprite, vehicle.primaryWeapon.position, null, Color.White, vehicle.primaryWeapon.rotation, vehicle.primaryWeapon.center, 1f,
                                            SpriteEffects.None, 0);
                                        }
                                        spriteBatch.Draw(vehicle.secondaryWeapon.sprite, vehicle.secondaryWeapon.position, null, Color.White, vehicle.secondaryWeapon.rotation, vehicle.secondaryWeapon.center, 1f,
                                        SpriteEffects.None, 0);
                                    }
                                }
                                else
                                {
                                    spriteBatch.Draw(vehicle.sprite, vehicle.rect, null, vehicle.vehicleColor, vehicle.rotation, Vector2.Zero, SpriteEffects.None, 0);
                                    if (vehicle.name.Equals("Hovercraft"))
                                    {
                                        spriteBatch.Draw(vehicle.primaryWeapon.sprite, vehicle.primaryWeapon.position, null, vehicle.vehicleColor, vehicle.primaryWeapon.rotation, vehicle.primaryWeapon.center, 1f,
                                        SpriteEffects.None, 0);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(vehicle.primaryWeapon.sprite, vehicle.primaryWeapon.position, null, Color.White, vehicle.primaryWeapon.rotation, vehicle.primaryWeapon.center, 1f,
                                        SpriteEffects.None, 0);
                                    }
                                    spriteBatch.Draw(vehicle.secondaryWeapon.sprite, vehicle.secondaryWeapon.position, null, Color.White, vehicle.secondaryWeapon.rotation, vehicle.secondaryWeapon.center, 1f,
                                    SpriteEffects.None, 0);
                                }
                                // The player's position is synced to the current vehicle only in
                                // this non-transition path. While the transition tank is shown,
                                // player.position keeps its last value.
                                player.position = vehicle.position;
                            }
                        }
                        // Projectiles are drawn with their own rotation and centre so they point
                        // along their flight direction.
                        foreach (Weapon weapon in vehicle.Weapons)
                        {
                            foreach (Projectile projectile in weapon.projectiles)
                            {
                                if (projectile.alive)
                                {
                                    spriteBatch.Draw(projectile.sprite, projectile.position, null, Color.White, projectile.rotation, projectile.center, 1f,
                                    SpriteEffects.None, 0);
                                }
                            }
                        }
                    }
                }

                // Nuke projectiles use the simple position overload, so they are drawn unrotated
                // from the top-left corner.
                foreach (Projectile projectile in player.nukeWeapon.projectiles)
                {
                    if (projectile.alive)
                    {
                        spriteBatch.Draw(projectile.sprite, projectile.position, Color.White);
                    }
                }


                // Air-strike projectiles are drawn only while airStrikeDoneSpan is still positive.
                // Live shots are no longer shown once that span reaches zero.
                if (player.airStrikeDoneSpan.TotalSeconds > 0)
                {
                    if (player.airStrikeTimeSpan.TotalSeconds > 0)
                    {
                        foreach (Weapon airStrike in player.AirStrikeWeapons)
                        {
                            foreach (Projectile projectile in airStrike.projectiles)
                            {
                                if (projectile.alive)
                                {
                                    spriteBatch.Draw(projectile.sprite, projectile.position, Color.White);
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (Weapon airStrike in player.AirStrikeWeapons)
                        {
                            foreach (Projectile projectile in airStrike.projectiles)
                            {
                                if (projectile.alive)
                                {
                                    spriteBatch.Draw(projectile.sprite, projectile.position, Color.White);
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion

            #region Boss

            // From bossTime onward, the boss body is drawn only while it is alive.
            if (gamespan.TotalSeconds >= bossTime)
            {
                if (Boss.alive)
                {
                    spriteBatch.Draw(Boss.sprite, Boss.rect, Color.White);
                }
                // Weapon Draw
                foreach (Weapon bossWeapon in Boss.Weapons)
                {
                    // The boss's weapon sprites vanish with the boss, but the projectile loop
                    // below runs regardless, so shots already in flight stay visible after it
                    // dies.
                    if (Boss.alive)
                    {
                        if (bossWeapon.hasWeaponSprite)
                        {
                            spriteBatch.Draw(bossWeapon.sprite, bossWeapon.position, null, Color.White, bossWeapon.rotation, bossWeapon.center, 1f,
                               SpriteEffects.None, 0);
                        }
                    }
                    foreach (Projectile projectile in bossWeapon.projectiles)
                    {
                        if (projectile.alive)
                        {
                            spriteBatch.Draw(projectile.sprite, projectile.position, null, Color.White, projectile.rotation, projectile.center, 1f,
                                SpriteEffects.None, 0);
                        }
                    }
                }
            }
            #endregion

            #region Enemies

            // enemies is an array of groups, and each group is walked in turn. As with the boss,
            // an enemy's projectiles are drawn even after the enemy itself is dead.
            for (int i = 0; i < enemies.Length; i++)
            {
                foreach (Enemy enemy in enemies[i])
                {
                    if (enemy.alive)
                    {
                        // An enemy named "stickMine" is cast to StickMine, so that name must only
                        // be used on StickMine instances or the cast throws.
                        if (enemy.name.Equals("stickMine"))
                        {
                            // Rotation is reset to 0 each frame before the spikes are drawn.
                            // Without the reset the 45-degree steps below would accumulate across
                            // frames.
                            enemy.rotation = 0;
                            // Eight spike sprites are drawn around the enemy's centre, each turned
                            // a further Pi/4. 8 times 45 degrees makes the full circle, and
                            // enemy.rotation is left at 2 Pi.
                            for (int u = 0; u < 8; u++)
                            {
                                spriteBatch.Draw(((StickMine)enemy).spriteMineArray[u], new Vector2(enemy.position.X, enemy.position.Y - ((StickMine)enemy).spriteMineArray[u].Height / 2), null, Color.White, enemy.rotation, enemy.center, 1f,
                                     SpriteEffects.None, 0);
                                enemy.rotation += MathHelper.Pi / 4;
                            }

                            // The mine body is shifted left by half its width so it sits centred
                            // over the spikes.
                            spriteBatch.Draw(enemy.sprite, new Vector2(enemy.position.X - enemy.sprite.Width / 2, enemy.position.Y), null, Color.White, 0, enemy.center, 1f,
                                 SpriteEffects.None, 0);

                        }
                        else
                        {
                            // Ordinary enemies are drawn from their top-left position and mirrored
                            // horizontally when flip is set.
                            if (enemy.flip)
                            {
                                spriteBatch.Draw(enemy.sprite, enemy.position, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
                            }
                            else
                            {
                                spriteBatch.Draw(enemy.sprite, enemy.position, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            // Weapon Draw
                            if (enemy.primaryWeapon.hasWeaponSprite)
                            {
                                spriteBatch.Draw(enemy.primaryWeapon.sprite, enemy.primaryWeapon.position, null, Color.White, enemy.primaryWeapon.rotation, enemy.primaryWeapon.center, 1f,
                                    SpriteEffects.None, 0);
                            }
                        }
                    }


                    foreach (Weapon weapon in enemy.Weapons)
                    {
                        foreach (Projectile projectile in weapon.projectiles)
                        {
                            if (projectile.alive)
                            {
                                spriteBatch.Draw(projectile.sprite, projectile.position, null, Color.White, projectile.rotation, projectile.center, 1f,
                                    SpriteEffects.None, 0);
                            }
                        }
                    }
                }
            }
            #endregion

            #region Upgrade Object

            // upgradeObjects is an array of arrays. Each live pickup's rect is rebuilt here to
            // match the texture currently drawn for it.
            foreach (UpgradeObject[] upgradeObjectArray in upgradeObjects)
            {
                foreach (UpgradeObject upgradeObject in upgradeObjectArray)
                {
                    if (upgradeObject.alive)
                    {
                        // Only nuke and ammo upgrades fall by parachute. Every other pickup goes
                        // to the else branch and is always drawn with its plain sprite.
                        if ((upgradeObject.description.Equals("nukeUpgrade") || upgradeObject.description.Equals("ammoUpgrade")))
                        {
                            // While the pickup is above seaLevel minus the falling texture's
                            // height plus 15, and has not landed, it draws as the parachute
                            // texture and its rect uses that texture's size. Example: seaLevel 400
                            // and a 100-pixel-tall falling texture give a threshold Y of 315.
                            if ((int)upgradeObject.position.Y < seaLevel - upgradeObject.fallingTexture.Height + 15
                                && !upgradeObject.groundedBITACH)
                            {
                                upgradeObject.usingParachute = true;
                                upgradeObject.rect = new Rectangle((int)upgradeObject.position.X, (int)upgradeObject.position.Y,
                                    upgradeObject.fallingTexture.Width, upgradeObject.fallingTexture.Height);
                                spriteBatch.Draw(upgradeObject.fallingTexture, upgradeObject.position, Color.White);
                            }
                            else
                            {
                                // Once set, groundedBITACH is never cleared here. A landed pickup
                                // stays in its landed form even if its Y later moves back above
                                // the threshold.
                                upgradeObject.groundedBITACH = true;
                                upgradeObject.rect = new Rectangle((int)upgradeObject.position.X, (int)upgradeObject.position.Y,
                                    upgradeObject.sprite.Width, upgradeObject.sprite.Height);
                                // On the first landed frame, while usingParachute is still true
                                // and Y is at most one pixel past the threshold, the pickup is
                                // moved into the parachute's footprint. It shifts by half the
                                // falling width minus 15 in X and the falling height minus 30 in
                                // Y. Example: a 60 by 100 falling texture shifts it 15 right and
                                // 70 down.
                                if (upgradeObject.usingParachute && (int)upgradeObject.position.Y <= seaLevel - upgradeObject.fallingTexture.Height + 16)
                                {
                                    upgradeObject.position.X += upgradeObject.fallingTexture.Width / 2 - 15;
                                    upgradeObject.position.Y += upgradeObject.fallingTexture.Height - 30;
                                    // Clearing usingParachute makes the landing shift happen only
                                    // once.
                                    upgradeObject.usingParachute = false;
                                }
                                spriteBatch.Draw(upgradeObject.sprite, upgradeObject.position, Color.White);
                            }
                        }
                        else
                        {
                            // Non-parachute pickups never use the falling texture, so the flag is
                            // forced off and the rect follows the plain sprite.
                            upgradeObject.usingParachute = false;
                            upgradeObject.rect = new Rectangle((int)upgradeObject.position.X, (int)upgradeObject.position.Y,
                                upgradeObject.sprite.Width, upgradeObject.sprite.Height);
                            spriteBatch.Draw(upgradeObject.sprite, upgradeObject.position, Color.White);
                        }
                    }
                }
            }
            #endregion

            #region Message

            // From 1 to 5 seconds of gamespan a centred title is shown. Level 0 is survival mode
            // and shows the stage number; other levels show the level number. TransitionAlpha
            // fades it with the screen.
            if (gamespan.TotalSeconds < 5
                && gamespan.TotalSeconds > 1)
            {
                if (level == 0)
                {
                    string message = "Survival Mode: Stage " + stage;
                    Vector2 messagePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 80);
                    // Halving MeasureString puts the origin at the text's centre, so the string is
                    // centred on the screen midpoint.
                    Vector2 messageOrigin = titleFont.MeasureString(message) / 2;

                    Color messageColor = new Color(
                        Color.White.R,
                        Color.White.G,
                        Color.White.B,
                        TransitionAlpha);
                    float messageScale = 1f;

                    spriteBatch.DrawString(titleFont, message, messagePosition, messageColor, 0,
                                        messageOrigin, messageScale, SpriteEffects.None, 0);
                }
                else
                {
                    string message = "Level " + level;
                    Vector2 messagePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 80);
                    Vector2 messageOrigin = titleFont.MeasureString(message) / 2;

                    Color messageColor = new Color(
                        Color.White.R,
                        Color.White.G,
                        Color.White.B,
                        TransitionAlpha);
                    float messageScale = 1f;

                    spriteBatch.DrawString(titleFont, message, messagePosition, messageColor, 0,
                                        messageOrigin, messageScale, SpriteEffects.None, 0);
                }
            }
            #endregion

            #region Time Progress Bar

            // Numbered levels show a progress track from 5 seconds until levelEndTimes[level] plus
            // timeBetweenLevels. levelEndTimes must therefore have an entry for every level value
            // reached.
            if (level != 0)
            {
                int timeBetweenLevels = 0;
                // Even levels run an extra 15 seconds before the track disappears. The progress
                // fraction below uses that longer span.
                if (level % 2 == 0)
                {
                    timeBetweenLevels = 15;
                }
                if (gamespan.TotalSeconds > 5
                    && gamespan.TotalSeconds < levelEndTimes[level] + timeBetweenLevels)
                {
                    string message = "Level " + level;
                    Vector2 messagePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 42);
                    Vector2 messageOrigin = gameFont.MeasureString(message) / 2;
                    Color messageColor = new Color(
                        Color.White.R,
                        Color.White.G,
                        Color.White.B,
                        TransitionAlpha);

                    // The track frame is a 2-pixel sidebar, 40 iterations of two 5-pixel segments
                    // (400 pixels), and a closing sidebar, centred on the play area.
                    Vector2 timeProgressBarPosition = new Vector2(gamePlayArea.Width / 2 - 200, 45);


                    spriteBatch.Draw(sidebar2, timeProgressBarPosition, Color.White);
                    timeProgressBarPosition.X += 2;
                    for (int i = 1; i <= 40; i++)
                    {
                        spriteBatch.Draw(topbottombar3, timeProgressBarPosition, Color.White);
                        timeProgressBarPosition.X += 5;
                        spriteBatch.Draw(topbottombar3, timeProgressBarPosition, Color.White);
                        timeProgressBarPosition.X += 5;
                    }
                    spriteBatch.Draw(sidebar2, timeProgressBarPosition, Color.White);

                    timeProgressBarPosition = new Vector2(gamePlayArea.Width / 2 - 200 + 2, 47);

                    // The marker offset is the elapsed fraction times 396 pixels. Example: level 4
                    // with an end time of 120 gives 135 seconds, and gamespan 67.5 gives 0.5 times
                    // 396, so the marker sits 198 pixels in.
                    int timeProgress = (int)(((float)gamespan.TotalSeconds / (levelEndTimes[level] + timeBetweenLevels)) * 396);
                    spriteBatch.Draw(bar3, new Vector2(timeProgressBarPosition.X + timeProgress, timeProgressBarPosition.Y),
                        Color.Black);

                }

            }
            else if (level == 0 && gamespan.TotalSeconds > 5)
            {
                // Survival mode instead shows the seconds left: levelEndTimes[0] minus gamespan
                // minus 5, truncated to two decimals by scaling by 100, casting to int and
                // dividing by 100.0. Example: 60 - 20.257 - 5 = 34.743, shown as 34.74.
                double levelZeroTimeRemaining = (((int)((levelEndTimes[0] - gamespan.TotalSeconds - 5) * 100)) / 100.0);

                // Negative remainders are clamped to 0, and a value of exactly 0 hides the
                // countdown text.
                if (levelZeroTimeRemaining <= 0)
                {
                    levelZeroTimeRemaining = 0;
                }
                string message = "Stage Time Remaining: " + levelZeroTimeRemaining;
                Vector2 messagePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2 - 200, 42);
                Vector2 messageOrigin = new Vector2(0, 0);

                Color messageColor = new Color(
                Color.White.R,
                Color.White.G,
                Color.White.B,
                TransitionAlpha);
                float messageScale = 1f;
                if (levelZeroTimeRemaining == 0)
                {
                }
                else
                {
                    spriteBatch.DrawString(gamerTagFont, message, messagePosition, messageColor, 0,
                                        messageOrigin, messageScale, SpriteEffects.None, 0);
                }
                #endregion
            }


            // Left margin for the HUD column of gamer tag, score, health, ammo and upgrades.
            int gameWidth = 100;

            #region Gamer Tag
            string gamerTag = "";
            // The tag is shown only while the active controller's gamer is in the signed-in
            // collection; the name itself is read through the first player's playerIndex.
            // Otherwise an empty string is drawn and playerSignedOut is raised for other code to
            // act on.
            if (SignedInGamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex]))
            {
                gamerTag = Gamer.SignedInGamers[Players[0].playerIndex].Gamertag;
            }
            else
            {
                playerSignedOut = true;
            }
            // The tag starts 10 pixels left of the margin, and each HUD row below is placed one
            // font LineSpacing under the previous one.
            Vector2 gamerTagPosition = new Vector2(gameWidth - 10, 40);
            spriteBatch.DrawString(gamerTagFont, gamerTag, gamerTagPosition, Color.White);
            #endregion

            #region Score

            // Score, health, ammo and upgrade counts all come from the first player only.
            string score = "Score: " + Players[0].score.ToString();
            Vector2 scorePosition = new Vector2(gameWidth, gamerTagPosition.Y + gameFont.LineSpacing);
            spriteBatch.DrawString(gameFont, score, scorePosition, Color.White);
            #endregion

            #region Health

            // Health and ammo are read from the vehicle at index currentVehicle, so currentVehicle
            // must be a valid index into Vehicles.
            string health = "Health: " + Players[0].Vehicles[Players[0].currentVehicle].health + "/" + Players[0].Vehicles[Players[0].currentVehicle].maxHealth;
            Vector2 healthPosition = new Vector2(gameWidth, scorePosition.Y + gameFont.LineSpacing);
            spriteBatch.DrawString(gameFont, health, healthPosition, Color.White);

            Vector2 healthBarPosition = new Vector2(gameWidth, healthPosition.Y + gameFont.LineSpacing);

            // The health frame's width tracks maxHealth: one 5-pixel segment per 5 points, using
            // integer division. Example: maxHealth 100 gives 20 segments and 100 pixels; 103 still
            // gives 20.
            spriteBatch.Draw(sidebar2, healthBarPosition, Color.Black);
            healthBarPosition.X += 2;
            for (int i = 1; i <= Players[0].Vehicles[Players[0].currentVehicle].maxHealth / 5; i++)
            {
                spriteBatch.Draw(topbottombar2, healthBarPosition, Color.Black);
                healthBarPosition.X += 5;
            }

            spriteBatch.Draw(sidebar2, healthBarPosition, Color.Black);
            // The fill starts 2 pixels inside the frame on both axes.
            healthBarPosition = new Vector2(gameWidth + 2, healthPosition.Y + gameFont.LineSpacing + 2);


            // The fill is one 1-pixel green column per health point, so 37 health draws 37 pixels.
            for (int i = 1; i <= Players[0].Vehicles[Players[0].currentVehicle].health; i++)
            {
                spriteBatch.Draw(bar2, healthBarPosition, Color.Green);
                healthBarPosition.X += 1;
            }
            #endregion

            #region Ammo

            string ammo = "Ammo: " + Players[0].Vehicles[Players[0].currentVehicle].primaryWeapon.ammo;
            // healthBarPosition now holds the fill row's Y, which is 2 pixels below the frame top.
            // The ammo label is placed one line under that.
            Vector2 ammoPosition = new Vector2(gameWidth, healthBarPosition.Y + gameFont.LineSpacing);
            spriteBatch.DrawString(gameFont, ammo, ammoPosition, Color.White);

            Vector2 ammoBarPosition = new Vector2(gameWidth, ammoPosition.Y + gameFont.LineSpacing);

            spriteBatch.Draw(sidebar2, ammoBarPosition, Color.Black);
            ammoBarPosition.X += 2;
            // The ammo frame and fill follow the same rule as health: maxAmmo/5 segments of 5
            // pixels, and one red pixel per remaining round.
            for (int i = 1; i <= Players[0].Vehicles[Players[0].currentVehicle].primaryWeapon.maxAmmo / 5; i++)
            {
                spriteBatch.Draw(topbottombar2, ammoBarPosition , Color.Black);
                ammoBarPosition.X += 5;
            }
            spriteBatch.Draw(sidebar2, ammoBarPosition, Color.Black);

            ammoBarPosition = new Vector2(gameWidth+2, ammoPosition.Y + gameFont.LineSpacing+2);



            for (int i = 1; i <= Players[0].Vehicles[Players[0].currentVehicle].primaryWeapon.ammo; i++)
            {
                spriteBatch.Draw(bar2, ammoBarPosition, Color.Red);
                ammoBarPosition.X += 1;
            }
            #endregion

            #region Upgrades

            // ammoBarPosition is reused as the upgrade icon row, three lines below the health fill
            // row.
            ammoBarPosition = new Vector2(gameWidth, healthBarPosition.Y + gameFont.LineSpacing * 3);

            // Each icon and its "x" count appear only when the first player holds at least one of
            // that upgrade.
            if (Players[0].nukeUpgrades > 0)
            {
                spriteBatch.Draw(nukeTexture, ammoBarPosition, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(gameFont, "x" + Players[0].nukeUpgrades.ToString(), new Vector2(ammoBarPosition.X + nukeTexture.Width + 5, ammoBarPosition.Y), Color.White);
            }

            // The air-strike icon sits three nuke-icon widths to the right and is drawn at 0.8
            // scale.
            Vector2 airStrikeBarPosition = new Vector2(gameWidth + nukeTexture.Width * 3, healthBarPosition.Y + gameFont.LineSpacing * 3);
            if (Players[0].airStrikeUpgrades > 0)
            {
                spriteBatch.Draw(airStrikeTexture, airStrikeBarPosition, null, Color.White, 0, Vector2.Zero, .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(gameFont, "x" + Players[0].airStrikeUpgrades.ToString(), new Vector2(airStrikeBarPosition.X + airStrikeTexture.Width, airStrikeBarPosition.Y), Color.White);
            }

            #endregion

            #region Hover Boost

            // The boost gauge appears only when the first player's current vehicle slot is index
            // 3.
            if (Players[0].currentVehicle == 3)
            {
                // The frame is drawn rotated by Pi/2 and built upward from Y 175: a sidebar, 20
                // segments 5 pixels apart, and a closing sidebar. That makes roughly 100 vertical
                // pixels.
                Vector2 boostBarPosition = new Vector2(gameWidth - 10, 175);

                spriteBatch.Draw(sidebar2, boostBarPosition, null, Color.Black, MathHelper.PiOver2, Vector2.Zero, 1f, SpriteEffects.None, 0);
                boostBarPosition.Y -= 5;
                for (int i = 1; i <= 20; i++)
                {
                    spriteBatch.Draw(topbottombar2, boostBarPosition, null, Color.Black, MathHelper.PiOver2, Vector2.Zero, 1f, SpriteEffects.None, 0);
                    boostBarPosition.Y -= 5;
                }
                // Stepping back 5 pixels undoes the last loop increment so the closing sidebar
                // sits against the final segment.
                boostBarPosition.Y += 5;
                spriteBatch.Draw(sidebar2, boostBarPosition, null, Color.Black, MathHelper.PiOver2, Vector2.Zero, 1f, SpriteEffects.None, 0);

                boostBarPosition = new Vector2(gameWidth - 10 - 2, 175);
                // The fill is 20 pixels per second of boostTimer, stacked upward one pixel at a
                // time. Example: 2.5 seconds draws 50 pixels, and 5 seconds fills the 100-pixel
                // frame.
                for (int i = 1; i <= Players[0].Vehicles[Players[0].currentVehicle].boostTimer.TotalSeconds * 20; i++)
                {
                    spriteBatch.Draw(bar2, boostBarPosition, null, Color.Orange, MathHelper.PiOver2, Vector2.Zero, 1f, SpriteEffects.None, 0);
                    boostBarPosition.Y -= 1;
                }
                string boostText = "Boost";
                Vector2 textPosition = new Vector2(gameWidth - 32, 150);

                // Rotating by -Pi/2 runs the label bottom-to-top beside the vertical gauge.
                spriteBatch.DrawString(gameFont, boostText, textPosition, Color.White, -MathHelper.PiOver2, Vector2.Zero, 1f, SpriteEffects.None, 0);

            }
            #endregion

            #region Boss Health Bar

            // The boss bar needs three things at once: the boss has spawned, it is alive, and its
            // position lies inside gamePlayArea. A boss that is still off-screen shows no bar.
            if (gamespan.TotalSeconds > bossTime)
            {
                if (Boss.spawn && Boss.alive && gamePlayArea.Contains((int)Boss.position.X, (int)Boss.position.Y))
                {
                    // This uses the same 400-pixel frame layout as the level progress track, 40
                    // pixels lower.
                    Vector2 timeProgressBarPosition = new Vector2(gamePlayArea.Width / 2 - 200, 85);


                    spriteBatch.Draw(sidebar2, timeProgressBarPosition, Color.Black);
                    timeProgressBarPosition.X += 2;
                    for (int i = 1; i <= 40; i++)
                    {
                        spriteBatch.Draw(topbottombar2, timeProgressBarPosition, Color.Black);
                        timeProgressBarPosition.X += 5;
                        spriteBatch.Draw(topbottombar2, timeProgressBarPosition, Color.Black);
                        timeProgressBarPosition.X += 5;
                    }
                    spriteBatch.Draw(sidebar2, timeProgressBarPosition, Color.Black);

                    timeProgressBarPosition = new Vector2(gamePlayArea.Width / 2 - 200 + 2, 87);

                    // The fill is the health fraction times 400 pixels, truncated to an int.
                    // Example: 750 of 1000 health draws 300 one-pixel columns.
                    int length = (int)(((float)Boss.health / (float)Boss.maxHealth) * 400);
                    for (int i = 1; i <= length; i++)
                    {

                        spriteBatch.Draw(bar2, timeProgressBarPosition, Color.OrangeRed);
                        timeProgressBarPosition.X += 1;
                    }

                    // The boss title is centred above the bar using the same half-size origin as
                    // the level title.
                    string message = Boss.title;
                    Vector2 messagePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 50);
                    Vector2 messageOrigin = titleFont.MeasureString(message) / 2;

                    Color messageColor = new Color(
                        Color.White.R,
                        Color.White.G,
                        Color.White.B,
                        TransitionAlpha);
                    float messageScale = 1f;

                    spriteBatch.DrawString(titleFont, message, messagePosition, messageColor, 0,
                                        messageOrigin, messageScale, SpriteEffects.None, 0);
                }
            }
            #endregion

            #region Land Message

            // Levels 6 and 8 have a landing sequence. The first banner shows for 5 seconds after
            // transitionTime.
            if (level == 6 || level == 8)
            {
                if (transition == true && gamespan.TotalSeconds > transitionTime && gamespan.TotalSeconds < transitionTime + 5)
                {
                    string message = "Approaching Land!!";
                    Vector2 messagePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 120);
                    Vector2 messageOrigin = titleFont.MeasureString(message) / 2;

                    Color messageColor = new Color(
                        Color.Red.R,
                        Color.Red.G,
                        Color.Red.B,
                        TransitionAlpha);

                    // The red banner turns white on even whole seconds of gamespan, so it flashes
                    // once per second.
                    if ((int)gamespan.TotalSeconds % 2 == 0 )
                    {
                        messageColor = new Color(
                            Color.White.R,
                            Color.White.G,
                            Color.White.B,
                            TransitionAlpha);
                    }
                    float messageScale = 1f;

                    spriteBatch.DrawString(titleFont, message, messagePosition, messageColor, 0,
                                        messageOrigin, messageScale, SpriteEffects.None, 0);
                }
                // The "Get READY" banner needs stopDisplayTime to already be above the current
                // gamespan when firing is re-enabled; otherwise it never appears. On its first
                // frame, recordTime is still true and resets stopDisplayTime to now plus 5
                // seconds.
                if(canFireDuringTransition && gamespan.TotalSeconds < stopDisplayTime)
                {
                    if(recordTime == true)
                    {
                        stopDisplayTime = (float)(gamespan.TotalSeconds + 5);
                    }
                    // Clearing recordTime after the first use pins stopDisplayTime, so the banner
                    // runs for exactly those 5 seconds instead of being pushed forward every
                    // frame.
                    recordTime = false;
                    string message = "Get READY!!!";
                    Vector2 messagePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 120);
                    Vector2 messageOrigin = titleFont.MeasureString(message) / 2;

                    Color messageColor = new Color(
                        Color.Red.R,
                        Color.Red.G,
                        Color.Red.B,
                        TransitionAlpha);

                    if ((int)gamespan.TotalSeconds % 2 == 0)
                    {
                        messageColor = new Color(
                            Color.White.R,
                            Color.White.G,
                            Color.White.B,
                            TransitionAlpha);
                    }
                    float messageScale = 1f;

                    spriteBatch.DrawString(titleFont, message, messagePosition, messageColor, 0,
                                        messageOrigin, messageScale, SpriteEffects.None, 0);
                }



            }

            // Level 10 shows its own 5-second approach banner after transitionTime, with the same
            // red and white flashing.
            if (level == 10)
            {
                if (transition == true && gamespan.TotalSeconds > transitionTime && gamespan.TotalSeconds < transitionTime + 5)
                {
                    string message = "Approaching Final Boss!!";
                    Vector2 messagePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 120);
                    Vector2 messageOrigin = titleFont.MeasureString(message) / 2;

                    Color messageColor = new Color(
                        Color.Red.R,
                        Color.Red.G,
                        Color.Red.B,
                        TransitionAlpha);

                    if ((int)gamespan.TotalSeconds % 2 == 0)
                    {
                        messageColor = new Color(
                            Color.White.R,
                            Color.White.G,
                            Color.White.B,
                            TransitionAlpha);
                    }
                    float messageScale = 1f;

                    spriteBatch.DrawString(titleFont, message, messagePosition, messageColor, 0,
                                        messageOrigin, messageScale, SpriteEffects.None, 0);
                }
            }
            #endregion

            #region Enemy Death Display

            // Each death popup runs from exactly 1 second down to zero, counted down here by frame
            // time. Like the bullet holes, these changes persist because EnemyDeathDisplay is
            // modified through the foreach variable.
            foreach (EnemyDeathDisplay deathDisplay in enemyDeathDisplays)
            {
                // A popup starts only if its timer is exactly 1 second. This first decrement drops
                // it below 1, and the fade-in block then runs on the same frame and subtracts the
                // frame time a second time.
                if (deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds == 1)
                {
                    deathDisplay.displayTimeAmountInSecondsNotMinutes -= gameTime.ElapsedGameTime;
                }
                // From 1 to 0.6 seconds the icon fades in with alpha |1 - t| times 255. Example: t
                // = 0.8 gives 51. Rotation grows by the frame's elapsed seconds, so the icon spins
                // at one radian per second.
                if (deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds < 1 && deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds > 0.6)
                {
                    spriteBatch.Draw(deathDisplay.displayTexture, deathDisplay.displayPosition, null, new Color(
                    Color.White.R,
                    Color.White.G,
                    Color.White.B, (byte)(Math.Abs(1 - deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds) * 255)), deathDisplay.rotation, deathDisplay.center, deathDisplay.scale, SpriteEffects.None, 0);
                    // The point text is centred on the popup position through its half-size
                    // origin. In every phase its alpha is |1 - t| times 255, so it keeps darkening
                    // toward full black as the timer runs out.
                    spriteBatch.DrawString(pointDisplayFont, "" + deathDisplay.displayPointValue, deathDisplay.displayPosition, new Color(
                    Color.Black.R,
                    Color.Black.G,
                    Color.Black.B, (byte)(Math.Abs(1 - deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds) * 255)), 0, pointDisplayFont.MeasureString("" + deathDisplay.displayPointValue) / 2, deathDisplay.scale, SpriteEffects.None, 0);
                    deathDisplay.displayTimeAmountInSecondsNotMinutes -= gameTime.ElapsedGameTime;
                    deathDisplay.rotation += (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                // From 0.6 to 0.3 seconds the icon is drawn fully opaque and keeps spinning.
                if (deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds < .6 && deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds > 0.3)
                {
                    spriteBatch.Draw(deathDisplay.displayTexture, deathDisplay.displayPosition, null, Color.White, deathDisplay.rotation, deathDisplay.center, deathDisplay.scale, SpriteEffects.None, 0);
                    spriteBatch.DrawString(pointDisplayFont, "" + deathDisplay.displayPointValue, deathDisplay.displayPosition, new Color(
                    Color.Black.R,
                    Color.Black.G,
                    Color.Black.B, (byte)(Math.Abs(1 - deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds) * 255)), 0, pointDisplayFont.MeasureString("" + deathDisplay.displayPointValue) / 2, deathDisplay.scale, SpriteEffects.None, 0);
                    deathDisplay.displayTimeAmountInSecondsNotMinutes -= gameTime.ElapsedGameTime;
                    deathDisplay.rotation += (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                // Below 0.3 seconds the icon's alpha is 255 minus |1 - t| times 255, which equals
                // t times 255. Example: t = 0.2 gives 51, fading to 0 at the end.
                if (deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds < .3 && deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds > 0)
                {
                    spriteBatch.Draw(deathDisplay.displayTexture, deathDisplay.displayPosition, null, new Color(
                    Color.White.R,
                    Color.White.G,
                    Color.White.B, (byte)(255 - ((Math.Abs(1 - deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds) * 255)))), deathDisplay.rotation, deathDisplay.center, deathDisplay.scale, SpriteEffects.None, 0);
                    spriteBatch.DrawString(pointDisplayFont, "" + deathDisplay.displayPointValue, deathDisplay.displayPosition, new Color(
                    Color.Black.R,
                    Color.Black.G,
                    Color.Black.B, (byte)(Math.Abs(1 - deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds) * 255)), 0, pointDisplayFont.MeasureString("" + deathDisplay.displayPointValue) / 2, deathDisplay.scale, SpriteEffects.None, 0);
                    deathDisplay.displayTimeAmountInSecondsNotMinutes -= gameTime.ElapsedGameTime;
                    deathDisplay.rotation += (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                // Clamping at zero leaves expired popups at a time that matches none of the
                // phases, so they are no longer drawn or counted down.
                if (deathDisplay.displayTimeAmountInSecondsNotMinutes.TotalSeconds <= 0)
                {
                    deathDisplay.displayTimeAmountInSecondsNotMinutes = TimeSpan.Zero;
                }
            }

            #endregion
            #region Debug Players Active
            // These lines appear only while a network session exists: the session's gamer count
            // with the signed-in count appended, and the gamertag signed in on controller one.
            if (networkSession != null)
            {
                string players = "Players: " + networkSession.AllGamers.Count + SignedInGamer.SignedInGamers.Count;
                Vector2 playerPosition = new Vector2(100, 400);
                spriteBatch.DrawString(gameFont, players, playerPosition, Color.White);

                string playing = "Player: " + SignedInGamer.SignedInGamers[PlayerIndex.One].Gamertag;
                Vector2 playingp = new Vector2(100, 100);
                spriteBatch.DrawString(gameFont, playing, playingp, Color.White);
            }
            #endregion



            // The batch must end before the fade, because FadeBackBufferToBlack draws its own
            // overlay on top of the finished frame.
            spriteBatch.End();

            // If the game is transitioning between screens, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }
        #endregion
    }
}
