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
    /// Coordinates and UI progress while while attempting to only the sign out screen.
    /// If the profile being signed out is the profile designated as the primary profile
    /// for this Screen, the flow of the Screen will change so the user can select
    /// a new profile for use as the primary profile for this Screen.  If a non-primary
    /// profile is being signed out, the user will return to the previous Screen and the
    /// primary profile will remain in effect.
    /// </summary>
    class ProfileSignOutScreen : GameScreen
    {

        #region Fields 

        /// <summary>
        /// Chooses which rules ValidProfileSignedOut applies: online checks for PlayerMatch, a
        /// controller-index check for Local.
        /// </summary>
        NetworkSessionType sessionType;

        // This Screen was brought up because we are guiding the user towards returning to the State of the
        // signed-in-ness of the Gamers to a State that is valid for the Screen they came from.
        // The primary means by which we accomplish the return of this State is to guide the user
        // to the Guide UI for signing out.  That is what this boolean is for.  The first time
        // through the ProfileSignOutScreen the Guide is not being shown and we bring it up.  On
        // subsequent attempts, if the User doesn't do the right thing and sign someone out
        // we bail them back to the calling Screen.
        bool haveShownGuide = false;

        #endregion

        #region Events 

        /// <summary>
        /// Raised when the Profile being signed out was determined to be the
        /// the Primary Profile for the calling Screen AND it was successfully
        /// signed out.
        /// </summary>
        public event EventHandler<EventArgs> ProfileSignedOut;

        #endregion

        #region Initialization 


        /// <summary>
        /// Constructor creates this modal UI element.
        /// </summary>
        public ProfileSignOutScreen(NetworkSessionType sessionType)
        {
            this.sessionType = sessionType;
            IsPopup = true;
        }


        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the state of the screen.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // The base update runs first so IsActive reflects this frame before it decides whether
            // to show the Guide.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Now that a profile has been selected, we can return the caller to their context.
            if (ValidProfileSignedOut())
            {
                // if anyone wants to know about this they will get the event
                if (ProfileSignedOut != null)
                {
                    // Subscribers run before this screen exits and before the main menu is pushed.
                    ProfileSignedOut(this, EventArgs.Empty);
                }

                // this is a modal dialog, so we exit ourselves now
                ExitScreen();

                // A valid result always leads to a fresh main menu, whatever screen opened this
                // popup.
                ScreenManager.AddScreen(new MainMenuScreen());
            }
            else if (IsActive && !Guide.IsVisible)
            {
                // rather than check if the profile we had set for this Screen has been signed out
                // we just check if there is an active profile signed in; this was decided because if someone
                // raises a Guide UI, then logs back in with a different profile and we attempt to track
                // the previous one for sign out, there isn't a good model for doing anything else
                // other than returning to the caller in this case
                if (!haveShownGuide)
                {
                    bool onlyShowOfflineProfiles = false;  // always show all profiles
                    // One sign-in pane, listing both offline and Live profiles.
                    Guide.ShowSignIn(1, onlyShowOfflineProfiles);

                    // don't bring up this guide again
                    haveShownGuide = true;
                }
                else
                {
                    // if we brought up the guide and the user returned from it by
                    // leaving the profile still being signed out, bail
                    ExitScreen();
                }
            }
        }

        // determine if the right profile has been signed out
        private bool ValidProfileSignedOut()
        {
            // With nobody signed in, no session type passes. The screen keeps waiting or leaves
            // through the Guide branch.
            if (Gamer.SignedInGamers.Count == 0)
            {
                return false;
            }

            // Every checked gamer must be on Live and allowed online sessions. A single failure
            // rejects the whole set.
            if (sessionType == NetworkSessionType.PlayerMatch)
            {
                for (int i = 0; i < Gamer.SignedInGamers.Count; i++)
                {
                    // Only the first four signed-in gamers are checked.
                    if (i >= 4)
                    {
                        break;
                    }

                    SignedInGamer gamer = Gamer.SignedInGamers[i];
                    if (!gamer.IsSignedInToLive)
                    {
                        return false;
                    }

                    if (!gamer.Privileges.AllowOnlineSessions)
                    {
                        return false;
                    }
                }
            }

            // Requires ScreenManager.activeControllerIndex to be below SignedInGamers.Count,
            // because the collection is indexed with it.
            if (sessionType == NetworkSessionType.Local)
            {

                // it's possible that we have already transitioned back to another screen
                // so check our active index first to be safe - if we have a configured profile
                // then and only then check it
                if (
                        Gamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex])
                    )
                {
                }

                else
                {
                    return false;
                }
            }

            // Any other session type passes as soon as at least one gamer is signed in.
            return true;
        }

        #endregion

    }
}
