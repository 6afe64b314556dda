/*
 * Declares a message display that the game both draws and updates each frame, and that accepts a
 * message with optional parameters.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    #region IMessageDisplay Interface

    /// <summary>
    /// Interface for displaying messages.
    /// </summary>
    interface IMessageDisplay : IDrawable, IUpdateable
    {
        void ShowMessage(string message, params object[] parameters);
    }
    #endregion
}
