// Stand-in for XNA 3.1's Microsoft.Xna.Framework.GamerServices (Xbox sign-in, Guide and purchase
// services), which MonoGame does not have. Sign-in is local only: ShowSignIn signs a profile in
// under the computer's user name, F12 signs it out, and nobody is ever signed in to Live. IsTrialMode is the purchase
// check: it answers trial (unpaid), and only a test's own call changes it.
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        /// <summary>Unpaid unless a test sets it; nothing in the game does.</summary>
        public static bool IsTrialMode { get; set; } = true;

        /// <summary>No system overlay is ever shown.</summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>Signs a local profile in for player one and for every other connected pad.</summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            for (PlayerIndex index = PlayerIndex.One; index <= PlayerIndex.Four; index++)
            {
                if (Gamer.SignedInGamers[index] == null &&
                    (index == PlayerIndex.One || Input.GamePad.GetState(index).IsConnected))
                {
                    Gamer.SignedInGamers.Add(new SignedInGamer(Environment.UserName, index));
                }
            }
        }

        /// <summary>There is no marketplace: nothing is bought.</summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        /// <summary>Picks the one storage device at once and calls the callback.</summary>
        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            StorageDeviceResult result = new StorageDeviceResult(state);
            if (callback != null)
                callback(result);
            return result;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return new StorageDevice();
        }

        class StorageDeviceResult : IAsyncResult
        {
            public StorageDeviceResult(object state)
            {
                AsyncState = state;
            }

            public object AsyncState { get; private set; }
            public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }

    public class Gamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();

        public string Gamertag { get; set; }
    }

    public class SignedInGamer : Gamer
    {
        public SignedInGamer(string gamertag, PlayerIndex playerIndex)
        {
            Gamertag = gamertag;
            PlayerIndex = playerIndex;
            Privileges = new GamerPrivileges();
        }

        public PlayerIndex PlayerIndex { get; private set; }

        /// <summary>Local profiles only.</summary>
        public bool IsSignedInToLive
        {
            get { return false; }
        }

        public GamerPrivileges Privileges { get; private set; }
    }

    public class GamerPrivileges
    {
        /// <summary>Without Live there are no online sessions.</summary>
        public bool AllowOnlineSessions
        {
            get { return false; }
        }
    }

    /// <summary>The signed-in profiles, by position or by the pad they sign in on.</summary>
    public class SignedInGamerCollection : List<SignedInGamer>
    {
        public SignedInGamer this[PlayerIndex index]
        {
            get { return Find(gamer => gamer.PlayerIndex == index); }
        }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }

        /// <summary>
        /// The Guide's sign-out: F12, or the Guide button of a real pad one, signs every local
        /// profile out.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (Input.Keyboard.GetState().IsKeyDown(Input.Keys.F12) ||
                Input.GamePad.GetState(PlayerIndex.One).IsButtonDown(Input.Buttons.BigButton))
            {
                Gamer.SignedInGamers.Clear();
            }
        }
    }

    public class GamerPrivilegeException : Exception
    {
    }
}
