/*
 * Runs the gameplay screen's per-frame update and unloads its content. While the screen is active,
 * any paused music, vehicle, nuke or air strike cue is resumed; when it is not, gamepad vibration
 * for the first player stops and playing nuke and air strike cues are paused. In a networked game,
 * everyone is then moved to the lobby once the session state returns there.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Net;

namespace TankGameSpace
{
    partial class GameplayScreen : GameScreen
    {
        public override void UnloadContent()
        {
            // Tell the ContentManager to unload all cached assets.
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Base update runs first, before IsActive and IsExiting are read below.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Kept in a field for use outside this method.
            this.gameTime = gameTime;

            if (IsActive)
            {
                // Each cue is resumed only when paused, so playing or stopped cues are left alone.
                if (AudioManager.GetMusicCue().IsPaused)
                    AudioManager.ResumeMusic();

                if (AudioManager.GetVehicleCue().IsPaused)
                    AudioManager.GetVehicleCue().Resume();

                if (AudioManager.GetNukeCue().IsPaused)
                    AudioManager.GetNukeCue().Resume();

                if (AudioManager.GetAirStrikeCue().IsPaused)
                    AudioManager.GetAirStrikeCue().Resume();
            }
            else
            {
                // disable gamepad vibration
                GamePad.SetVibration(Players[0].playerIndex, 0.0f, 0.0f);


                // Only these two cues are paused here, while the resume branch also covers music
                // and vehicle cues.
                if (AudioManager.GetNukeCue().IsPlaying)
                    AudioManager.GetNukeCue().Pause();

                if (AudioManager.GetAirStrikeCue().IsPlaying)
                    AudioManager.GetAirStrikeCue().Pause();
            }

            // Return to the lobby when the session goes back to it.
            if ((networkSession != null) && !IsExiting)
            {
                // The !IsExiting guard above skips this check while the screen is already leaving.
                if (networkSession.SessionState == NetworkSessionState.Lobby)
                {
                    // When the host returns to the lobby, move everyone else
                    // back as well. We use LoadingScreen to transition smoothly.
                    LoadingScreen.Load(ScreenManager, true, new GameScreen[]
                    {
                        new BackgroundScreen("blankpaper_background"),
                        new LobbyScreen(networkSession)
                    });
                }
            }
        }
    }
}
