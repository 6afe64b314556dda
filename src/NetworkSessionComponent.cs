#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace TankGameSpace
{
    /// <summary>
    /// Optional game component which automatically manages the lifetime of
    /// a NetworkSession, updating it every frame, displaying session related
    /// notification messages, and removing itself when the session ends.
    /// </summary>
    class NetworkSessionComponent : GameComponent
    {
        #region Fields

		/// <summary>
		/// Session size limits: at most 16 gamers in total and 4 on one console.
		/// </summary>
		public const int MaxGamers = 16;
    	public const int MaxLocalGamers = 4;

        ScreenManager screenManager;
        NetworkSession networkSession;

        IMessageDisplay messageDisplay;
        bool notifyWhenPlayersJoinOrLeave;
        string sessionEndMessage;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        NetworkSessionComponent(ScreenManager screenManager, NetworkSession networkSession)
            : base(screenManager.Game)
        {
            this.screenManager = screenManager;
            this.networkSession = networkSession;

            // These handlers stay attached for the whole life of the session. LeaveSession
            // disposes of the session.
            networkSession.GamerJoined += GamerJoined;
            networkSession.GamerLeft += GamerLeft;
            networkSession.SessionEnded += NetworkSessionEnded;
        }


        /// <summary>
        /// Creates a new NetworkSessionComponent, and adds it to the game.
        /// </summary>
        public static void Create(ScreenManager screenManager, NetworkSession networkSession)
        {
            Game game = screenManager.Game;

            // Lets other code fetch the session as a service. AddService throws if a
            // NetworkSession is already registered, so the previous session must be left before
            // Create is called again.
            game.Services.AddService(typeof(NetworkSession), networkSession);

            game.Components.Add(new NetworkSessionComponent(screenManager,
                                                            networkSession));
        }

        #endregion

        #region Updating


        /// <summary>
        /// Initializes the component.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // If this game supports message notifications for people joining or leaving,
            // check that it has a message display service available.
            messageDisplay = (IMessageDisplay)Game.Services.GetService(typeof(IMessageDisplay));

            // Join and leave messages are shown only if an IMessageDisplay service was registered
            // before this component initializes.
            notifyWhenPlayersJoinOrLeave = (messageDisplay != null);
        }


        /// <summary>
        /// Runs each frame to update the NetworkSession.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // networkSession is null after LeaveSession has run.
            if (networkSession == null)
                return;

            try
            {
                networkSession.Update();

                // Session events such as SessionEnded are raised inside Update. sessionEndMessage
                // is therefore already set when LeaveSession runs here.
                if (networkSession.SessionState == NetworkSessionState.Ended)
                {
                    LeaveSession();
                }
            }
            catch (NetworkException e)
            {
                System.Diagnostics.Trace.WriteLine(
                    string.Format("NetworkSession.Update threw {0}: {1}", e, e.Message));

                // A network failure is handled like a session end, with a generic network error
                // message.
                sessionEndMessage = Resources.ErrorNetwork;

                LeaveSession();
            }
        }


        #endregion

        #region Notifications


        /// <summary>
        /// Event handler for the NetworkSession's GamerJoined event.
        /// </summary>
        void GamerJoined(object sender, GamerJoinedEventArgs e)
        {
            if (notifyWhenPlayersJoinOrLeave)
            {
                messageDisplay.ShowMessage(Resources.MessageGamerJoined, e.Gamer.Gamertag);
            }
        }


        /// <summary>
        /// Event handler for the NetworkSession's GamerLeft event.
        /// </summary>
        void GamerLeft(object sender, GamerLeftEventArgs e)
        {
            if (notifyWhenPlayersJoinOrLeave)
            {
                messageDisplay.ShowMessage(Resources.MessageGamerLeft, e.Gamer.Gamertag);
            }
        }


        /// <summary>
        /// Event handler for the NetworkSession's SessionEnded event.
        /// </summary>
        void NetworkSessionEnded(object sender, NetworkSessionEndedEventArgs e)
        {
            switch (e.EndReason)
            {
                case NetworkSessionEndReason.ClientSignedOut:
                    // A null message means LeaveSession shows no message box.
                    sessionEndMessage = null;
                    break;

                case NetworkSessionEndReason.HostEndedSession:
                    sessionEndMessage = Resources.ErrorHostEndedSession;
                    break;

                case NetworkSessionEndReason.RemovedByHost:
                    sessionEndMessage = Resources.ErrorRemovedByHost;
                    break;

                default:
                    sessionEndMessage = Resources.ErrorDisconnected;
                    break;
            }

            // Once the session has ended, stop showing join and leave notifications.
            notifyWhenPlayersJoinOrLeave = false;
        }


        /// <summary>
        /// When the user cancels the network session, ask if they want to
        /// end it if they are the host, or leave it if they are not.
        /// </summary>
        public static void LeaveSession(ScreenManager screenManager)
        {
            // Look up the existing session component.
            foreach (IGameComponent component in screenManager.Game.Components)
            {
                // Only the first NetworkSessionComponent found is used.
                var networkSessionComponent = component as NetworkSessionComponent;

                if (networkSessionComponent != null)
                {
                    // Show a confirmation dialog.
                    string message;

                    // The host is asked whether to end the session for everyone; other players are
                    // asked whether to leave it.
                    if (networkSessionComponent.networkSession.IsHost)
                        message = Resources.ConfirmEndSession;
                    else
                        message = Resources.ConfirmLeaveSession;

                    var confirmLeaveSession = new MessageBoxScreen(message, screenManager.Font, Color.Black);

                    // Nothing is left until the user accepts the dialog.
                    confirmLeaveSession.Accepted += delegate 
                    {
                        networkSessionComponent.LeaveSession();
                    };

                    screenManager.AddScreen(confirmLeaveSession);

                    break;
                }
            }
        }


        /// <summary>
        /// Leaves the current session.
        /// </summary>
        void LeaveSession()
        {
            // Remove the networking component.
            Game.Components.Remove(this);
            // The service is removed together with the component so that a later Create can
            // register a new session.
            Game.Services.RemoveService(typeof(NetworkSession));

            // Shut down the session.
            networkSession.Dispose();
            // Cleared so that Update returns early from now on.
            networkSession = null;

            // Show a message to the user.
            MessageBoxScreen messageBox;

            // A null or empty message means no message box.
            if (!string.IsNullOrEmpty(sessionEndMessage))
                messageBox = new MessageBoxScreen(sessionEndMessage, false, false,screenManager.Font,Color.Black,false);
            else
                messageBox = null;

            // Return back to one of the NetworkLobby screens.
            // Note that the lobby might not be the topmost screen
            // when we get disconnected.
            GameScreen[] screens = screenManager.GetScreens();

            for (int i = 0; i < screens.Length; i++)
            {
                // Every screen above the lobby screen exits, and the lobby screen itself stays.
                // The message box then goes on top.
                if (screens[i] is LobbyScreen)
                {
                    for (int j = i + 1; j < screens.Length; j++)
                        screens[j].ExitScreen();

                    if (messageBox != null)
                        screenManager.AddScreen(messageBox);

                    return;
                }
            }

            // The session ended while someone else still had the focus, so we
            // have to go all the way back to the main menu screen.
            LoadingScreen.Load(screenManager, false, 
                               new GameScreen[] 
                               {
                                   new BackgroundScreen("background"),
                                   new MainMenuScreen(), 
                                   messageBox
                               });
        }


        #endregion
    }
}
