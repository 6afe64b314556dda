/*
 * Holds the fixed text of the pause menu, message boxes, lobby and network-session screens as
 * compile-time constants, which the compiler copies into each place that uses them.
 */
namespace TankGameSpace
{
    /// <summary>
    /// The text that the menus, message boxes and network screens show.
    /// </summary>
    static class Resources
    {
        public const string Paused = "Paused";
        public const string ResumeGame = "Resume Game";
        public const string QuitGame = "Quit Game";
        /// <summary>
        /// Begins with a line break, so when it is placed after a message it starts on its own line
        /// below that message.
        /// </summary>
        public const string MessageBoxUsage = "\nA button, Space, Enter = ok\nB button, Esc = cancel";
        public const string Lobby = "Lobby";
        /// <summary>
        /// Leads with a space so it can follow a name directly.
        /// </summary>
        public const string HostSuffix = " (host)";
        public const string ConfirmForceStartGame = "Not all players are ready.\nStart the game anyway?";
        public const string ConfirmEndSession = "Are you sure you want to end this session?";
        public const string ConfirmLeaveSession = "Are you sure you want to leave this session?";
        /// <summary>
        /// {0} is a string.Format slot: MessageDisplayComponent.ShowMessage formats the text with
        /// its parameters, so the first parameter, such as a gamer's name, fills it.
        /// </summary>
        public const string MessageGamerJoined = "{0} joined";
        public const string MessageGamerLeft = "{0} left";
        public const string ErrorDisconnected = "Lost connection to the network session";
        public const string ErrorGamerPrivilege = "This gamer profile does not have permission to play online";
        public const string ErrorHostEndedSession = "Host ended the session";
        public const string ErrorNetwork = "Error accessing the network";
        public const string ErrorRemovedByHost = "Host kicked you out of the session";
        public const string ErrorSessionFull = "This session is already full";
        public const string ErrorSessionNotFound = "Session not found. It may have ended, or there may be no network connectivity between the local machine and session host";
        public const string ErrorSessionNotJoinable = "You must wait for the host to return to the lobby before you can join this session";
    }
}
