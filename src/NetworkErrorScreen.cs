using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Net;

namespace TankGameSpace
{
    class NetworkErrorScreen : MessageBoxScreen
    {
        #region Initialization
        /// <summary>
        /// GetErrorMessage is static because it runs in the base constructor argument, before the
        /// instance exists.
        /// </summary>
        public NetworkErrorScreen(Exception exception, SpriteFont font, Color color)
            : base(GetErrorMessage(exception), false, false, font, color, false)
        {
        }


        /// <summary>
        /// Converts a network exception into a friendly error message.
        /// </summary>
        static string GetErrorMessage(Exception exception)
        {
            // Write the real exception message to the debug output.
            System.Diagnostics.Trace.WriteLine(

                string.Format("Network operation threw {0}: {1}",
                              exception,
                              exception.Message));

            // Is this a gamer services exception?
            if (exception is GamerPrivilegeException)
                return Resources.ErrorGamerPrivilege;

            // Is this a network SessionJoinException
            NetworkSessionJoinException joinException =
                                            exception as NetworkSessionJoinException;
            // Join errors other than the three below fall through to the general message. The
            // exception must not be null, since its Message is read above.
            if (joinException != null)
            {
                switch (joinException.JoinError)
                {
                    case NetworkSessionJoinError.SessionFull:
                        return Resources.ErrorSessionFull;

                    case NetworkSessionJoinError.SessionNotFound:
                        return Resources.ErrorSessionNotFound;

                    case NetworkSessionJoinError.SessionNotJoinable:
                        return Resources.ErrorSessionNotJoinable;
                }
            }

            // Otherwise just return a general, 'something went wrong' message.
            return Resources.ErrorNetwork;
        }
        #endregion
    }
}
