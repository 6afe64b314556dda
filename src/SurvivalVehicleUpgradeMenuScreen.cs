/*
 * Runs a pop-up menu over survival gameplay where the player spends or refunds the first player's
 * achievement points on four upgrade tracks (max health, armor, main weapon, secondary weapon) for
 * one vehicle, each with levels 0 to 5. The constructor records the vehicle's levels at opening,
 * and those act as floors, so a refund can only undo points spent during this visit. HandleInput
 * moves the selection and changes the levels; health changes the vehicle straight away, while the
 * other three tracks only change the level number. Once the player confirms leaving, the
 * confirmation handler turns the final levels into armor and weapon stats and removes the screen.
 * Draw shows the level of each track, the point balance and a description of the selected track.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    /// <summary>
    /// Pop-up screen shown during survival play that lets the player spend
    /// achievement points on upgrades for the current vehicle.
    /// </summary>
    internal class SurvivalVehicleUpgradeMenuScreen : MenuScreen
    {
        /// <summary>
        /// Created on the first LoadContent call and reused after that; every texture and font
        /// loaded through it is released together by UnloadContent.
        /// </summary>
        ContentManager content;
        Texture2D backgroundTexture;

        /// <summary>
        /// Marker icon drawn just left of whichever menu entry is selected.
        /// </summary>
        Texture2D tinyNuke;
        /// <summary>
        /// Asset name passed to the constructor, so it has to be set before LoadContent loads it.
        /// </summary>
        string backgroundTextureName;

        SpriteFont upgradeTextFont;

        /// <summary>
        /// Source of the point balance: entry 0 of getPlayer() is the only player whose
        /// achievementPoints are spent or refunded here.
        /// </summary>
        GameplayScreen gamePlay;

        //Selected Vehicle
        Vehicle vehicle;

        //Saved Stats->Needed to Return back to GamePlay

        float health;
        float ammo;

        /// <summary>
        /// Upgrade levels the vehicle had when the screen opened; HandleInput will not refund any
        /// track below its own value, so points spent in earlier visits stay spent.
        /// </summary>
        float maxHealthUpgrade;
        float armorUpgrade;
        float mainWeaponUpgrade;
        float secondaryWeaponUpgrade;
        float maxHealth;

        /// <summary>
        /// Outer index is vehicle.id and inner index is the current main weapon level; the
        /// constructor fills the four rows and Draw reads them.
        /// </summary>
        private string[][] upgradeText = new string[4][];
        private string[][] nextUpgradeText = new string[4][];

        //Texures
        Texture2D updown;

        //Upgrade Text & Max Upgrades
        private static float[] maxUpgradeValues = { 5, 5, 5, 5 };

        //Tank Upgrade Text
        private string[] tankUpgradeText = {
            "Tank Main Weapon Upgrades.",
            "Current Upgrade\n" + "    - Rate of Fire Increased \n" + "    - Missile Strength Increased",
            "Current Upgrade\n" + "    - 2 Missiles\n" + "    - Rate of Fire Increased \n" + "    - Missile Strength Increased",
            "Current Upgrade\n" + "    - 2 Missiles\n" + "    - Rate of Fire Increased \n" + "    - Missile Strength Increased",
            "Current Upgrade\n" + "    - 3 Missiles\n" + "    - Rate of Fire Increased \n" + "    - Missile Strength Increased",
            "Current Upgrade\n" + "    - 3 Missiles\n" + "    - Rate of Fire Increased \n" + "    - Missile Strength Increased",
        };

        /// <summary>
        /// Entry i describes what level i+1 adds, so a tank at level 0 sees the first entry, and
        /// the last entry is the text shown at level 5.
        /// </summary>
        private string[] tankNextUpgradeText ={
            "Next Upgrade\n" + "    - Increase Rate of Fire \n" + "    - Increase Missile Strength",
            "Next Upgrade\n" + "    - 2 Missiles\n" + "    - Increase Rate of Fire \n" + "    - Increase Missile Strength",
            "Next Upgrade\n" + "    - 2 Missiles\n" + "    - Increase Rate of Fire \n" + "    - Increase Missile Strength",
            "Next Upgrade\n" + "    - 3 Missiles\n" + "    - Increase Rate of Fire \n" + "    - Increase Missile Strength",
            "Next Upgrade\n" + "    - 3 Missiles\n" + "    - Increase Rate of Fire \n" + "    - Increase Missile Strength",
            "Next Upgrade\n" + "    - Max'd Out...Go Kill Stuff!"
        };

        //Helicopter Upgrade Text
        private string[] heliUpgradeText = {
            "Helicopter Main Weapon Upgrades.",
            "Current Upgrade\n" + "  - Rate of Fire Increased",
            "Current Upgrade\n" + "  - 2 Seekers " + "\n  - Normal Rate of Fire",
            "Current Upgrade\n" + "  - 2 Seekers " + "\n  - Increased Rate of Fire\n  - Increased Seeker Strength",
            "Current Upgrade\n" + "  - 3 Seekers " + "\n  - Normal Rate of Fire",
            "Current Upgrade\n" + "  - 3 Seekers " + "\n  - Increased Rate of Fire\n  - Increased Seeker Strength",
        };

        /// <summary>
        /// Same layout as the tank arrays: the current text has a heading at index 0 and then one
        /// entry per level from 1 to 5, and the next text has six entries, one per current level.
        /// </summary>
        private string[] heliNextUpgradeText = {
            "Next Upgrade\n" + "  - Increase Rate of Fire",
            "Next Upgrade\n" + "  - 2 Seekers " + "\n  - Normal Rate of Fire",
            "Next Upgrade\n" + "  - 2 Seekers " + "\n  - Increased Rate of Fire \n  - Increased Seeker Strength",
            "Next Upgrade\n" + "  - 3 Seekers " + "\n  - Normal Rate of Fire",
            "Next Upgrade\n" + "  - 3 Seekers " + "\n  - Increased Rate of Fire \n  - Increased Seeker Strength",
            "Next Upgrade\n" + "  - Max'd Out...Go Kill Stuff!"
        };

        //Submarine Upgrade Text
        private string[] subUpgradeText = {
            "Sub Main Weapon Upgrades.",
            "Current Upgrade\n" + "  - Increase Sea-to-Air Missile Strength " + "\n  - Increase Torpedo Strength",
            "Current Upgrade\n" + "  - 6 Sea-to-Air Missiles " + "\n  - Increase Rate of Fire",
            "Current Upgrade\n" + "  - Increase Sea-to-Air Missile Strength " + "\n  - Increase Torpedo Strength",
            "Current Upgrade\n" + "  - Increase Projectile Speed ",
            "Current Upgrade\n" + "  - 8 Sea-to-Air Missiles " + "\n  - Increase Sea-to-Air Missile Strength\n  - Increase Torpedo Strength",
        };

        private string[] subNextUpgradeText = {
            "Next Upgrade\n" + "  - Increase Sea-to-Air Missile Strength " + "\n  - Increase Torpedo Strength",
            "Next Upgrade\n" + "  - 6 Sea-to-Air Missiles " + "\n  - Increase Rate of Fire",
            "Next Upgrade\n" + "  - Increase Sea-to-Air Missile Strength " + "\n  - Increase Torpedo Strength",
            "Next Upgrade\n" + "  - Increase Projectile Speed ",
            "Next Upgrade\n" + "  - 8 Sea-to-Air Missiles " + "\n  - Increase Sea-to-Air Missile Strength\n  - Increase Torpedo Strength",
            "Next Upgrade\n" + "  - Max'd Out...Go Kill Stuff!"
        };

        //Hover Upgrade Text
        private string[] hoverUpgradeText = {
            "Hover Main Weapon Upgrades.",
            "Current Upgrade\n" + "  - 6 Flak Seekers " + "\n  - Increase Missile Strength",
            "Current Upgrade\n" + "  - Increase Rate of Fire ",
            "Current Upgrade\n" + "  - Increase Missile Strength",
            "Current Upgrade\n" + "  - 8 Flak Seekers ",
            "Current Upgrade\n" + "  - 10 Flak Seekers " + "\n  - Increase Missile Strength",
        };

        /// <summary>
        /// Index 0 here pairs with a level 0 hover craft, whose current text shows only the heading
        /// line.
        /// </summary>
        private string[] hoverNextUpgradeText = {
            "Next Upgrade\n" + "  - 6 Flak Seekers " + "\n  - Increase Missile Strength",
            "Next Upgrade\n" + "  - Increase Rate of Fire ",
            "Next Upgrade\n" + "  - Increase Missile Strength",
            "Next Upgrade\n" + "  - 8 Flak Seekers ",
            "Next Upgrade\n" + "  - 10 Flak Seekers " + "\n  - Increase Missile Strength",
            "Next Upgrade\n" + "  - Max'd Out...Go Kill Stuff!"
        };

        //Upgrade Machine Gun
        private string[] secondaryUpgradeText = {
            "Upgrade Machine Gun",
            "Current Upgrade\n" + "  - Increased Machine Gun Rate of Fire",
            "Current Upgrade\n" + "  - Double Shot Machine Gun\n  - Normal Rate of Fire",
            "Current Upgrade\n" + "  - Double Shot Machine Gun\n  - Increased Rate of Fire",
            "Current Upgrade\n" + "  - Triple Shot Machine Gun\n  - Normal Rate of Fire",
            "Current Upgrade\n" + "  - Triple Shot Machine Gun\n  - Increased Rate of Fire",
        };

        /// <summary>
        /// Indexed straight by the secondary weapon level, the same for every vehicle type, unlike
        /// the per-vehicle main weapon arrays.
        /// </summary>
        private string[] nextsecondaryUpgradeText = {
            "Next Upgrade\n" + "  - Increase Rate of Fire",
            "Next Upgrade\n" + "  - Double Shot Machine Gun\n  - Normal Rate of Fire",
            "Next Upgrade\n" + "  - Double Shot Machine Gun\n  - Increased Rate of Fire",
            "Next Upgrade\n" + "  - Triple Shot Machine Gun\n  - Normal Rate of Fire",
            "Next Upgrade\n" + "  - Triple Shot Machine Gun\n  - Increased Rate of Fire",
            "Next Upgrade\n" + "  - Max'd Out...Go Kill Stuff!"
        };

        /// <summary>
        /// Constructor.
        /// </summary>
        public SurvivalVehicleUpgradeMenuScreen()
            : base("Vehicle Upgrades")
        { }

        /// <summary>
        /// The title is built from vehicle.name, so vehicle must not be null, and the vehicle's
        /// UpgradeValues must already hold its levels because they are copied here as refund
        /// floors.
        /// </summary>
        public SurvivalVehicleUpgradeMenuScreen(string textureName, GameplayScreen gamePlay, Vehicle vehicle)
            : base(vehicle.name + " Upgrades")
        {
            // As a popup, the screen manager does not transition the gameplay screen underneath
            // off while this menu is shown.
            IsPopup = true;

            this.gamePlay = gamePlay;
            this.vehicle = vehicle;

            // Health and primary ammo are recorded at opening; HandleInput changes vehicle.health
            // directly and does not read these copies.
            health = vehicle.health;
            ammo = vehicle.primaryWeapon.ammo;

            maxHealth = vehicle.maxHealth;

            // Each track's opening level becomes its refund floor. For example, if the armor level
            // is 2 here, B can lower it only while the result stays at 2 or above.
            maxHealthUpgrade = vehicle.UpgradeValues[(int)Upgrade.Health];
            armorUpgrade = vehicle.UpgradeValues[(int)Upgrade.Armor];
            mainWeaponUpgrade = vehicle.UpgradeValues[(int)Upgrade.MainWeapon];
            secondaryWeaponUpgrade = vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon];


            // This order sets the mapping from vehicle.id to text: 0 tank, 1 helicopter, 2 sub, 3
            // hover. Draw indexes by vehicle.id, so an id outside 0 to 3 would fall outside these
            // rows.
            upgradeText[0] = this.tankUpgradeText;
            upgradeText[1] = this.heliUpgradeText;
            upgradeText[2] = this.subUpgradeText;
            upgradeText[3] = this.hoverUpgradeText;


            nextUpgradeText[0] = this.tankNextUpgradeText;
            nextUpgradeText[1] = this.heliNextUpgradeText;
            nextUpgradeText[2] = this.subNextUpgradeText;
            nextUpgradeText[3] = this.hoverNextUpgradeText;

            this.backgroundTextureName = textureName;

            // Half-second fades in and out; Draw turns the resulting TransitionAlpha into the
            // background tint and the title alpha.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            // Create our menu entries.
            MenuEntry maxHealthMenuEntry = new MenuEntry("Max Health");
            MenuEntry armorMenuEntry = new MenuEntry("Armor");
            MenuEntry mainWeaponMenuEntry = new MenuEntry("Main Weapon");
            MenuEntry machineGunMenuEntry = new MenuEntry("Secondary Weapon");

            // Only Done gets a Selected handler. The four upgrade entries are changed with the A
            // and B inputs in HandleInput, not by selecting them.
            MenuEntry backMenuEntry = new MenuEntry("Done");

            // Hook up menu event handlers.
            backMenuEntry.Selected += BackMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(maxHealthMenuEntry);
            MenuEntries.Add(armorMenuEntry);
            MenuEntries.Add(mainWeaponMenuEntry);
            MenuEntries.Add(machineGunMenuEntry);

            // Done is added last, so the entries hold indexes 0 Max Health, 1 Armor, 2 Main
            // Weapon, 3 Secondary Weapon, 4 Done. The selectedEntry checks in HandleInput and the
            // loops in Draw depend on this order.
            MenuEntries.Add(backMenuEntry);
        }

        /// <summary>
        /// Loads the background named in the constructor, plus the fonts and sprites this screen
        /// draws, through its own ContentManager.
        /// </summary>
        public override void LoadContent()
        {
            // The null check keeps a second LoadContent call from replacing the manager and losing
            // track of assets it already loaded.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            backgroundTexture = content.Load<Texture2D>(backgroundTextureName);

            //Load Fonts and Textures

            upgradeTextFont = content.Load<SpriteFont>(@"Fonts\menufont18");

            // Hint graphic that Draw places beside the Done row whenever Done is not selected.
            updown = content.Load<Texture2D>(@"Sprites\vehicleupgradeupdownSurvival");

            tinyNuke = (content).Load<Texture2D>("tiny_nuke");
        }

        /// <summary>
        /// Unload graphics content used by the game screen.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases everything loaded through this screen's ContentManager; HandleInput also
            // calls this before it clears the screens on sign-out.
            content.Unload();
        }


        /// <summary>
        /// Handles navigation and upgrade changes itself and never calls the base HandleInput, so
        /// the only input effects are the ones coded below.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Looks up the gamer at the active controller index and sets the shared
            // playerSignedOut flag when that gamer is no longer among the signed-in gamers.
            if (Gamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex]))
            { }
            else
            {
                playerSignedOut = true;
            }
            // On sign-out, stops the music and vehicle sound cues, releases this screen's content,
            // clears every screen, then pushes the main menu with the sign-out popup on top of it.
            if (playerSignedOut)
            {
                AudioManager.GetMusicCue().Stop(AudioStopOptions.AsAuthored);
                AudioManager.GetVehicleCue().Stop(AudioStopOptions.AsAuthored);
                this.UnloadContent();
                ScreenManager.RemoveAllScreens();
                ScreenManager.AddScreen(new MainMenuScreen());
                ScreenManager.AddScreen(new PopUpScreen(@"PopUps\signOutPopUp"));
            }


            // Moving up from the first entry wraps to the last entry, index 4 (Done).
            if (input.MenuUp)
            {
                selectedEntry--;

                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
            }

            // Moving down past Done wraps back to index 0.
            if (input.MenuDown)
            {
                selectedEntry++;

                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
            }

            // Max health track. Unlike the other tracks, it changes the vehicle at once instead of
            // waiting for the exit confirmation.
            if (this.selectedEntry == 0)
            {
                if (input.MenuA)
                {
                    // A purchase needs at least one point; a balance of zero or less blocks every
                    // upgrade.
                    if (gamePlay.getPlayer()[0].achievementPoints > 0)
                    {
                        if (vehicle.UpgradeValues[(int)Upgrade.Health] != maxUpgradeValues[(int)Upgrade.Health])
                        {
                            // The new level must lie between the opening floor and the cap of 5.
                            // For example, at level 4 a press goes to 5, and at level 5 the
                            // earlier check already stops it.
                            if ((vehicle.UpgradeValues[(int)Upgrade.Health] + 1 >= maxHealthUpgrade)
                                && (vehicle.UpgradeValues[(int)Upgrade.Health] + 1 <= maxUpgradeValues[(int)Upgrade.Health]))
                            {
                                gamePlay.getPlayer()[0].achievementPoints--;
                                vehicle.UpgradeValues[(int)Upgrade.Health]++;
                                // Each level adds 5 to both max health and current health, so a
                                // vehicle at 40/60 becomes 45/65.
                                vehicle.maxHealth = vehicle.maxHealth + 5;
                                vehicle.health = vehicle.health + 5;
                            }




                        }

                    }

                }

                if (input.MenuB)
                {
                    // A refund is allowed only while the lowered level stays at or above the
                    // opening floor; it returns the point and takes 5 off both max and current
                    // health.
                    if ((vehicle.UpgradeValues[(int)Upgrade.Health] - 1 >= maxHealthUpgrade)
                                && (vehicle.UpgradeValues[(int)Upgrade.Health] - 1 <= maxUpgradeValues[(int)Upgrade.Health]))
                    {
                        gamePlay.getPlayer()[0].achievementPoints++;
                        vehicle.UpgradeValues[(int)Upgrade.Health]--;
                        vehicle.maxHealth = vehicle.maxHealth - 5;
                        vehicle.health = vehicle.health - 5;
                    }
                }
            }

            // Armor track: only the level number changes here; setArmorUpgrade copies it into
            // vehicle.armor after the exit is confirmed.
            if (this.selectedEntry == 1)
            {
                if (input.MenuA)
                {
                    if (gamePlay.getPlayer()[0].achievementPoints > 0)
                    {
                        if (vehicle.UpgradeValues[(int)Upgrade.Armor] != maxUpgradeValues[(int)Upgrade.Armor])
                        {
                            // The clamp keeps the level between its opening floor and 5. The
                            // not-at-cap check above already rules out the case where a clamp
                            // would swallow the increase while a point is still spent.
                            vehicle.UpgradeValues[(int)Upgrade.Armor] = MathHelper.Clamp(vehicle.UpgradeValues[(int)Upgrade.Armor] + 1, armorUpgrade, maxUpgradeValues[(int)Upgrade.Armor]);

                            gamePlay.getPlayer()[0].achievementPoints = gamePlay.getPlayer()[0].achievementPoints - 1;

                        }
                    }

                }

                if (input.MenuB)
                {
                    // Refunds stop at the opening floor, so levels bought on earlier visits cannot
                    // be sold back.
                    if ((vehicle.UpgradeValues[(int)Upgrade.Armor] - 1 >= armorUpgrade))
                    {
                        vehicle.UpgradeValues[(int)Upgrade.Armor]--;
                        gamePlay.getPlayer()[0].achievementPoints = gamePlay.getPlayer()[0].achievementPoints + 1;
                    }
                }
            }

            // Main weapon track: the level chooses which description Draw shows right away, but
            // weapon stats are only set by setMainWeaponUpgrade after confirmation.
            if (this.selectedEntry == 2)
            {
                if (input.MenuA)
                {
                    if (gamePlay.getPlayer()[0].achievementPoints > 0)
                    {
                        if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] != maxUpgradeValues[(int)Upgrade.MainWeapon])
                        {
                            vehicle.UpgradeValues[(int)Upgrade.MainWeapon] = MathHelper.Clamp(vehicle.UpgradeValues[(int)Upgrade.MainWeapon] + 1, mainWeaponUpgrade, maxUpgradeValues[(int)Upgrade.MainWeapon]);
                            gamePlay.getPlayer()[0].achievementPoints = gamePlay.getPlayer()[0].achievementPoints - 1;

                        }
                    }

                }

                if (input.MenuB)
                {
                    // Same floor rule as armor: the level can drop only to what it was when the
                    // screen opened.
                    if ((vehicle.UpgradeValues[(int)Upgrade.MainWeapon] - 1 >= mainWeaponUpgrade))
                    {
                        vehicle.UpgradeValues[(int)Upgrade.MainWeapon]--;
                        gamePlay.getPlayer()[0].achievementPoints = gamePlay.getPlayer()[0].achievementPoints + 1;
                    }
                }
            }

            // Secondary weapon track, with the same spend and refund rules;
            // setSecondaryWeaponUpgrade applies the stats and sprites after confirmation.
            if (this.selectedEntry == 3)
            {
                if (input.MenuA)
                {
                    if (gamePlay.getPlayer()[0].achievementPoints > 0)
                    {
                        if (vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon] != maxUpgradeValues[(int)Upgrade.SecondaryWeapon])
                        {
                            vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon] = MathHelper.Clamp(vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon] + 1, secondaryWeaponUpgrade, maxUpgradeValues[(int)Upgrade.SecondaryWeapon]);
                            gamePlay.getPlayer()[0].achievementPoints = gamePlay.getPlayer()[0].achievementPoints - 1;
                        }
                    }

                }

                if (input.MenuB)
                {
                    if ((vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon] - 1 >= secondaryWeaponUpgrade))
                    {
                        vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon]--;
                        gamePlay.getPlayer()[0].achievementPoints = gamePlay.getPlayer()[0].achievementPoints + 1;
                    }

                }
            }


            // Only Done has a Selected handler, so selecting it is what reaches OnCancel. The
            // empty cancel branch means cancel input does not open the exit prompt from this
            // screen.
            if (input.MenuSelect)
            {
                OnSelectEntry(selectedEntry);
            }
            else if (input.MenuCancel)
            {
            }
        }

        /// <summary>
        /// When the user cancels the menu, ask for confirmation
        /// that the chosen upgrades should be made final.
        /// </summary>
        protected override void OnCancel()
        {

            // Builds the exit prompt; the upgrades are applied only if the player accepts it.
            const string message = "Are you sure you want to exit?  All Upgrades will be Final!";

            MessageBoxScreen confirmMessageBox = new MessageBoxScreen(message, false, true, ScreenManager.Font, Color.White, false);

            // Only Accepted gets a handler, so declining closes the box and leaves this menu open
            // with its levels and points as they were.
            confirmMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmMessageBox);
        }






        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, EventArgs e)
        {
            //Set Upgrade Values
            
            this.setArmorUpgrade();
            // The apply methods read the final levels from vehicle.UpgradeValues, so they must run
            // after all input is done and before the screen is removed. Health needs no step here
            // because HandleInput already changed it on each press.
            this.setMainWeaponUpgrade();
            this.setSecondaryWeaponUpgrade();


            // Removes this popup so control returns to the screen underneath.
            ScreenManager.RemoveScreen(this);


        }


        public void setMaxHealthUpgrade()
        {

        }

        /// <summary>
        /// Copies the armor level into the vehicle's armor value.
        /// </summary>
        public void setArmorUpgrade()
        {
            // The cast to int drops any fraction; levels change only in steps of 1, so a level of
            // 3 gives armor 3.
            vehicle.armor =(int)vehicle.UpgradeValues[(int)Upgrade.Armor];
        }

        /// <summary>
        /// Sets Rate of Fire, Missile Strength for Vehicle Main Weapon
        /// </summary>
        public void setMainWeaponUpgrade()
        {
            // Each vehicle branch sets absolute stats for the final level rather than adding to
            // the current ones, so applying twice gives the same result. A level of 0 matches no
            // case and leaves the weapon as it is.
            if (vehicle.name.Equals("Tank"))
            {
                // The tank's projectileFireRate goes from 750 at level 1 down to 525 at level 5,
                // while strength rises by 5 per level from 15 to 35; level 1 keeps the existing
                // numberToFire.
                if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 1)
                {
                    // Cycle Modifiers
                    vehicle.primaryWeapon.projectileFireRate = 750;
                    vehicle.primaryWeapon.strength = 15;

                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 2)
                {
                    vehicle.primaryWeapon.projectileFireRate = 700;
                    vehicle.primaryWeapon.strength = 20;
                    vehicle.primaryWeapon.numberToFire = 2;
                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 3)
                {
                    vehicle.primaryWeapon.projectileFireRate = 650;
                    vehicle.primaryWeapon.strength = 25;
                    vehicle.primaryWeapon.numberToFire = 2;
                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 4)
                {
                    vehicle.primaryWeapon.projectileFireRate = 600;
                    vehicle.primaryWeapon.strength = 30;
                    vehicle.primaryWeapon.numberToFire = 3;
                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 5)
                {
                    vehicle.primaryWeapon.projectileFireRate = 525;
                    vehicle.primaryWeapon.strength = 35;
                    vehicle.primaryWeapon.numberToFire = 3;
                }

            }


            // The helicopter's fire rate alternates between 400 and 500: each level that adds a
            // seeker uses 500, and the level after it goes back to 400 and raises strength.
            if (vehicle.name.Equals("Helicopter"))
            {
                if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 1)
                {
                    vehicle.primaryWeapon.projectileFireRate = 400;
                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 2)
                {
                    vehicle.primaryWeapon.projectileFireRate = 500;
                    vehicle.primaryWeapon.numberToFire = 2;
                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 3)
                {
                    vehicle.primaryWeapon.projectileFireRate = 400;
                    vehicle.primaryWeapon.strength = 20;
                    vehicle.primaryWeapon.numberToFire = 2;
                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 4)
                {
                    vehicle.primaryWeapon.projectileFireRate = 500;
                    vehicle.primaryWeapon.numberToFire = 3;
                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 5)
                {
                    vehicle.primaryWeapon.projectileFireRate = 400;
                    vehicle.primaryWeapon.strength = 30;
                    vehicle.primaryWeapon.numberToFire = 3;
                }
            }


            // The sub's primary strength is derived as half the sea-to-air strength times its
            // count, truncated to an int. At level 3 that is 12 × 0.5 × 5 = 30; at level 5 it is
            // 15 × 0.5 × 7 = 52.5, which becomes 52. This branch casts to Sub, so a vehicle named
            // Sub must be a Sub object.
            if (vehicle.name.Equals("Sub"))
            {

                //Sea to Air Gun
                if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 1)
                {
                    ((Sub)vehicle).seaToAirGun.strength = 8;
                    ((Sub)vehicle).primaryWeapon.strength = (int)(((Sub)vehicle).seaToAirGun.strength * 0.5 * ((Sub)vehicle).seaToAirGun.numberToFire);

                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 2)
                {
                    ((Sub)vehicle).seaToAirGun.numberToFire = 5;
                    ((Sub)vehicle).seaToAirGun.strength = 8;
                    ((Sub)vehicle).primaryWeapon.strength = (int)(((Sub)vehicle).seaToAirGun.strength * 0.5 * ((Sub)vehicle).seaToAirGun.numberToFire);
                    ((Sub)vehicle).primaryWeapon.projectileFireRate = 500;
                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 3)
                {
                    ((Sub)vehicle).seaToAirGun.numberToFire = 5;
                    ((Sub)vehicle).seaToAirGun.strength = 12;
                    ((Sub)vehicle).primaryWeapon.strength = (int)(((Sub)vehicle).seaToAirGun.strength * 0.5 * ((Sub)vehicle).seaToAirGun.numberToFire);
                    ((Sub)vehicle).primaryWeapon.projectileFireRate = 500;

                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 4)
                {
                    ((Sub)vehicle).seaToAirGun.numberToFire = 5;
                    ((Sub)vehicle).seaToAirGun.strength = 12;
                    ((Sub)vehicle).primaryWeapon.strength = (int)(((Sub)vehicle).seaToAirGun.strength * 0.5 * ((Sub)vehicle).seaToAirGun.numberToFire);
                    ((Sub)vehicle).primaryWeapon.projectileFireRate = 500;
                    ((Sub)vehicle).primaryWeapon.weaponProjectileSpeed = 10.0f;

                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 5)
                {
                    ((Sub)vehicle).seaToAirGun.numberToFire = 7;
                    ((Sub)vehicle).seaToAirGun.strength = 15;
                    ((Sub)vehicle).primaryWeapon.strength = (int)(((Sub)vehicle).seaToAirGun.strength * 0.5 * ((Sub)vehicle).seaToAirGun.numberToFire);
                    ((Sub)vehicle).primaryWeapon.projectileFireRate = 500;
                    ((Sub)vehicle).primaryWeapon.weaponProjectileSpeed = 10.0f;

                }
            }

            // The hover craft's primary strength is flak strength times flak count, for example 3
            // × 6 = 18 at level 1 and 5 × 10 = 50 at level 5. The branch is chosen by name and
            // casts to Hovercraft, so the name and the actual type must agree.
            if (vehicle.name.Equals("Hovercraft"))
            {
                if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 1)
                {
                    ((Hovercraft)vehicle).flakGun.numberToFire = 6;
                    ((Hovercraft)vehicle).flakGun.strength = 3;
                    ((Hovercraft)vehicle).primaryWeapon.strength = ((Hovercraft)vehicle).flakGun.strength * ((Hovercraft)vehicle).flakGun.numberToFire;


                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 2)
                {
                    ((Hovercraft)vehicle).flakGun.numberToFire = 6;
                    ((Hovercraft)vehicle).flakGun.strength = 3;
                    ((Hovercraft)vehicle).primaryWeapon.strength = ((Hovercraft)vehicle).flakGun.strength * ((Hovercraft)vehicle).flakGun.numberToFire;
                    ((Hovercraft)vehicle).primaryWeapon.projectileFireRate = 500;
                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 3)
                {
                    ((Hovercraft)vehicle).flakGun.numberToFire = 6;
                    ((Hovercraft)vehicle).flakGun.strength = 4;
                    ((Hovercraft)vehicle).primaryWeapon.strength = ((Hovercraft)vehicle).flakGun.strength * ((Hovercraft)vehicle).flakGun.numberToFire;
                    ((Hovercraft)vehicle).primaryWeapon.projectileFireRate = 500;

                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 4)
                {
                    ((Hovercraft)vehicle).flakGun.numberToFire = 8;
                    ((Hovercraft)vehicle).flakGun.strength = 4;
                    ((Hovercraft)vehicle).primaryWeapon.strength = ((Hovercraft)vehicle).flakGun.strength * ((Hovercraft)vehicle).flakGun.numberToFire;
                    ((Hovercraft)vehicle).primaryWeapon.projectileFireRate = 500;

                }
                else if (vehicle.UpgradeValues[(int)Upgrade.MainWeapon] == 5)
                {
                    ((Hovercraft)vehicle).flakGun.numberToFire = 10;
                    ((Hovercraft)vehicle).flakGun.strength = 5;
                    ((Hovercraft)vehicle).primaryWeapon.strength = ((Hovercraft)vehicle).flakGun.strength * ((Hovercraft)vehicle).flakGun.numberToFire;
                    ((Hovercraft)vehicle).primaryWeapon.projectileFireRate = 500;

                }
            }





        }




        /// <summary>
        /// Applies the secondary weapon level the same way for every vehicle, without checking its
        /// name. Level 0 matches no case and leaves the weapon unchanged.
        /// </summary>
        public void setSecondaryWeaponUpgrade()
        {

            // The stats are absolute per level. Levels 2 and 3 swap the projectile sprite to the
            // double shot, and levels 4 and 5 to the triple shot.
            if (vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon] == 1)
            {
                // Level 1 changes only the fire rate; strength and the projectile sprite stay as
                // they were.
                vehicle.secondaryWeapon.projectileFireRate = 175;

            }
            else if (vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon] == 2)
            {
                vehicle.secondaryWeapon.strength = 6;
                vehicle.secondaryWeapon.projectileFireRate = 250;

                // Every projectile in the weapon's pool is switched, including ones already
                // created, so all shots from now on use the double-shot sprite.
                foreach (Projectile p in vehicle.secondaryWeapon.projectiles)
                {
                    p.sprite = vehicle.secondaryDouble;
                    // The pixel array is rebuilt at the new sprite's width times height and filled
                    // from it, keeping textureData in step with the sprite just assigned.
                    p.textureData = new Color[p.sprite.Width * p.sprite.Height];
                    p.sprite.GetData(p.textureData);
                }

            }
            else if (vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon] == 3)
            {
                vehicle.secondaryWeapon.strength = 6;
                vehicle.secondaryWeapon.projectileFireRate = 175;

                // Level 2's swap, for when both levels were bought in one visit.
                foreach (Projectile p in vehicle.secondaryWeapon.projectiles)
                {
                    p.sprite = vehicle.secondaryDouble;
                    p.textureData = new Color[p.sprite.Width * p.sprite.Height];
                    p.sprite.GetData(p.textureData);
                }
            }
            else if (vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon] == 4)
            {
                vehicle.secondaryWeapon.strength = 9;
                vehicle.secondaryWeapon.projectileFireRate = 250;

                foreach (Projectile p in vehicle.secondaryWeapon.projectiles)
                {
                    p.sprite = vehicle.secondaryTriple;
                    p.textureData = new Color[p.sprite.Width * p.sprite.Height];
                    p.sprite.GetData(p.textureData);
                }

            }
            else if (vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon] == 5)
            {
                vehicle.secondaryWeapon.strength = 9;
                vehicle.secondaryWeapon.projectileFireRate = 175;

                // Level 4's swap, for when both levels were bought in one visit.
                foreach (Projectile p in vehicle.secondaryWeapon.projectiles)
                {
                    p.sprite = vehicle.secondaryTriple;
                    p.textureData = new Color[p.sprite.Width * p.sprite.Height];
                    p.sprite.GetData(p.textureData);
                }
            }
        }


        /// <summary>
        /// Event handler for when the user selects the "Done" entry.
        /// </summary>
        private void BackMenuEntrySelected(object sender, EventArgs e)
        {

            // Done leads to the same confirmation prompt as the cancel path, so leaving always
            // goes through the exit message box.
            OnCancel();

        }


        /// <summary>
        /// Updates the screen as though it were never covered, so the menu
        /// keeps updating while other screens are drawn over it.
        /// </summary>

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen keeps the transition running as if uncovered,
            // for example while the exit message box is on top.
            base.Update(gameTime, otherScreenHasFocus, false);
        }



        /// <summary>
        /// Draws the upgrade menu: background, menu entries, upgrade levels,
        /// achievement points and the description of the selected upgrade.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            MenuEntry tempMenuEntry = menuEntries[0];
            //Draw Background Texture
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // The background rectangle sits at 250,150 and shrinks with the viewport; a 1280 by
            // 720 viewport gives 785 by 420.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            // Center the Textures on the Background
            Rectangle rect = new Rectangle(
                 250,
                 150,
                 viewport.Width - 495,
                 viewport.Height - 300);

            // TransitionAlpha is used as a grey level, so the background tint darkens while the
            // screen fades in or out.
            byte fade = TransitionAlpha;

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            spriteBatch.Draw(backgroundTexture, rect,
                             new Color(fade, fade, fade));

            SpriteFont menuFont = ScreenManager.MenuFont18;
            SpriteFont titleFont = ScreenManager.TitleFont;
            SpriteFont bodyFont = ScreenManager.MenuFont16;


            // Rows are 41 pixels apart from y = 292, giving the four upgrade rows at 292, 333, 374
            // and 415; Done lands at 456 because the first loop leaves position there.
            const int spacing = 41;

            Vector2 position = new Vector2(290f, 292f);
            Vector2 numberposition = new Vector2(540f, 292f);
            Vector2 descriptionPosition = new Vector2(610f, 292f);

            // Use this to align the text vertically.
            Vector2 origin = new Vector2(0, menuFont.LineSpacing / 2);
            float scale = 1;
            // Draws only the four upgrade entries; Done is drawn in its own loop so the up/down
            // hint can sit beside it.
            for (int i = 0; i <= 3; ++i)
            {
                MenuEntry menuEntry = menuEntries[i];


                // The highlight needs IsActive as well as a matching index, so nothing is
                // highlighted while another screen has focus.
                bool isSelected = IsActive && (i == selectedEntry);

                Vector2 originl = new Vector2(0, menuFont.LineSpacing / 2);
                Color colorl = isSelected ? new Color(175, 8, 26) : Color.Black;



                spriteBatch.DrawString(menuFont, menuEntry.Text, position, colorl, 0,
                                      originl, scale, SpriteEffects.None, 0);


                if (isSelected)
                {
                    // The marker is placed 25 pixels left of the text and centred on the row using
                    // half the icon height.
                    spriteBatch.Draw(tinyNuke, new Vector2(position.X - 25, position.Y - tinyNuke.Height / 2), Color.White);
                }


                position.Y += spacing;

            }


            // Row i shows UpgradeValues[i] over maxUpgradeValues[i] next to menu entry i, for
            // example "2/5". The numbers match their labels only if the Upgrade indices follow the
            // menu entry order.
            for (int i = 0; i <= 3; ++i)
            {


                spriteBatch.DrawString(menuFont, vehicle.UpgradeValues[i] + "/" + maxUpgradeValues[i], numberposition, Color.Black, 0,
                                       origin, scale, SpriteEffects.None, 0);

                numberposition.Y += spacing;



            }


            // Runs once, for index 4, drawing Done at the row where the first loop left position.
            for (int i = 4; i < 5; ++i)
            {
                MenuEntry menuEntry = menuEntries[i];


                bool isSelected = IsActive && (i == selectedEntry);

                Vector2 originl = new Vector2(0, menuFont.LineSpacing / 2);
                Color colorl = isSelected ? new Color(175, 8, 26) : Color.Black;



                spriteBatch.DrawString(menuFont, menuEntry.Text, position, colorl, 0,
                                      originl, scale, SpriteEffects.None, 0);

                if (isSelected)
                {
                    spriteBatch.Draw(tinyNuke, new Vector2(position.X - 25, position.Y - tinyNuke.Height / 2), Color.White);
                }
                // The up/down hint is shown beside Done whenever one of the four upgrade entries
                // is selected.
                if (selectedEntry != 4)
                {
                    spriteBatch.Draw(updown, new Vector2(position.X + 85, position.Y - 12), Color.White);
                }

            }
            // Moves one row below Done and then 20 pixels more, so the point balance sits at y =
            // 517.
            position.Y += spacing;
            spriteBatch.DrawString(menuFont, "Achievement Points: " + gamePlay.getPlayer()[0].achievementPoints, new Vector2(position.X, position.Y + 20), Color.Black);

            if (this.selectedEntry == 0)
            {
                spriteBatch.DrawString(bodyFont, "Upgrade Vehicle Maximum Health by 5.", descriptionPosition, Color.Black, 0,
                       origin, 1.0f, SpriteEffects.None, 0);
            }

            if (this.selectedEntry == 1)
            {
                spriteBatch.DrawString(bodyFont, "Upgrade Vehicle Armor to Reduce \nIncoming Damage.\n\nHealth = Health - (Armor - Damage)", descriptionPosition, Color.Black, 0,
                       origin, 1.0f, SpriteEffects.None, 0);
            }

            if (this.selectedEntry == 2)
            {
                // The inner index is the truncated main weapon level. Levels 0 to 5 fit the
                // six-entry arrays, and at level 0 the current text is just the vehicle heading.
                spriteBatch.DrawString(bodyFont, upgradeText[vehicle.id][(int)vehicle.UpgradeValues[(int)Upgrade.MainWeapon]], descriptionPosition, Color.Black, 0,
                        origin, 1.0f, SpriteEffects.None, 0);
                // The next-upgrade text starts four menu-font lines minus 15 pixels below the
                // current text, so the two blocks do not overlap.
                spriteBatch.DrawString(bodyFont, nextUpgradeText[vehicle.id][(int)vehicle.UpgradeValues[(int)Upgrade.MainWeapon]], new Vector2(descriptionPosition.X, descriptionPosition.Y + menuFont.LineSpacing * 4 - 15),
                    Color.Black, 0,
                        origin, 1.0f, SpriteEffects.None, 0);
            }

            if (this.selectedEntry == 3)
            {
                // Secondary descriptions come from one shared pair of arrays, so every vehicle
                // type sees the same machine gun text.
                spriteBatch.DrawString(bodyFont, secondaryUpgradeText[(int)vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon]], descriptionPosition, Color.Black, 0,
                         origin, 1.0f, SpriteEffects.None, 0);
                spriteBatch.DrawString(bodyFont, nextsecondaryUpgradeText[(int)vehicle.UpgradeValues[(int)Upgrade.SecondaryWeapon]], new Vector2(descriptionPosition.X, descriptionPosition.Y + menuFont.LineSpacing * 4 - 15),
                  Color.Black, 0,
                      origin, 1.0f, SpriteEffects.None, 0);
            }

            // Draw the menu title centered on the screen
            Vector2 titlePosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2 - (menuFont.MeasureString(menuTitle).X / 2), 200);
            Vector2 titleOrigin = menuFont.MeasureString(menuTitle) / 2;
            // The title stays black but uses TransitionAlpha as its alpha, so it fades with the
            // screen transition.
            Color titleColor = new Color(Color.Black.R, Color.Black.G, Color.Black.B, TransitionAlpha);
            float titleScale = 1;

            // Draws Menu Title
            spriteBatch.DrawString(titleFont, menuTitle, titlePosition, titleColor, 0,
                                 titleOrigin, titleScale, SpriteEffects.None, 0);
            // Ends the single batch started above, which holds every draw call this screen makes.
            spriteBatch.End();
        }






    }
}
