// Stand-in for XNA 3.1's Microsoft.Xna.Framework.Net (Xbox LIVE and system-link sessions), which
// MonoGame does not have. There is no network: a session holds only its local gamers, and nothing
// in the game creates one.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public enum NetworkSessionType
    {
        Local,
        SystemLink,
        PlayerMatch,
        Ranked
    }

    public enum NetworkSessionState
    {
        Lobby,
        Playing,
        Ended
    }

    public enum NetworkSessionEndReason
    {
        ClientSignedOut,
        HostEndedSession,
        RemovedByHost,
        Disconnected
    }

    public enum NetworkSessionJoinError
    {
        SessionNotFound,
        SessionNotJoinable,
        SessionFull
    }

    public class NetworkGamer : Gamer
    {
        public bool IsReady { get; set; }
        public bool IsHost { get; set; }
        public bool IsLocal { get; set; }
        public bool IsMutedByLocalUser { get; set; }
        public bool IsTalking { get; set; }
        public bool HasVoice { get; set; }
    }

    public class LocalNetworkGamer : NetworkGamer
    {
        public LocalNetworkGamer(SignedInGamer signedInGamer, bool isHost)
        {
            SignedInGamer = signedInGamer;
            Gamertag = signedInGamer.Gamertag;
            IsHost = isHost;
            IsLocal = true;
        }

        public SignedInGamer SignedInGamer { get; private set; }
    }

    /// <summary>A local session of the given signed-in gamers; the first one hosts.</summary>
    public class NetworkSession : IDisposable
    {
        /// <summary>
        /// XNA has no public constructor for this class; there, sessions come from
        /// NetworkSession.Create or Join. Here the gamers passed in are the only ones the session
        /// ever holds, and no GamerJoined event is raised for them.
        /// </summary>
        public NetworkSession(IEnumerable<SignedInGamer> localGamers)
        {
            LocalGamers = new List<LocalNetworkGamer>();
            foreach (SignedInGamer gamer in localGamers)
                LocalGamers.Add(new LocalNetworkGamer(gamer, LocalGamers.Count == 0));
            AllGamers = new List<NetworkGamer>(LocalGamers);
        }

        public event EventHandler<GamerJoinedEventArgs> GamerJoined;
        public event EventHandler<GamerLeftEventArgs> GamerLeft;
        public event EventHandler<NetworkSessionEndedEventArgs> SessionEnded;

        public List<LocalNetworkGamer> LocalGamers { get; private set; }
        public List<NetworkGamer> AllGamers { get; private set; }
        public NetworkSessionState SessionState { get; private set; }

        /// <summary>
        /// Always true in this stub, whereas XNA reports true only on the machine that hosts the
        /// session.
        /// </summary>
        public bool IsHost
        {
            get { return true; }
        }

        public bool IsEveryoneReady
        {
            get { return AllGamers.TrueForAll(gamer => gamer.IsReady); }
        }

        public void StartGame()
        {
            SessionState = NetworkSessionState.Playing;
        }

        public void EndGame()
        {
            SessionState = NetworkSessionState.Lobby;
            AllGamers.ForEach(gamer => gamer.IsReady = false);
        }

        /// <summary>No network: nothing arrives between updates.</summary>
        public void Update()
        {
        }

        public void Dispose()
        {
            if (SessionState == NetworkSessionState.Ended)
                return;
            SessionState = NetworkSessionState.Ended;
            if (SessionEnded != null)
                SessionEnded(this, new NetworkSessionEndedEventArgs(NetworkSessionEndReason.HostEndedSession));
        }
    }

    public class GamerJoinedEventArgs : EventArgs
    {
        public GamerJoinedEventArgs(NetworkGamer gamer)
        {
            Gamer = gamer;
        }

        public NetworkGamer Gamer { get; private set; }
    }

    public class GamerLeftEventArgs : EventArgs
    {
        public GamerLeftEventArgs(NetworkGamer gamer)
        {
            Gamer = gamer;
        }

        public NetworkGamer Gamer { get; private set; }
    }

    public class NetworkSessionEndedEventArgs : EventArgs
    {
        public NetworkSessionEndedEventArgs(NetworkSessionEndReason endReason)
        {
            EndReason = endReason;
        }

        public NetworkSessionEndReason EndReason { get; private set; }
    }

    public class NetworkException : Exception
    {
    }

    public class NetworkSessionJoinException : NetworkException
    {
        public NetworkSessionJoinException(NetworkSessionJoinError joinError)
        {
            JoinError = joinError;
        }

        public NetworkSessionJoinError JoinError { get; private set; }
    }
}
