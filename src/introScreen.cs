/*
 * A title screen that draws a full-screen background and waits for a controller. B on any pad
 * opens an exit confirmation box, and accepting that box exits the game. A held on any pad pushes
 * the main menu, records that pad as the active controller and offers sign-in if nobody is signed
 * in on it. It then removes this screen and turns on disconnect checking. Textures load through a
 * private ContentManager, so UnloadContent frees only what this screen loaded.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    class IntroScreen : MenuScreen
    {
        #region Fields

        /// <summary>
        /// Null until the first LoadContent, which creates it once and reuses it on later calls.
        /// </summary>
        ContentManager content;
        Texture2D backgroundTexture;
        /// <summary>
        /// An asset name resolved against the "Content" root when LoadContent runs.
        /// </summary>
        string backgroundTextureName;

        #endregion

        public IntroScreen(string textureName)
        {
            this.backgroundTextureName = textureName;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>(backgroundTextureName);
        }


        public override void UnloadContent()
        {
            // This assumes LoadContent ran first, because content stays null until then; Unload
            // releases only assets loaded through this manager.
            content.Unload();
        }

        public override void HandleInput(InputState input)
        {
            // B uses IsNewButtonPress, so holding it raises one cancel rather than one per frame.
            // The A checks below still run in the same frame, so B on one pad and A on another can
            // both act.
            if ((input.IsNewButtonPress(Buttons.B, PlayerIndex.One)) ||
                    (input.IsNewButtonPress(Buttons.B, PlayerIndex.Two)) ||
                    (input.IsNewButtonPress(Buttons.B, PlayerIndex.Three)) ||
                    (input.IsNewButtonPress(Buttons.B, PlayerIndex.Four)))
            {
                OnCancel();
            }

            // A reads the current state, and the four checks are exclusive. If several pads hold
            // A in one frame, the first one checked sets activeControllerIndex.
            if (input.CurrentGamePadStates[(int)PlayerIndex.One].Buttons.A == ButtonState.Pressed)
            {
                // Each branch follows the same order: push the menu, record the pad, check
                // sign-in, then remove this screen and enable disconnect checks.
                ScreenManager.AddScreen(new MainMenuScreen());
                ScreenManager.activeControllerIndex = PlayerIndex.One;

                // SignedInGamers is indexed by the pad just chosen; a null entry means no gamer is
                // signed in on it.
                if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[ScreenManager.activeControllerIndex] == null)
                {
                    // Opens the sign-in guide with one pane and onlineOnly set to false, so local
                    // profiles are accepted.
                    Microsoft.Xna.Framework.GamerServices.Guide.ShowSignIn(1, false);
                }

                ScreenManager.RemoveScreen(this);
                // This flag is set last, after activeControllerIndex already holds the chosen pad.
                ScreenManager.startCheckingForDisconnect = true;
            }
            else if (input.CurrentGamePadStates[(int)PlayerIndex.Two].Buttons.A == ButtonState.Pressed)
            {
                ScreenManager.AddScreen(new MainMenuScreen());
                ScreenManager.activeControllerIndex = PlayerIndex.Two;

                if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[ScreenManager.activeControllerIndex] == null)
                {
                    Microsoft.Xna.Framework.GamerServices.Guide.ShowSignIn(1, false);
                }

                ScreenManager.RemoveScreen(this);
                ScreenManager.startCheckingForDisconnect = true;
            }
            else if (input.CurrentGamePadStates[(int)PlayerIndex.Three].Buttons.A == ButtonState.Pressed)
            {
                ScreenManager.AddScreen(new MainMenuScreen());
                ScreenManager.activeControllerIndex = PlayerIndex.Three;

                if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[ScreenManager.activeControllerIndex] == null)
                {
                    Microsoft.Xna.Framework.GamerServices.Guide.ShowSignIn(1, false);
                }

                ScreenManager.RemoveScreen(this);
                ScreenManager.startCheckingForDisconnect = true;
            }
            else if (input.CurrentGamePadStates[(int)PlayerIndex.Four].Buttons.A == ButtonState.Pressed)
            {
                ScreenManager.AddScreen(new MainMenuScreen());
                ScreenManager.activeControllerIndex = PlayerIndex.Four;

                if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[ScreenManager.activeControllerIndex] == null)
                {
                    Microsoft.Xna.Framework.GamerServices.Guide.ShowSignIn(1, false);
                }

                ScreenManager.RemoveScreen(this);
                ScreenManager.startCheckingForDisconnect = true;
            }
        }

        protected override void OnCancel()
        {
            const string message = "Are you sure you want to exit?";

            // The box uses the shared ScreenManager font in white; only its Accepted event is
            // subscribed, so declining it triggers nothing here.
            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen(message, false, true, ScreenManager.Font, Color.White, true);

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox);
        }

        void ConfirmExitMessageBoxAccepted(object sender, EventArgs e)
        {
            // Ends the whole game, not just this screen.
            ScreenManager.Game.Exit();
        }


        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen means the base class always sees this screen
            // as uncovered, even while the exit box lies on top of it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }


        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // TransitionAlpha serves as a grey level, so the background fades in from black; at
            // 128 the texture draws at about half brightness.
            byte fade = TransitionAlpha;

            // SpriteBlendMode.None turns off alpha blending, so the background fully replaces
            // whatever was drawn before.
            spriteBatch.Begin(SpriteBlendMode.None);

            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));

            spriteBatch.End();
        }
    }
}
