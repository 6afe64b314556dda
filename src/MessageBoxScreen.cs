#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
#endregion


namespace TankGameSpace
{
    /// <summary>
    /// A popup message box screen, used to display "are you sure?"
    /// confirmation messages.
    /// </summary>
    internal class MessageBoxScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Shown as is, or with Resources.MessageBoxUsage appended; the result is what gets
        /// measured and drawn.
        /// </summary>
        private string message;
        private Texture2D gradientTexture;
        private Texture2D yesNoTexture;
        private bool includeYesNo = false;
        private SpriteBatch spriteBatch;
        private SpriteFont messageFont;
        private Color messageColor;
        private bool isIntro = false;

        #endregion

        #region Events

        public event EventHandler<EventArgs> Accepted;
        public event EventHandler<EventArgs> Cancelled;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor automatically includes the standard "A=ok, B=cancel"
        /// usage text prompt.
        /// </summary>
        public MessageBoxScreen(string message, SpriteFont font, Color color)
            : this(message, true, false, font, color, false)
        {
        }


        /// <summary>
        /// Constructor lets the caller specify whether to include the standard
        /// "A=ok, B=cancel" usage text prompt.
        /// </summary>
        public MessageBoxScreen(string message, bool includeUsageText, bool includeYesNo, SpriteFont messageFont, Color messageColor, bool isIntro)
        {
            this.messageFont = messageFont;
            this.messageColor = messageColor;
            this.isIntro = isIntro;

            // Appending the usage text here, not in Draw, lets the measured size and the
            // background rectangle include it.
            if (includeUsageText)
                this.message = message + Resources.MessageBoxUsage;
            else
                this.message = message;

            // The field starts false, so only a true argument changes it.
            if (includeYesNo == true)
                this.includeYesNo = includeYesNo;


            // As a popup, the screens beneath keep being drawn, and Draw darkens them.
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);

        }


        /// <summary>
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// Whenever a subsequent MessageBoxScreen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            spriteBatch = ScreenManager.SpriteBatch;
            // The background is the smoke particle texture stretched over the padded text
            // rectangle.
            gradientTexture = content.Load<Texture2D>("ParticleSystemImages\\smoke");
            yesNoTexture = content.Load<Texture2D>("yesNo");

        }


        #endregion

        #region Handle Input

        /// <summary>
        /// Responds to user input, accepting or cancelling the message box.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Intro boxes answer only to a fresh A or B press on any of the four pads. Other boxes
            // use the InputState menu select and cancel mappings.
            if (isIntro == true)
            {
                if (input.IsNewButtonPress(Buttons.A, PlayerIndex.One)
                    || input.IsNewButtonPress(Buttons.A, PlayerIndex.Two)
                    || input.IsNewButtonPress(Buttons.A, PlayerIndex.Three)
                    || input.IsNewButtonPress(Buttons.A, PlayerIndex.Four))
                {
                    // Raise the accepted event, then exit the message box.
                    if (Accepted != null)
                        Accepted(this, EventArgs.Empty);

                    // The event is raised before ExitScreen, so a handler can add screens while
                    // this box is still on the stack.
                    ExitScreen();
                }
                else if (input.IsNewButtonPress(Buttons.B, PlayerIndex.One)
                        || input.IsNewButtonPress(Buttons.B, PlayerIndex.Two)
                        || input.IsNewButtonPress(Buttons.B, PlayerIndex.Three)
                        || input.IsNewButtonPress(Buttons.B, PlayerIndex.Four))
                {
                    // Raise the cancelled event, then exit the message box.
                    if (Cancelled != null)
                        Cancelled(this, EventArgs.Empty);

                    ExitScreen();
                }
            }
            else
            {
                if (input.MenuSelect)
                {
                    // Raise the accepted event, then exit the message box.
                    if (Accepted != null)
                        Accepted(this, EventArgs.Empty);

                    ExitScreen();
                }
                else if (input.MenuCancel)
                {
                    // Raise the cancelled event, then exit the message box.
                    if (Cancelled != null)
                        Cancelled(this, EventArgs.Empty);

                    ExitScreen();
                }
            }
        }


        #endregion

        #region Draw

        /// <summary>
        /// Draws the message box.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 4 / 5);

            // Center the message text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = messageFont.MeasureString(message);
            // Centers the text block. For example, 400x100 text in a 1280x720 viewport starts at
            // (440, 310).
            Vector2 position = (viewportSize - textSize) / 2;
            Vector2 yesNoSize = new Vector2(yesNoTexture.Width, yesNoTexture.Height);
            Vector2 YesNoPosition = (viewportSize - yesNoSize) / 2;
            // The yes/no image is placed from the viewport center, not from the text: it is
            // centered, then pushed down by its own height plus 10 px. A 50 px-high image in a 720
            // px viewport lands at Y = 335 + 60 = 395.
            YesNoPosition.Y = YesNoPosition.Y + (yesNoTexture.Height + 10);

            // The background includes a border somewhat larger than the text itself.
            const int hPad = 100;
            const int vPad = 60;

            // Pads the text 100 px on each side and 60 px above and below. Text of 400x100 at
            // (440, 310) gives the rectangle (340, 250, 600, 220).
            Rectangle backgroundRectangle = new Rectangle((int)position.X - hPad,
                                                          (int)position.Y - vPad,
                                                          (int)textSize.X + hPad * 2,
                                                          (int)textSize.Y + vPad * 2);

            // Fade the popup alpha during transitions.
            Color color = new Color(255, 255, 255, (int)TransitionAlpha);

            spriteBatch.Begin();

            // Draw the background rectangle.
            spriteBatch.Draw(gradientTexture, backgroundRectangle, color);

            // Draw the message box text.
            spriteBatch.DrawString(messageFont, message, position, messageColor);

            // Only the background and this image take the transition alpha. The text keeps
            // messageColor, so it does not fade.
            if (includeYesNo == true)
            {
                spriteBatch.Draw(yesNoTexture, YesNoPosition, color);

            }

            spriteBatch.End();
        }


        #endregion
    }
}
