using System;

#if OL_2
#elif NETFX_CORE
#elif PORTABLE
#else
using Microsoft.Xna.Framework.Storage;
#endif

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.GamerServices;

namespace TankGameSpace
{
    class ProfileSignInScreen : GameScreen
    {
        public event EventHandler<EventArgs> ProfileSignedIn;

        NetworkSessionType sessionType;

        bool haveShownGuide = false;

        public ProfileSignInScreen(NetworkSessionType sessionType)
        {
            this.sessionType = sessionType;
            this.IsPopup = true;
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (ValidProfileSignedIn())
            {
                if (ProfileSignedIn != null)
                    ProfileSignedIn(this, EventArgs.Empty);

                ExitScreen();
            }
            else
            {
                if (IsActive)
                {
                    if (!Guide.IsVisible)
                    {
                        if (!haveShownGuide)
                        {
                            bool onlineOnly = false;
                            Guide.ShowSignIn(1, onlineOnly);
                            haveShownGuide = true;
                        }
                        else
                        {
                            ExitScreen();
                        }
                    }
                }
            }
        }
        bool ValidProfileSignedIn()
        {
            //check if no users are signed in 
            if (Gamer.SignedInGamers.Count == 0)
                return false;

            if (sessionType == NetworkSessionType.PlayerMatch)
            {
                // validate online play
                for (int i = 0; i < Gamer.SignedInGamers.Count; i++)
                {
                    if (i >= 4)
                        break;//so we don't go out of bounds 

                    SignedInGamer gamer = Gamer.SignedInGamers[i];

                    if (!gamer.IsSignedInToLive)
                        return false;

                    if (!gamer.Privileges.AllowOnlineSessions)
                        return false;
                }
            }

            //check  NetworkSessionType.Local
            if (sessionType == NetworkSessionType.Local)
            {
                if (Gamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex]))
                {
                }
                else
                {
                    return false;
                }
            }

            // All checks pass
            return true;
        }
    }
}
