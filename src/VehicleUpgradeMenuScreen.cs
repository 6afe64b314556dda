#region File Description
//-----------------------------------------------------------------------------
// VehicleUpgradeMenuScreen.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements

using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using System.IO;

#endregion

namespace TankGameSpace
{
    /// <summary>
    /// The vehicle upgrade screen lets the player spend achievement points
    /// on vehicle upgrades and score points on health and ammo.
    /// </summary>
    class VehicleUpgradeMenuScreen : MenuScreen
    {
        #region Fields

        /// <summary>
        /// Created the first time LoadContent runs and reused afterwards; it owns the background,
        /// font, text box and up/down textures, which UnloadContent releases together.
        /// </summary>
        ContentManager content;
        
        Texture2D backgroundTexture;
        /// <summary>
        /// Asset name passed to the constructor; LoadContent loads it as the full-screen
        /// background.
        /// </summary>
        string backgroundTextureName;
        SpriteFont upgradeTextFont;
        private NetworkSession session;
        private string gameType;
        private int gameLevel;
        /// <summary>
        /// Source of the player through getPlayer()[0]; that player's achievementPoints pay for the
        /// four upgrade levels and its score pays for health and ammo, with refunds going back to
        /// the same fields.
        /// </summary>
        private GameplayScreen gamePlay;
        /// <summary>
        /// Edited in place while the screen is open: UpgradeValues, health, maxHealth and
        /// primaryWeapon.ammo change on each purchase, while armor and weapon stats are written
        /// only when the exit is confirmed.
        /// </summary>
        private Vehicle vehicle;
        /// <summary>
        /// Vehicle health when the screen opened. It is the lower clamp bound for health purchases
        /// and, with the max health levels bought here, the floor for health refunds.
        /// </summary>
        private float health;
        /// <summary>
        /// Primary weapon ammo when the screen opened; ammo refunds never go below it.
        /// </summary>
        private float ammo;
        /// <summary>
        /// These four hold the upgrade levels the vehicle had on entry. Each B press may only lower
        /// a level down to its entry value, so only levels bought during this visit can be
        /// refunded.
        /// </summary>
        private float maxHealthUpgrade;
        private float armorUpgrade;
        private float mainWeaponUpgrade;
        private float secondaryWeaponUpgrade;
        /// <summary>
        /// Vehicle maximum health when the screen opened.
        /// </summary>
        private float maxHealth;
        /// <summary>
        /// Highest level for each upgrade slot, indexed like vehicle.UpgradeValues: 0 max health, 1
        /// armor, 2 main weapon, 3 secondary weapon. It is static, so every instance shares it, and
        /// Draw prints each level as "level/max".
        /// </summary>
        private static float[] maxUpgradeValues = {5,5,5,5};
        /// <summary>
        /// Text box drawn behind the description text on the right side of the screen.
        /// </summary>
        private Texture2D box;
        /// <summary>
        /// Up/down hint sprite drawn at the bottom of the list whenever Back is not selected.
        /// </summary>
        private Texture2D upDown;

        /// <summary>
        /// Jagged tables indexed first by vehicle.id and then by main weapon level; the constructor
        /// fills slot 0 with tank, 1 with helicopter, 2 with sub and 3 with hovercraft text.
        /// </summary>
        private string[][] upgradeText = new string[4][];
        private string[][] nextUpgradeText = new string[4][];

        /// <summary>
        /// Six rows, one for each main weapon level from 0 to 5. Draw indexes this table with
        /// (int)UpgradeValues[2], so it needs maxUpgradeValues[2] + 1 rows. Row 0 is a heading,
        /// shown while no level has been bought.
        /// </summary>
        private string[] tankUpgradeText = {
                                "Tank Main Weapon Upgrades.", 
                                "Current Upgrade\n    - Rate of Fire Increased \n    - Missile Strength Increased",
                                "Current Upgrade\n    - 2 Missiles\n    - Rate of Fire Increased \n    - Missile Strength Increased",
                                "Current Upgrade\n    - 2 Missiles\n    - Rate of Fire Increased \n    - Missile Strength Increased", 
                                "Current Upgrade\n    - 3 Missiles\n    - Rate of Fire Increased \n    - Missile Strength Increased", 
                                "Current Upgrade\n    - 3 Missiles\n    - Rate of Fire Increased \n    - Missile Strength Increased"
                                };
        /// <summary>
        /// Row n describes level n + 1, so row 5, the top level, says nothing more can be bought.
        /// </summary>
        private string[] tankNextUpgradeText = {
                                "Next Upgrade\n    - Increase Rate of Fire \n    - Increase Missile Strength", 
                                "Next Upgrade\n    - 2 Missiles\n    - Increase Rate of Fire \n    - Increase Missile Strength",
                                "Next Upgrade\n    - 2 Missiles\n    - Increase Rate of Fire \n    - Increase Missile Strength", 
                                "Next Upgrade\n    - 3 Missiles\n    - Increase Rate of Fire \n    - Increase Missile Strength", 
                                "Next Upgrade\n    - 3 Missiles\n    - Increase Rate of Fire \n    - Increase Missile Strength", 
                                "Next Upgrade\n    - Max'd Out...Go Kill Stuff!"
                                };

        /// <summary>
        /// Helicopter current-level text, laid out like the tank table.
        /// </summary>
        private string[] heliUpgradeText = {
                                "Helicopter Main Weapon Upgrades.", 
                                "Current Upgrade\n    - Rate of Fire Increased",
                                "Current Upgrade\n    - 2 Seekers \n    - Normal Rate of Fire",
                                "Current Upgrade\n    - 2 Seekers \n    - Increased Rate of Fire\n    - Increased Seeker Strength", 
                                "Current Upgrade\n    - 3 Seekers \n    - Normal Rate of Fire", 
                                "Current Upgrade\n    - 3 Seekers \n    - Increased Rate of Fire\n    - Increased Seeker Strength"
                                };
        /// <summary>
        /// Helicopter next-level text; row n describes level n + 1.
        /// </summary>
        private string[] heliNextUpgradeText = {
                                "Next Upgrade\n    - Increase Rate of Fire", 
                                "Next Upgrade\n    - 2 Seekers \n    - Normal Rate of Fire",
                                "Next Upgrade\n    - 2 Seekers \n    - Increased Rate of Fire \n    - Increased Seeker Strength", 
                                "Next Upgrade\n    - 3 Seekers \n    - Normal Rate of Fire", 
                                "Next Upgrade\n    - 3 Seekers \n    - Increased Rate of Fire \n    - Increased Seeker Strength", 
                                "Next Upgrade\n    - Max'd Out...Go Kill Stuff!"
                                };

        /// <summary>
        /// Sub current-level text, laid out like the tank table.
        /// </summary>
        private string[] subUpgradeText = {
                                "Sub Main Weapon Upgrades.", 
                                "Current Upgrade\n    - Increase Sea-to-Air Missile Strength \n    - Increase Torpedo Strength",
                                "Current Upgrade\n    - 6 Sea-to-Air Missiles \n    - Increase Rate of Fire",
                                "Current Upgrade\n    - Increase Sea-to-Air Missile Strength \n    - Increase Torpedo Strength", 
                                "Current Upgrade\n    - Increase Projectile Speed ", 
                                "Current Upgrade\n    - 8 Sea-to-Air Missiles \n    - Increase Sea-to-Air Missile Strength\n    - Increase Torpedo Strength"
                                };
        /// <summary>
        /// Sub next-level text; row n describes level n + 1.
        /// </summary>
        private string[] subNextUpgradeText = {
                                "Next Upgrade\n    - Increase Sea-to-Air Missile Strength \n    - Increase Torpedo Strength", 
                                "Next Upgrade\n    - 6 Sea-to-Air Missiles \n    - Increase Rate of Fire",
                                "Next Upgrade\n    - Increase Sea-to-Air Missile Strength \n    - Increase Torpedo Strength", 
                                "Next Upgrade\n    - Increase Projectile Speed ", 
                                "Next Upgrade\n    - 8 Sea-to-Air Missiles \n    - Increase Sea-to-Air Missile Strength\n    - Increase Torpedo Strength", 
                                "Next Upgrade\n    - Max'd Out...Go Kill Stuff!"
                                };

        /// <summary>
        /// Hovercraft current-level text, laid out like the tank table.
        /// </summary>
        private string[] hoverUpgradeText = {
                                "Hover Main Weapon Upgrades.", 
                                "Current Upgrade\n    - 6 Flak Seekers \n    - Increase Missile Strength",
                                "Current Upgrade\n    - Increase Rate of Fire ",
                                "Current Upgrade\n    - Increase Missile Strength", 
                                "Current Upgrade\n    - 8 Flak Seekers ", 
                                "Current Upgrade\n    - 10 Flak Seekers \n    - Increase Missile Strength"
                                };
        /// <summary>
        /// Hovercraft next-level text; row n describes level n + 1.
        /// </summary>
        private string[] hoverNextUpgradeText = {
                                "Next Upgrade\n    - 6 Flak Seekers \n    - Increase Missile Strength", 
                                "Next Upgrade\n    - Increase Rate of Fire ",
                                "Next Upgrade\n    - Increase Missile Strength", 
                                "Next Upgrade\n    - 8 Flak Seekers ", 
                                "Next Upgrade\n    - 10 Flak Seekers \n    - Increase Missile Strength", 
                                "Next Upgrade\n    - Max'd Out...Go Kill Stuff!"
                                };

        /// <summary>
        /// Secondary weapon text for all vehicles alike, indexed directly by (int)UpgradeValues[3]
        /// with the same six-row layout.
        /// </summary>
        private string[] secondaryUpgradeText = {
                                "Upgrade Machine Gun", 
                                "Current Upgrade\n    - Increased Machine Gun Rate of Fire",
                                "Current Upgrade\n    - Double Shot Machine Gun\n    - Normal Rate of Fire",
                                "Current Upgrade\n    - Double Shot Machine Gun\n    - Increased Rate of Fire", 
                                "Current Upgrade\n    - Triple Shot Machine Gun\n    - Normal Rate of Fire", 
                                "Current Upgrade\n    - Triple Shot Machine Gun\n    - Increased Rate of Fire"
                            }; 

            
        /// <summary>
        /// Row n describes secondary level n + 1; row 5 is the top level.
        /// </summary>
        private string[] nextsecondaryUpgradeText = {
                                "Next Upgrade\n    - Increase Rate of Fire", 
                                "Next Upgrade\n    - Double Shot Machine Gun\n    - Normal Rate of Fire",
                                "Next Upgrade\n    - Double Shot Machine Gun\n    - Increased Rate of Fire", 
                                "Next Upgrade\n    - Triple Shot Machine Gun\n    - Normal Rate of Fire", 
                                "Next Upgrade\n    - Triple Shot Machine Gun\n    - Increased Rate of Fire", 
                                "Next Upgrade\n    - Max'd Out...Go Kill Stuff!"
                                }; 

        /// <summary>
        /// Health one purchase back. A Health refund restores vehicle.health to this value and then
        /// steps it 10 lower for the next refund; max health upgrades move it by 5 so it keeps pace
        /// with health.
        /// </summary>
        private int previousHealth;

        /// <summary>
        /// Ammo one purchase back, used by Ammo refunds in the same way as previousHealth.
        /// </summary>
        private int previousAmmo;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public VehicleUpgradeMenuScreen()
            : base("Vehicle Upgrades")
        {}


        /// <summary>
        /// Takes a snapshot of the vehicle's health, ammo, max health and upgrade levels; those
        /// values become the refund floors. The menu title is vehicle.name, and vehicle and its
        /// primaryWeapon must be non-null.
        /// </summary>
        public VehicleUpgradeMenuScreen(string textureName, NetworkSession session, string gameType, int gameLevel, GameplayScreen gamePlay, Vehicle vehicle)
            : base(vehicle.name)
        {
            this.session = session;
            this.gameType = gameType;
            this.gameLevel = gameLevel;
            this.gamePlay = gamePlay;
            this.vehicle = vehicle;
            health = vehicle.health;
            ammo = vehicle.primaryWeapon.ammo;
            previousHealth = (int)health;
            previousAmmo = (int)ammo;
            maxHealth = vehicle.maxHealth;
            // UpgradeValues holds floats, so levels are compared and drawn as floats, and cast to
            // int only where they index text tables.
            maxHealthUpgrade = vehicle.UpgradeValues[0];
            armorUpgrade = vehicle.UpgradeValues[1];
            mainWeaponUpgrade = vehicle.UpgradeValues[2];
            secondaryWeaponUpgrade = vehicle.UpgradeValues[3];
            
            // The order of these slots must match the vehicle.id values that Draw uses as the
            // first index.
            upgradeText[0] = tankUpgradeText;
            upgradeText[1] = heliUpgradeText;
            upgradeText[2] = subUpgradeText;
            upgradeText[3] = hoverUpgradeText;

            nextUpgradeText[0] = tankNextUpgradeText;
            nextUpgradeText[1] = heliNextUpgradeText;
            nextUpgradeText[2] = subNextUpgradeText;
            nextUpgradeText[3] = hoverNextUpgradeText;
            
            backgroundTextureName = textureName;

            // Create our menu entries.

            // set the transition off the the default value of 0... 
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            

            // ENTRIES
            MenuEntry maxHealthMenuEntry = new MenuEntry("Max Health");
            MenuEntry armorMenuEntry = new MenuEntry("Armor");
            MenuEntry primaryWeaponEntry = new MenuEntry("Main Weapon");
            MenuEntry secondaryWeaponEntry = new MenuEntry("Secondary Weapon");
            // Only Back gets a Selected handler; the other entries act through the A and B buttons
            // in HandleInput.
            MenuEntry backMenuEntry = new MenuEntry("Back");
            // Health and Ammo are created after Back but added before it, so Back stays last.
            MenuEntry healthMenuEntry = new MenuEntry("Health");
            MenuEntry ammoMenuEntry = new MenuEntry("Ammo");

            // Hook up menu event handlers.

            backMenuEntry.Selected += BackMenuEntrySelected;
          
            // Add entries to the menu.
            MenuEntries.Add(maxHealthMenuEntry);
            // The order of these Add calls fixes the indices that HandleInput and Draw hard-code:
            // 0 max health, 1 armor, 2 main weapon, 3 secondary weapon, 4 health, 5 ammo, 6 back.
            // Reordering them breaks both methods.
            MenuEntries.Add(armorMenuEntry);
            MenuEntries.Add(primaryWeaponEntry);
            MenuEntries.Add(secondaryWeaponEntry);
            MenuEntries.Add(healthMenuEntry);
            MenuEntries.Add(ammoMenuEntry);
            MenuEntries.Add(backMenuEntry);
        }

        /// <summary>
        /// Load graphics content for the screen. Called when
        /// the screen is activated.
        /// </summary>
        public override void LoadContent()
        {
            // Keeps the existing manager if LoadContent runs again, so assets are not loaded into
            // a second manager.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>(backgroundTextureName);
            // Concatenating the number gives the asset name "Fonts\\menufont18".
            upgradeTextFont = content.Load<SpriteFont>("Fonts\\menufont"+18);
            box = content.Load<Texture2D>("upgradeTextBox");
            upDown = content.Load<Texture2D>("Sprites\\vehicleupgradeupdown");
        }

        /// <summary>
        /// Unloads graphics content for this screen.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases every asset this screen loaded. HandleInput also calls it directly before
            // removing the screen when the player signs out.
            content.Unload();
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Responds to user input, changing the selected entry and accepting
        /// or cancelling the menu.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Looks up the signed-in gamer at ScreenManager.activeControllerIndex and tests
            // whether that gamer is still in SignedInGamers; if not, it sets the inherited
            // playerSignedOut flag.
            if (Gamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex]))
            {

            }

            else
            {
                playerSignedOut = true;

            }

            // When the player has signed out, stops the music, unloads content, and replaces this
            // screen with the main menu plus a sign-out pop up. The rest of this method still runs
            // in the same call.
            if (playerSignedOut)
            {
                if (AudioManager.GetMusicCue().IsPlaying)
                {
                    AudioManager.GetMusicCue().Stop(AudioStopOptions.AsAuthored);
                }

                UnloadContent();
                ScreenManager.RemoveScreen(this);
                ScreenManager.AddScreen(new MainMenuScreen());
                ScreenManager.AddScreen(new PopUpScreen("PopUps\\signOutPopUp"));
            }

            // seenDeadVehicle is a static flag on ScreenManager, so the destroyed-vehicle pop up
            // appears only once until other code clears the flag.
            if (vehicle.health == 0 && ScreenManager.seenDeadVehicle == false)
            {
                ScreenManager.AddScreen(new PopUpScreen("PopUps\\vehicledead"));
                TankGameSpace.ScreenManager.seenDeadVehicle = true;
            }
            // Alive vehicle: up and down wrap through all seven entries. For example, up on entry
            // 0 moves to 6 and down on entry 6 moves to 0.
            if (vehicle.health != 0)
            {
                if (input.MenuUp)
                {
                    selectedEntry--;
                    AudioManager.PlayCue("beep");
                    if (selectedEntry < 0)
                        selectedEntry = menuEntries.Count - 1;
                }

                if (input.MenuDown)
                {
                    selectedEntry++;
                    AudioManager.PlayCue("beep");
                    if (selectedEntry >= menuEntries.Count)
                        selectedEntry = 0;
                }
            }

            // menu handling if the vehicle is destroyed
            else
            {
                // Destroyed vehicle: navigation cycles only through 0 (max health), 4 (health) and
                // 6 (back), going down 0→4→6→0 and up the reverse way. The else-if chains allow
                // one step per press; separate ifs would let up on 0 jump to 6 and then straight
                // on to 4. No other index has a branch here.
                if (input.MenuUp && selectedEntry == 0)
                {
                    AudioManager.PlayCue("beep");
                    selectedEntry = 6;
                }

                else if (input.MenuUp && selectedEntry == 4)
                {
                    AudioManager.PlayCue("beep");
                    selectedEntry = 0;
                }
                else if (input.MenuUp && selectedEntry == 6)
                {
                    AudioManager.PlayCue("beep");
                    selectedEntry = 4;
                }

                if (input.MenuDown && selectedEntry == 6)
                {
                    AudioManager.PlayCue("beep");
                    selectedEntry = 0;
                }

                else if (input.MenuDown && selectedEntry == 4)
                {
                    AudioManager.PlayCue("beep");
                    selectedEntry = 6;
                }

                else if (input.MenuDown && selectedEntry == 0)
                {
                    AudioManager.PlayCue("beep");
                    selectedEntry = 4;
                }
            }

        /*******************************************************
            * Board Upgrade Acceptable selections.
            * 1.  More Health... + 5 health of selected vehicle.
            * 2.  Armor... Reduce incoming damage.
            * 3.  Main Weapon... Switch from single shot, double, and triple shot and increased damage.
            * 4.  Secondary Weapon... Switch from single shot, double, and triple shot and increased damage.
            * 5.  Health... Add 10 health at a time points (1000/10)
            * 6.  Ammo... Add 10 ammo at a time points (500/10)
            *************************************************************************/

        /*
         * Maximum Health Upgrade
         */
            if (selectedEntry == 0)
            {
                // This block is outside the alive check, so max health can be bought even for a
                // destroyed vehicle. Buying a level then lifts health from 0 to 5, and the full
                // menu returns on the next input.
                if (input.MenuA)
                {
                    // Requires at least one achievement point and a level below the maximum of 5.
                    // The inner check keeps the new level between the entry level and 5.
                    if (gamePlay.getPlayer()[0].achievementPoints > 0 && vehicle.UpgradeValues[0] != maxUpgradeValues[0])
                    {
                        if (vehicle.UpgradeValues[0] + 1f >= maxHealthUpgrade && vehicle.UpgradeValues[0] + 1f <= maxUpgradeValues[0])
                        {
                            gamePlay.getPlayer()[0].achievementPoints--;
                            vehicle.UpgradeValues[0]++;
                            // Each level raises max health and current health by 5 and shifts
                            // previousHealth by 5 too. Example: entry level 1, max 100, health 60;
                            // pressing A gives level 2, max 105, health 65.
                            vehicle.maxHealth +=5;
                            vehicle.health +=5;
                            previousHealth +=5;
                        }


                    }
                }

                // Refunds one max health level only if the result stays at or above the entry
                // level. Example: entry level 1, now 2; pressing B gives level 1, returns the
                // point, and lowers max health and health by 5.
                if (input.MenuB)
                {
                    if (vehicle.UpgradeValues[0] - 1f >= maxHealthUpgrade && vehicle.UpgradeValues[0] - 1f <= maxUpgradeValues[0])
                    {
                        gamePlay.getPlayer()[0].achievementPoints++;
                        vehicle.UpgradeValues[0]--;
                        vehicle.maxHealth -=5;
                        vehicle.health -=5;
                        previousHealth -=5;
                    }
                }
            }

            // Armor and both weapon levels can only be changed while the vehicle is alive.
            if (vehicle.health != 0)
            {
            /*
             * Armor Upgrade
             */
            if (selectedEntry == 1)
            {
                if (input.MenuA)
                {
                    if (gamePlay.getPlayer()[0].achievementPoints > 0 && vehicle.UpgradeValues[1] != maxUpgradeValues[1])
                    {
                        // Clamp keeps the level within the entry level and 5. The point is charged
                        // after the clamp, and the level takes effect on vehicle.armor only when
                        // the exit is confirmed.
                        vehicle.UpgradeValues[1] = MathHelper.Clamp(vehicle.UpgradeValues[1] + 1, armorUpgrade, maxUpgradeValues[1]);
                        gamePlay.getPlayer()[0].achievementPoints -= 1;
                    }
                }

                // Refunds one armor level only if the result stays at or above the entry level,
                // and gives one point back.
                if (input.MenuB)
                {
                    if (vehicle.UpgradeValues[1] - 1 >= armorUpgrade)
                    {
                        vehicle.UpgradeValues[1]--;
                        gamePlay.getPlayer()[0].achievementPoints += 1;
                    }
                }
            }

            /*
             * Main Weapon Upgrade
             */
            if (selectedEntry == 2)
            {
                // Changes only the stored level. setMainWeaponUpgrade turns it into weapon stats
                // on confirmed exit, while Draw shows the text for the new level straight away.
                if (input.MenuA)
                {
                    if (gamePlay.getPlayer()[0].achievementPoints > 0 && vehicle.UpgradeValues[2] != maxUpgradeValues[2])
                    {
                        vehicle.UpgradeValues[2] = MathHelper.Clamp(vehicle.UpgradeValues[2] + 1, mainWeaponUpgrade, maxUpgradeValues[2]);
                        gamePlay.getPlayer()[0].achievementPoints -= 1;
                    }
                }

                if (input.MenuB)
                {
                    if (vehicle.UpgradeValues[2] - 1 >= mainWeaponUpgrade)
                    {
                        vehicle.UpgradeValues[2]--;
                        gamePlay.getPlayer()[0].achievementPoints += 1;
                    }
                }
            }

            /*
             * Secondary Weapon Upgrade
             */
            if (selectedEntry == 3)
            {
                // Same buy and refund rules as the main weapon, applied by
                // setSecondaryWeaponUpgrade on confirmed exit.
                if (input.MenuA)
                {
                    if (gamePlay.getPlayer()[0].achievementPoints > 0 && vehicle.UpgradeValues[3] != maxUpgradeValues[3])
                    {
                        vehicle.UpgradeValues[3] = MathHelper.Clamp(vehicle.UpgradeValues[3] + 1, secondaryWeaponUpgrade, maxUpgradeValues[3]);
                        gamePlay.getPlayer()[0].achievementPoints -= 1;
                    }
                }

                if (input.MenuB)
                {
                    if (vehicle.UpgradeValues[3] - 1 >= secondaryWeaponUpgrade)
                    {
                        vehicle.UpgradeValues[3]--;
                        gamePlay.getPlayer()[0].achievementPoints += 1;
                    }
                }
            }
            }

            /*
             * Health Upgrade
             * add 10 health at a cost of 1000 score points.
             */
            if (selectedEntry == 4)
            {
                // A purchase costs 1000 score for up to 10 health, capped at maxHealth. The full
                // 1000 is charged even when less is added: health 95 of 100 rises to 100 for 1000.
                if (input.MenuA)
                {
                    if (gamePlay.getPlayer()[0].score >= 1000)
                    {
                        if (vehicle.health < vehicle.maxHealth)
                        {
                            // Saves the value before the purchase so that a B press can return to
                            // it exactly.
                            previousHealth = vehicle.health;
                            vehicle.health = (int)MathHelper.Clamp(vehicle.health + 10, health, vehicle.maxHealth);
                            gamePlay.getPlayer()[0].score -= 1000;
                        }
                    }

                }

                if (input.MenuB)
                {
                    // Only health bought here can be refunded. The floor is the entry health plus
                    // 5 for each max health level bought here, because those levels raised health
                    // as well. Example: entry 40 and 2 levels bought gives a floor of 50.
                    if (vehicle.health > health + 5 * (vehicle.UpgradeValues[0] - maxHealthUpgrade))
                    {
                        // Restores the last value before a purchase, then guesses the one before
                        // it as 10 lower, clamped to the floor. Example: entry 40, two purchases
                        // 40→50→60, previous 50. B gives 50 with previous 40; B gives 40; the next
                        // B fails the check.
                        vehicle.health = previousHealth;
                        previousHealth = (int)MathHelper.Clamp(vehicle.health - 10, health + 5 * (vehicle.UpgradeValues[0] - maxHealthUpgrade), vehicle.maxHealth);
                        gamePlay.getPlayer()[0].score += 1000;
                    }
                }
            }

            if (vehicle.health != 0)
            {
                /*
                 * Ammo Upgrade
                 * add 10 ammo for a cost of 500 score points.
                 */
                if (selectedEntry == 5)
                {
                    if (input.MenuA)
                    {
                        // A purchase costs 500 score for up to 10 ammo, capped at maxAmmo. This is
                        // only possible while the vehicle is alive.
                        if (gamePlay.getPlayer()[0].score >= 500)
                        {
                            if (vehicle.primaryWeapon.ammo < vehicle.primaryWeapon.maxAmmo)
                            {
                                previousAmmo = vehicle.primaryWeapon.ammo;
                                vehicle.primaryWeapon.ammo = (int)MathHelper.Clamp(vehicle.primaryWeapon.ammo + 10, ammo, vehicle.primaryWeapon.maxAmmo);
                                gamePlay.getPlayer()[0].score -= 500;
                            }
                        }
                    }

                    if (input.MenuB)
                    {
                        // The floor is the entry ammo. Example: entry 20, two purchases to 40,
                        // previous 30. B gives 30 with previous 20, B gives 20 with previous
                        // clamped to 20, and a further B is refused.
                        if (vehicle.primaryWeapon.ammo > ammo)
                        {
                            vehicle.primaryWeapon.ammo = previousAmmo;
                            previousAmmo = (int)MathHelper.Clamp(vehicle.primaryWeapon.ammo - 10, ammo, vehicle.primaryWeapon.maxAmmo);

                            gamePlay.getPlayer()[0].score += 500;
                        }
                    }
                }
            }

            // Only Back has a Selected handler, so selecting it opens the exit confirmation.
            // MenuCancel does nothing, so the only way to leave this screen is the Back entry.
            if (input.MenuSelect)
            {
                OnSelectEntry(selectedEntry);
            }
            else if (input.MenuCancel)
            {
                //do nothing
            }
        }


        /// <summary>
        /// When the user cancels the Upgrade menu, ask if they want to exit.
        /// </summary>
        protected override void OnCancel()
        {
            // Accepting the box calls ConfirmExitMessageBoxAccepted. Declining leaves this screen
            // open with every purchase from this visit still refundable.
            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen(
                    "Are you sure you want to exit?  All Upgrades will be Final!",
                false, true, this.ScreenManager.Font, Color.White, false);

            confirmQuitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmQuitMessageBox);

        }

        /// <summary>
        /// Set the selected vehicle upgrade values in vehicle, and remove this screen.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, EventArgs e)
        {
            // Applies the armor, main weapon and secondary weapon levels to the vehicle. Max
            // health, health and ammo were already written during input. Removing the screen
            // discards the entry snapshots, so nothing can be refunded afterwards.
            setArmorUpgrade();
            setMainWeaponUpgrade();
            setSecondaryWeaponUpgrade();
            ScreenManager.RemoveScreen(this);
        }

        /// <summary>
        /// Has no body; max health takes effect at purchase time in HandleInput.
        /// </summary>
        public void setMaxHealthUpgrade()
        {
            //empty

        }
        public void setArmorUpgrade()
        {

                // Copies the armor level straight into vehicle.armor, dropping any fractional
                // part.
                vehicle.armor = (int)vehicle.UpgradeValues[1];
        }

        /// <summary>
        /// Picks a branch by exact vehicle.name and then by exact level, and sets absolute values
        /// rather than increments, so calling it again gives the same result. Level 0 and any other
        /// name leave the weapon unchanged.
        /// </summary>
        public void setMainWeaponUpgrade()
        {
            if (vehicle.name.Equals("Tank"))
            {
                    // Tank: each level lowers projectileFireRate by 50, from 750 to 550, and
                    // raises strength by 5, from 15 to 35. Levels 2 and 3 fire 2 projectiles and
                    // levels 4 and 5 fire 3.
                    if (vehicle.UpgradeValues[2] == 1f)
                        {
                            vehicle.primaryWeapon.projectileFireRate = 750;
                            vehicle.primaryWeapon.strength = 15;
                        }

                    if (vehicle.UpgradeValues[2] == 2f)
                        { 
                            vehicle.primaryWeapon.projectileFireRate = 700;
                            vehicle.primaryWeapon.strength = 20;
                            vehicle.primaryWeapon.numberToFire = 2;
                        }

                    if (vehicle.UpgradeValues[2] == 3f)
                        { 
                            vehicle.primaryWeapon.projectileFireRate = 650;
                            vehicle.primaryWeapon.strength = 25;
                            vehicle.primaryWeapon.numberToFire = 2;
                        }

                    if (vehicle.UpgradeValues[2] == 4f)
                        { 
                            vehicle.primaryWeapon.projectileFireRate = 600;
                            vehicle.primaryWeapon.strength = 30;
                            vehicle.primaryWeapon.numberToFire = 3;
                        }

                    if (vehicle.UpgradeValues[2] == 5f)
                        { 
                            vehicle.primaryWeapon.projectileFireRate = 550;
                            vehicle.primaryWeapon.strength = 35;
                            vehicle.primaryWeapon.numberToFire = 3;
                        }
            }

            // Helicopter: projectileFireRate is 600 at levels 1, 3 and 5 and 700 at levels 2 and
            // 4, where the number fired rises to 2 and then 3.
            if (vehicle.name.Equals("Helicopter"))
            {
                if (vehicle.UpgradeValues[2] == 1f)
                {
                    vehicle.primaryWeapon.projectileFireRate = 600;
                }

                if (vehicle.UpgradeValues[2] == 2f)
                {
                    vehicle.primaryWeapon.projectileFireRate = 700;
                    vehicle.primaryWeapon.numberToFire = 2;
                }

                if (vehicle.UpgradeValues[2] == 3f)
                {
                    vehicle.primaryWeapon.projectileFireRate = 600;
                    vehicle.primaryWeapon.strength = 15;
                    vehicle.primaryWeapon.numberToFire = 2;
                }

                if (vehicle.UpgradeValues[2] == 4f)
                {
                    vehicle.primaryWeapon.projectileFireRate = 700;
                    vehicle.primaryWeapon.strength = 15;
                    vehicle.primaryWeapon.numberToFire = 3;
                }

                if (vehicle.UpgradeValues[2] == 5f)
                {
                    vehicle.primaryWeapon.projectileFireRate = 600;
                    vehicle.primaryWeapon.strength = 20;
                    vehicle.primaryWeapon.numberToFire = 3;
                }
            }

            // Casts the vehicle to Sub, so a vehicle named "Sub" must be a Sub instance.
            // primaryWeapon.strength is derived after the sea-to-air fields are set, as strength ×
            // 0.5 × count, truncated: level 2 gives 8×0.5×5 = 20, level 3 gives 30, and level 5
            // gives 15×0.5×7 = 52.5, stored as 52. Level 1 uses whatever count the sea-to-air gun
            // already has.
            if (vehicle.name.Equals("Sub"))
            {
                if (vehicle.UpgradeValues[2] == 1f)
                {
                    ((Sub)vehicle).seaToAirGun.strength = 8;
                    ((Sub)vehicle).primaryWeapon.strength = (int) ( ((Sub)vehicle).seaToAirGun.strength * .5 * ((Sub)vehicle).seaToAirGun.numberToFire);
                }

                if (vehicle.UpgradeValues[2] == 2f)
                {
                    ((Sub)vehicle).seaToAirGun.numberToFire = 5;
                    ((Sub)vehicle).seaToAirGun.strength = 8;
                    ((Sub)vehicle).primaryWeapon.strength = (int)( ((Sub)vehicle).seaToAirGun.strength * .5 * ((Sub)vehicle).seaToAirGun.numberToFire);
                    ((Sub)vehicle).primaryWeapon.projectileFireRate = 500;
                }

                if (vehicle.UpgradeValues[2] == 3f)
                {
                    ((Sub)vehicle).seaToAirGun.numberToFire = 5;
                    ((Sub)vehicle).seaToAirGun.strength = 12;
                    ((Sub)vehicle).primaryWeapon.strength = (int)( ((Sub)vehicle).seaToAirGun.strength * .5 * ((Sub)vehicle).seaToAirGun.numberToFire);
                    ((Sub)vehicle).primaryWeapon.projectileFireRate = 500;
                }

                if (vehicle.UpgradeValues[2] == 4f)
                {
                    ((Sub)vehicle).seaToAirGun.numberToFire = 5;
                    ((Sub)vehicle).seaToAirGun.strength = 12;
                    ((Sub)vehicle).primaryWeapon.strength = (int)( ((Sub)vehicle).seaToAirGun.strength * .5 * ((Sub)vehicle).seaToAirGun.numberToFire);
                    ((Sub)vehicle).primaryWeapon.projectileFireRate = 500;
                    ((Sub)vehicle).primaryWeapon.weaponProjectileSpeed = 10f;
                }

                if (vehicle.UpgradeValues[2] == 5f)
                {
                    ((Sub)vehicle).seaToAirGun.numberToFire = 7;
                    ((Sub)vehicle).seaToAirGun.strength = 15;
                    ((Sub)vehicle).primaryWeapon.strength = (int)( ((Sub)vehicle).seaToAirGun.strength * .5 * ((Sub)vehicle).seaToAirGun.numberToFire);
                    ((Sub)vehicle).primaryWeapon.projectileFireRate = 500;
                    ((Sub)vehicle).primaryWeapon.weaponProjectileSpeed = 10f;
                }
            }

            // Casts the vehicle to Hovercraft. Flak strength stays 4, and primaryWeapon.strength
            // is 4 × count: 24 at levels 1 to 3, 32 at level 4 and 40 at level 5. Levels 2 and up
            // also set projectileFireRate to 500.
            if (vehicle.name.Equals("Hovercraft"))
            {
                if (vehicle.UpgradeValues[2] == 1f)
                {
                    ((Hovercraft)vehicle).flakGun.numberToFire = 6;
                    ((Hovercraft)vehicle).flakGun.strength = 4;
                    ((Hovercraft)vehicle).primaryWeapon.strength = ((Hovercraft)vehicle).flakGun.strength * ((Hovercraft)vehicle).flakGun.numberToFire;
                }

                if (vehicle.UpgradeValues[2] == 2f)
                {
                    ((Hovercraft)vehicle).flakGun.numberToFire = 6;
                    ((Hovercraft)vehicle).flakGun.strength = 4;
                    ((Hovercraft)vehicle).primaryWeapon.strength = ((Hovercraft)vehicle).flakGun.strength * ((Hovercraft)vehicle).flakGun.numberToFire;
                    ((Hovercraft)vehicle).primaryWeapon.projectileFireRate = 500;
                }

                if (vehicle.UpgradeValues[2] == 3f)
                {
                    ((Hovercraft)vehicle).flakGun.numberToFire = 6;
                    ((Hovercraft)vehicle).flakGun.strength = 4;
                    ((Hovercraft)vehicle).primaryWeapon.strength = ((Hovercraft)vehicle).flakGun.strength * ((Hovercraft)vehicle).flakGun.numberToFire;
                    ((Hovercraft)vehicle).primaryWeapon.projectileFireRate = 500;
                }

                if (vehicle.UpgradeValues[2] == 4f)
                {
                    ((Hovercraft)vehicle).flakGun.numberToFire = 8;
                    ((Hovercraft)vehicle).flakGun.strength = 4;
                    ((Hovercraft)vehicle).primaryWeapon.strength = ((Hovercraft)vehicle).flakGun.strength * ((Hovercraft)vehicle).flakGun.numberToFire;
                    ((Hovercraft)vehicle).primaryWeapon.projectileFireRate = 500;
                }

                if (vehicle.UpgradeValues[2] == 5f)
                {
                    ((Hovercraft)vehicle).flakGun.numberToFire = 10;
                    ((Hovercraft)vehicle).flakGun.strength = 4;
                    ((Hovercraft)vehicle).primaryWeapon.strength = ((Hovercraft)vehicle).flakGun.strength * ((Hovercraft)vehicle).flakGun.numberToFire;
                    ((Hovercraft)vehicle).primaryWeapon.projectileFireRate = 500;
                }
            }

        }

        /// <summary>
        /// Both branches share a pattern. Level 1 only sets projectileFireRate to 175. Levels 2 and
        /// 3 switch to the double-shot sprite and levels 4 and 5 to the triple-shot sprite, with
        /// fire rate 250 on the first level of each pair and 175 on the second. Level 0 changes
        /// nothing.
        /// </summary>
        public void setSecondaryWeaponUpgrade()
        {
            // With ScreenManager.mode equal to 0, strengths are 8 and 12; any other mode uses 6
            // and 9.
            if (TankGameSpace.ScreenManager.mode == 0)
            {
                    // each case switches the sprite for a single, double, or triple shot gun and its fire rate.
                    if (vehicle.UpgradeValues[3] == 1f)
                        {
                            vehicle.secondaryWeapon.projectileFireRate = 175;
                        }

                    if (vehicle.UpgradeValues[3] == 2f)
                        { 
                            vehicle.secondaryWeapon.strength = 8;
                            vehicle.secondaryWeapon.projectileFireRate = 250;
                            vehicle.secondaryWeapon.projectileSprite = "Projectiles\\doubleshot_black10x6";
                        }

                    if (vehicle.UpgradeValues[3] == 3f)
                        { 
                            vehicle.secondaryWeapon.strength = 8;
                            vehicle.secondaryWeapon.projectileFireRate = 175;
                            vehicle.secondaryWeapon.projectileSprite = "Projectiles\\doubleshot_black10x6";
                        }

                    if (vehicle.UpgradeValues[3] == 4f)
                        { 
                            vehicle.secondaryWeapon.strength = 12;
                            vehicle.secondaryWeapon.projectileFireRate = 250;
                            vehicle.secondaryWeapon.projectileSprite = "Projectiles\\tripleshot_black10x13";
                        }

                    if (vehicle.UpgradeValues[3] == 5f)
                        { 
                            vehicle.secondaryWeapon.strength = 12;
                            vehicle.secondaryWeapon.projectileFireRate = 175;
                            vehicle.secondaryWeapon.projectileSprite = "Projectiles\\tripleshot_black10x13";
                        }
            }
            else
            {
                if (vehicle.UpgradeValues[3] == 1f)
                {
                    vehicle.secondaryWeapon.projectileFireRate = 175;
                }

                if (vehicle.UpgradeValues[3] == 2f)
                {
                    vehicle.secondaryWeapon.strength = 6;
                    vehicle.secondaryWeapon.projectileFireRate = 250;
                    vehicle.secondaryWeapon.projectileSprite = "Projectiles\\doubleshot_black10x6";
                }

                if (vehicle.UpgradeValues[3] == 3f)
                {
                    vehicle.secondaryWeapon.strength = 6;
                    vehicle.secondaryWeapon.projectileFireRate = 175;
                    vehicle.secondaryWeapon.projectileSprite = "Projectiles\\doubleshot_black10x6";
                }

                if (vehicle.UpgradeValues[3] == 4f)
                {
                    vehicle.secondaryWeapon.strength = 9;
                    vehicle.secondaryWeapon.projectileFireRate = 250;
                    vehicle.secondaryWeapon.projectileSprite = "Projectiles\\tripleshot_black10x13";
                }

                if (vehicle.UpgradeValues[3] == 5f)
                {
                    vehicle.secondaryWeapon.strength = 9;
                    vehicle.secondaryWeapon.projectileFireRate = 175;
                    vehicle.secondaryWeapon.projectileSprite = "Projectiles\\tripleshot_black10x13";
                }
            }
        }

        /// <summary>
        /// Back leads to the same confirmation box as a cancel would.
        /// </summary>
        void BackMenuEntrySelected(object sender, EventArgs e)
        {
            OnCancel();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                   bool coveredByOtherScreen)
        {
            // Passes false for coveredByOtherScreen, so the base update treats this screen as
            // uncovered while the confirmation box or a pop up sits on top of it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        /// <summary>
        /// Draws the vehicle upgrade screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            MenuEntry maxHealthEntry = menuEntries[0];

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // The box is drawn at its own texture size from 670,183; the description text at
            // posTwo (700,252) lands inside it.
            Rectangle fullscreen2 = new Rectangle(670, 183, box.Width, box.Height);

            
            

            // TransitionAlpha is used as a grey level, so the background and box fade in and out
            // with the screen.
            byte fade = TransitionAlpha;

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));
            spriteBatch.Draw(box, fullscreen2, new Color(fade, fade, fade));

            

            SpriteFont arial16 = ScreenManager.Font;
            SpriteFont menuTitleFont = ScreenManager.TitleFont;
            SpriteFont arial18 = ScreenManager.MenuFont20;

            // One 41-pixel row height, shared by the label column and the value column.
            int lineSpace = 41;

            

            // posOne tracks the label column and posOneOne the value column at x 570; both advance
            // by lineSpace so values stay on the same rows as their entries.
            Vector2 posOne = new Vector2(170, 202);
            Vector2 posOneOne = new Vector2(570, 202);
            Vector2 posTwo = new Vector2(700, 252);

            // A vertical origin of half the line spacing centres each string on its y coordinate.
            Vector2 origin = new Vector2(0, arial16.LineSpacing / 2);
            Vector2 upgradePointsLength = arial16.MeasureString("Total Achievement Points:    ");
            Vector2 scorePointsLength = arial16.MeasureString("Total Score Points: ");

            float textScale = 1f;


            // Squaring the transition position eases the motion. During transition on, the points
            // line starts up to 256 pixels to the left; during transition off, it moves up to 512
            // pixels to the right.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
                posOne.X -= transitionOffset * 256;
            else
                posOne.X += transitionOffset * 512;

            spriteBatch.DrawString(arial16, "Total Achievement Points:    " + gamePlay.getPlayer()[0].achievementPoints, posOne, Color.Black, 0f, origin, textScale, SpriteEffects.None, 0f);

            // Row trace: points at y 202; entries 0–3 and their levels at 243, 284, 325 and 366; a
            // blank row; score at 448; health and ammo at 489 and 530; Back at 612.
            posOne = new Vector2(240, 202 + lineSpace);
            posOneOne.Y += lineSpace;
      

            // Draw each menu entry in turn.
            for (int i = 0; i <= 3; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                menuEntry.Draw(this, posOne, isSelected, gameTime);
                
                posOne.Y += lineSpace;
            }
            for (int i = 0; i <= 3; i++)
            {
                // Prints each level against its maximum, for example "2/5"; float formatting shows
                // whole values without decimals.
                spriteBatch.DrawString(arial16, vehicle.UpgradeValues[i] + "/" + maxUpgradeValues[i], posOneOne, Color.Black, 0f, origin, textScale, SpriteEffects.None, 0f);
                posOneOne.Y += lineSpace;
            }

            // Skips one row, so the score line sits apart from the upgrade rows.
            posOne = new Vector2(170, posOne.Y + lineSpace);
            posOneOne.Y += lineSpace;

            spriteBatch.DrawString(arial16, "Total Score Points: " + gamePlay.getPlayer()[0].score, posOne, Color.Black, 0f, origin, textScale, SpriteEffects.None, 0f);
            posOne = new Vector2(240, posOne.Y + lineSpace);
            posOneOne.Y += lineSpace;


            // Draw each menu entry in turn.
            for (int i = 4; i <= 5; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                menuEntry.Draw(this, posOne, isSelected, gameTime);

                posOne.Y += lineSpace;
            }

            // Health and ammo values are drawn 35 pixels left of the value column.
            spriteBatch.DrawString(arial16, vehicle.health + "/" + vehicle.maxHealth, new Vector2(posOneOne.X - 35, posOneOne.Y), Color.Black, 0f, origin, textScale, SpriteEffects.None, 0f);
            posOneOne.Y += lineSpace;
            spriteBatch.DrawString(arial16, vehicle.primaryWeapon.ammo + "/" + vehicle.primaryWeapon.maxAmmo, new Vector2(posOneOne.X - 35, posOneOne.Y), Color.Black, 0f, origin, textScale, SpriteEffects.None, 0f);
            posOne.Y += lineSpace;

            // Draw each menu entry in turn.
            for (int i = 6; i < 7; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                menuEntry.Draw(this, posOne, isSelected, gameTime);
            }

            // Give each page corresponding text.
            if (selectedEntry == 0)
            {
                spriteBatch.DrawString(arial18, "Upgrade Vehicle Maximum Health by 5.", posTwo, Color.Black, 0, origin, 1f, SpriteEffects.None, 0);
            }

            else if (selectedEntry == 1)
            {
                spriteBatch.DrawString(arial18, "Upgrade Vehicle Armor to Reduce \nIncoming Damage.\n\nHealth = Health - (Armor - Damage)", posTwo, Color.Black, 0, origin, 1f, SpriteEffects.None, 0);
            }

            else if (selectedEntry == 2)
            {
                // vehicle.id picks the vehicle's table and the main weapon level picks the row, so
                // id must be 0 to 3 and the level 0 to 5.
                spriteBatch.DrawString(arial18, upgradeText[vehicle.id][(int)vehicle.UpgradeValues[2]], posTwo, Color.Black, 0, origin, 1f, SpriteEffects.None, 0);

                // The next-level text sits 5 font line spacings minus 15 pixels below the current
                // text; the secondary weapon text uses 4.
                spriteBatch.DrawString(arial18, nextUpgradeText[vehicle.id][(int)vehicle.UpgradeValues[2]], new Vector2(posTwo.X, posTwo.Y + arial16.LineSpacing * 5 - 15), Color.Black, 0, origin, 1f, SpriteEffects.None, 0);
            }

            else if (selectedEntry == 3)
            {
                // Secondary weapon text uses the shared table, indexed only by level.
                spriteBatch.DrawString(arial18, secondaryUpgradeText[(int)vehicle.UpgradeValues[3]], posTwo, Color.Black, 0, origin, 1f, SpriteEffects.None, 0);

                spriteBatch.DrawString(arial18, nextsecondaryUpgradeText[(int)vehicle.UpgradeValues[3]], new Vector2(posTwo.X, posTwo.Y + arial16.LineSpacing * 4 - 15), Color.Black, 0, origin, 1f, SpriteEffects.None, 0);
            }

            else if (selectedEntry == 4)
            {
                spriteBatch.DrawString(arial18, "Replenish Vehicle Health by 10 at cost\n of 1000 Score Points.", posTwo, Color.Black, 0, origin, 1f, SpriteEffects.None, 0);

            }
            else if (selectedEntry == 5)
            {
                spriteBatch.DrawString(arial18, "Increase Ammo Supply by 10 at cost\n of 500 Score Points.", posTwo, Color.Black, 0, origin, 1f, SpriteEffects.None, 0);
            }

            else
            {
                // continue button
            }

            // The up/down hint is hidden when Back is selected.
            if (selectedEntry != 6)
            {
                spriteBatch.Draw(
                    upDown,
                    new Vector2(410, 594),
                    Color.White);
            }

            // Make the menu slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).
           
            // Draw the menu title centered on the screen
            Vector2 titlePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 80);
            Vector2 titleOrigin = arial16.MeasureString(menuTitle) / 2;
            Color titleColor = new Color(Color.Black.R, Color.Black.G, Color.Black.B, TransitionAlpha);
            float titleScale = 1f;

            // The title rises by up to 100 pixels using the same squared transition offset.
            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(menuTitleFont, menuTitle, titlePosition, titleColor, 0, titleOrigin, titleScale, SpriteEffects.None, 0);

            // Ends the single sprite batch begun above, which holds every sprite and string this
            // method draws.
            spriteBatch.End();
        }

        #endregion
    }
}
