using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;

namespace TankGameSpace
{
    /// <summary>
    /// Lobby for a network session. Local players toggle ready, the host can force a start, and
    /// every machine moves to gameplay once the session state becomes Playing.
    /// </summary>
    class LobbyScreen : GameScreen
    {
        #region Fields

        NetworkSession networkSession;

        Texture2D isReadyTexture;
        Texture2D hasVoiceTexture;
        Texture2D isTalkingTexture;
        Texture2D voiceMutedTexture;

        #endregion

        #region Initialization

        public LobbyScreen(NetworkSession networkSession)
        {
            this.networkSession = networkSession;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            // Uses the game's shared content manager, so these textures are not released when the
            // screen closes.
            ContentManager content = ScreenManager.Game.Content;
            isReadyTexture = content.Load<Texture2D>("ChatImages\\chat_ready");
            hasVoiceTexture = content.Load<Texture2D>("ChatImages\\chat_able");
            isTalkingTexture = content.Load<Texture2D>("ChatImages\\chat_talking");
            voiceMutedTexture = content.Load<Texture2D>("ChatImages\\chat_mute");
        }

        #endregion

        #region Update and Draw


        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // The start checks run only while this screen is not exiting.
            if (!IsExiting)
            {
                // Check for game start
                if (networkSession.SessionState == NetworkSessionState.Playing)
                {
                    // Host and clients all react to the Playing state, so the screen switch
                    // follows StartGame on the host. Multiplayer always starts at level 1.
                    LoadingScreen.Load(ScreenManager, true, new GameScreen[] { new GameplayScreen(networkSession, "multiplayer", 1) });
                }
                else
                {
                    // If we are the host and everyone is ready then start the game automatically
                    if (networkSession.IsHost && networkSession.IsEveryoneReady)
                    {
                        // Without full readiness, a start needs the host's confirmation through
                        // HandleMenuSelect.
                        networkSession.StartGame();
                    }
                }
            }
        }


        public override void HandleInput(InputState input)
        {
            // Look up inputs for all local players.
            foreach (LocalNetworkGamer gamer in networkSession.LocalGamers)
            {
                // Each local gamer's own controller is read, so several local players toggle ready
                // independently.
                PlayerIndex playerIndex = gamer.SignedInGamer.PlayerIndex;

                if (input.IsMenuSelect(playerIndex))
                {
                    HandleMenuSelect(gamer);
                }
                else if (input.IsMenuCancel(playerIndex))
                {
                    HandleMenuCancel(gamer);
                }
            }
        }

        void HandleMenuSelect(LocalNetworkGamer gamer)
        {
            // If we are not ready, the first thing we should do is toggle our ready flag.
            // This will automatically notify everyone else that we are ready to start
            if (!gamer.IsReady)
            {
                gamer.IsReady = true;
            }

            // If we are the host, we can also take specific action to click start
            else if (gamer.IsHost)
            {
                // A forced start is offered only to a host who is already ready, and only through
                // a confirmation box.
                MessageBoxScreen confirmForceStart = new MessageBoxScreen(Resources.ConfirmForceStartGame, ScreenManager.Font, Color.Black);

                confirmForceStart.Accepted += ConfirmStartGameMessageBoxAccepted;

                ScreenManager.AddScreen(confirmForceStart);
            }
        }

        void ConfirmStartGameMessageBoxAccepted(object sender, EventArgs e)
        {
            // The session may have left the lobby while the box was open, and StartGame needs the
            // Lobby state.
            if (networkSession.SessionState == NetworkSessionState.Lobby)
            {
                networkSession.StartGame();
            }
        }

        void HandleMenuCancel(LocalNetworkGamer gamer)
        {
            // If we are ready, the first thing we should do is toggle our ready flag.
            // This will automatically notify everyone else that we are no longer ready.
            if (gamer.IsReady)
            {
                gamer.IsReady = false;
            }
            else
            {
                // Cancel with ready already cleared leaves the session.
                NetworkSessionComponent.LeaveSession(ScreenManager);
            }
        }


        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            Vector2 position = new Vector2(90, 220);

            // Make the menu slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // The list enters from the left and exits to the right over twice the distance. At
            // position 0.5 on entry it sits 64 pixels left of its place.
            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            spriteBatch.Begin();
            // Draw each connected gamer
            int count = 0;
            foreach (NetworkGamer gamer in networkSession.AllGamers)
            {
                DrawGamer(gamer, position);

                // Split onto 2 columns if neccesary
                if (++count == 8)
                {
                    position.X += 433;
                    position.Y = 220;

               }
                else
                    position.Y += ScreenManager.Font.LineSpacing;

            }


            // Draw the screen manager title
            String title = Resources.Lobby;

            Vector2 titlePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 80);
            Vector2 titleOrigin = font.MeasureString(title) / 2;
            Color titleColor = new Color(0, 0, 0, (int)TransitionAlpha);
            float titleScale = 2.0f;

            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(font, title, titlePosition, titleColor, 0,
                titleOrigin, titleScale, SpriteEffects.None, 0);
            spriteBatch.End();
        }

        void DrawGamer(NetworkGamer gamer, Vector2 position)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // The ready icon is at x, the voice icon 30 pixels right and the name 90 pixels right.
            // Both icons sit 11 pixels lower than the name.
            const int hostMarkerSize = 30;
            const float statusOffset = 11;

            Vector2 drawPosition = position + new Vector2(0, statusOffset);

            // Draw ready sign
            if (gamer.IsReady)
            {
                spriteBatch.Draw(isReadyTexture, drawPosition,
                                 FadeAlphaDuringTransition(Color.Lime));
            }

            drawPosition += new Vector2(hostMarkerSize, 0);

            // Draw status icon
            if (gamer.IsMutedByLocalUser)
            {
                spriteBatch.Draw(voiceMutedTexture, drawPosition,
                                 FadeAlphaDuringTransition(Color.Red));
            }
            else if (gamer.IsTalking)
            {
                spriteBatch.Draw(isTalkingTexture, drawPosition,
                                 FadeAlphaDuringTransition(Color.Yellow));
            }
            else if (gamer.HasVoice)
            {
                spriteBatch.Draw(hasVoiceTexture, drawPosition,
                                 FadeAlphaDuringTransition(Color.White));
            }

            string message = gamer.Gamertag;

            // Append text for host
            if (gamer.IsHost)
                message += Resources.HostSuffix;

            // Draw gamer name using player color
            Color color = gamer.IsLocal ? Color.Yellow : Color.White;

            spriteBatch.DrawString(font, message, position + 3*new Vector2(hostMarkerSize, 0), FadeAlphaDuringTransition(color));
        }

        /// <summary>
        /// Keeps the color's RGB and replaces alpha with TransitionAlpha, so icons and names fade
        /// with the screen.
        /// </summary>
        Color FadeAlphaDuringTransition(Color color)
        {
            return new Color(color.R, color.G, color.B, TransitionAlpha);
        }


        #endregion
    }
}
