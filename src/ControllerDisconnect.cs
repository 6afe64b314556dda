using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    /// <summary>
    /// Shown by ScreenManager when the active controller is lost. It holds the focus, so the
    /// screens beneath get no input, and leaves once that controller is connected again.
    /// </summary>
    class ControllerDisconnect : GameScreen
    {
        const string message = "The controller was disconnected.\nPlease reconnect it to continue.";

        public ControllerDisconnect()
        {
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

        public override void HandleInput(InputState input)
        {
            if (!IsExiting && GamePad.GetState(ScreenManager.activeControllerIndex).IsConnected)
            {
                // ScreenManager adds this screen while the controller is flagged lost and the
                // screen is not up: both are cleared here.
                ScreenManager.activeControllerDisconnect = false;
                ScreenManager.disconnectScreenIsUp = false;
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 textPosition = (new Vector2(viewport.Width, viewport.Height) - font.MeasureString(message)) / 2;

            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            spriteBatch.Begin();
            spriteBatch.DrawString(font, message, textPosition, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            spriteBatch.End();
        }
    }
}
