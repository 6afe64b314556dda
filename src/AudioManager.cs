using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace TankGameSpace
{
	public class AudioManager : GameComponent
	{
		public AudioManager(Game game, String settingsFile, String waveBankFile,
	String soundBankFile)
			: base(game)
		{
			// Missing audio hardware is not fatal: every field stays null and the null checks in
			// the static methods turn each call into a no-op.
			try
			{
				audioEngine = new AudioEngine(settingsFile);
				waveBank = new WaveBank(audioEngine, waveBankFile);
				soundBank = new SoundBank(audioEngine, soundBankFile);
			}
			catch (NoAudioHardwareException)
			{
				audioEngine = null;
				waveBank = null;
				soundBank = null;
			}

			// Initialize Cues
			if (audioEngine != null && soundBank != null)
			{
				musicCue = soundBank.GetCue("introstuff");
				musicCategory = audioEngine.GetCategory("Music");
				effectsCategory = audioEngine.GetCategory("Effects");
				nukeCue = soundBank.GetCue("nuke");
				airStrikeCue = soundBank.GetCue("airstrike");
			}
		}

		/// <summary>
		/// Single shared instance; every static method goes through it, so Initialize must run
		/// first.
		/// </summary>
		static private AudioManager audioManager = null;
		/// <summary>
		/// Upper reference used to derive per-dial steps in PlayCueWithVolume.
		/// </summary>
		static int volumeRange = 50;

		/// <summary>
		/// Adding to Components is what gets Update and Dispose called; with a null game the
		/// manager exists but is never updated.
		/// </summary>
		public static void Initialize(Game game, String settingsFile,
			String waveBankFile, String soundBankFile)
		{
			audioManager = new AudioManager(game,
				settingsFile, waveBankFile, soundBankFile);
			if (game != null)
				game.Components.Add(audioManager);
		}

		public static Cue GetCue(String cueName)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return null;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return null;

			return audioManager.soundBank.GetCue(cueName);
		}

		public static void SetMusicVolume(int audioDial)
		{
			// audioDial indexes volumeLevels directly, so it must be 0 to 10; 5 maps to 1.0, and
			// 10 doubles the category volume.
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			float volume = audioManager.volumeLevels[audioDial];
			audioManager.musicCategory.SetVolume(volume);
		}
		public static void SetEffectsVolume(int audioDial)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			float volume = audioManager.volumeLevels[audioDial];
			audioManager.effectsCategory.SetVolume(volume);
		}

		public static void PlayCue(string cueName)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;
			Cue cue = audioManager.soundBank.GetCue(cueName);
			cue.Play();
			audioManager.playedCues[cueName] = cue;
		}
		public static void PlayCueWithVolume(string cueName, int volumeDial)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			Cue cue = audioManager.soundBank.GetCue(cueName);

			float volumeMax = cue.GetVariable("Volume");
			float realMax = volumeMax;

			// Turns the authored volume into a headroom figure against volumeRange; an authored 0
			// is treated as 6 below the top, giving a step of 1.5 per dial.
			if (volumeMax < 0)
			{
				volumeMax = volumeRange + volumeMax;
			}
			else if (volumeMax > 0)
			{
				volumeMax = volumeRange - volumeMax;
			}
			else
			{
				volumeMax = volumeRange - 6;
			}

			// Scales the authored volume by the dial, with 5 as the neutral point. Example:
			// authored -10 gives volumeMax 40, so each dial step moves 0.25 * (50 - 40) = 2.5;
			// dial 9 gives -10 + 4 * 2.5 = 0.
			cue.SetVariable("Volume", (float)(realMax + (volumeDial - 5) * .25 * (volumeRange - volumeMax)));

			cue.Play();
			audioManager.playedCues[cueName] = cue;
		}

		public static void StopCue(string cueName)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			// Stops the cue that PlayCue or PlayCueWithVolume last started under this name.
			Cue cue;
			if (audioManager.playedCues.TryGetValue(cueName, out cue))
				cue.Stop(AudioStopOptions.AsAuthored);
		}
		public static void PauseMusic()
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			// musicCue is only set once a cue has been fetched from the sound bank, so this needs
			// a prior constructor or PlayMusic run with audio present.
			audioManager.musicCue.Pause();
		}
		public static void ResumeMusic()
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;
			audioManager.musicCue.Resume();
		}
		/// <summary>
		/// These getters do not check for a missing manager and may return null when there is no
		/// audio hardware or the cue was never played.
		/// </summary>
		public static Cue GetMusicCue()
		{
			return (audioManager.musicCue);
		}

		public static Cue GetBossMusicCue()
		{
			return (audioManager.bossmusicCue);
		}
		public static Cue GetUpgradeMusicCue()
		{
			return (audioManager.upgradeMusicCue);
		}

		public static Cue GetVehicleCue()
		{
			return (audioManager.vehicleCue);
		}
		public static Cue GetDeathCue()
		{
			return (audioManager.deathCue);
		}
		public static Cue GetCutSceneCue()
		{
			return (audioManager.cutSceneCue);
		}
		public static Cue GetTestFXCue()
		{
			return (audioManager.testFXCue);
		}
		public static Cue GetNukeCue()
		{
			return (audioManager.nukeCue);
		}
		public static Cue GetAirStrikeCue()
		{
			return (audioManager.airStrikeCue);
		}

		public static void PlayMusic(string musicCueName)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			//  Step 1: Free up the last music cue, if used
			if (audioManager.musicCue != null)
				audioManager.musicCue.Stop(AudioStopOptions.AsAuthored);

			//  Step 2: Assign the cue object to the 
			//    correct cue
			audioManager.musicCue = GetCue(musicCueName);

			//  Step 3: Begin playing the music cue
			if (audioManager.musicCue != null)
				audioManager.musicCue.Play();
		}
		public static void PlayNuke(string musicCueName)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			//  Step 1: Free up the last music cue, if used
			if (audioManager.nukeCue != null)
				audioManager.nukeCue.Stop(AudioStopOptions.AsAuthored);

			//  Step 2: Assign the cue object to the 
			//    correct cue
			audioManager.nukeCue = GetCue(musicCueName);

			//  Step 3: Begin playing the music cue
			if (audioManager.nukeCue != null)
				audioManager.nukeCue.Play();
		}
		public static void PlayAirStrike(string musicCueName)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			//  Step 1: Free up the last music cue, if used
			if (audioManager.airStrikeCue != null)
				audioManager.airStrikeCue.Stop(AudioStopOptions.AsAuthored);

			//  Step 2: Assign the cue object to the 
			//    correct cue
			audioManager.airStrikeCue = GetCue(musicCueName);

			//  Step 3: Begin playing the music cue
			if (audioManager.airStrikeCue != null)
				audioManager.airStrikeCue.Play();
		}

		public static void PlayUpgradeMenuMusic(string musicCueName)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			//  Step 1: Free up the last music cue, if used
			if (audioManager.upgradeMusicCue != null)
				audioManager.upgradeMusicCue.Stop(AudioStopOptions.AsAuthored);

			//  Step 2: Assign the cue object to the 
			//    correct cue
			audioManager.upgradeMusicCue = GetCue(musicCueName);

			//  Step 3: Begin playing the music cue
			if (audioManager.upgradeMusicCue != null)
				audioManager.upgradeMusicCue.Play();
		}

		public static void PlayBossMusic(string musicCueName)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			//  Step 1: Free up the last music cue, if used
			if (audioManager.bossmusicCue != null)
				audioManager.bossmusicCue.Stop(AudioStopOptions.AsAuthored);

			//  Step 2: Assign the cue object to the 
			//    correct cue
			audioManager.bossmusicCue = GetCue(musicCueName);

			//  Step 3: Begin playing the music cue
			if (audioManager.bossmusicCue != null)
				audioManager.bossmusicCue.Play();
		}
		public static void SetCueVolume(Cue cue, int volumeDial)
		{
			float volume = audioManager.musicCue.GetVariable("Volume");

			// Each dial step moves the volume by 5 from the current music cue's volume, not the
			// target cue's own, so dial 5 copies the music volume onto the cue.
			cue.SetVariable("Volume", volume + ((volumeDial - 5) * 5));
		}
		public static void PlayMusicWithVolume(string musicCueName, int volumeDial)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			//  Step 1: Free up the last music cue, if used
			if (audioManager.musicCue != null)
				audioManager.musicCue.Stop(AudioStopOptions.AsAuthored);

			//  Step 2: Assign the cue object to the 
			//    correct cue
			audioManager.musicCue = GetCue(musicCueName);

			if (audioManager.musicCue != null)
			{
				float volume = audioManager.musicCue.GetVariable("Volume");

				// Dial 5 keeps the authored volume; each step away adds or removes 10, so dial 0
				// is 50 below and dial 10 is 50 above.
				audioManager.musicCue.SetVariable("Volume", volume + ((volumeDial - 5) * 10));

				//  Step 3: Begin playing the music cue
				audioManager.musicCue.Play();
			}
		}
		public static void PlayVehicleCue(string musicCueName)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			//  Step 1: Free up the last music cue, if used
			if (audioManager.vehicleCue != null)
				audioManager.vehicleCue.Stop(AudioStopOptions.AsAuthored);

			//  Step 2: Assign the cue object to the 
			//    correct cue
			audioManager.vehicleCue = GetCue(musicCueName);

			//  Step 3: Begin playing the music cue
			if (audioManager.vehicleCue != null)
				audioManager.vehicleCue.Play();
		}

		public static void PlayDeathCue(string musicCueName)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			//  Step 1: Free up the last music cue, if used
			if (audioManager.deathCue != null)
				audioManager.deathCue.Stop(AudioStopOptions.AsAuthored);

			//  Step 2: Assign the cue object to the 
			//    correct cue
			audioManager.deathCue = GetCue(musicCueName);

			//  Step 3: Begin playing the music cue
			if (audioManager.deathCue != null)
				audioManager.deathCue.Play();
		}

		public static void PlayCutSceneCue(string musicCueName, float volume)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			//  Step 1: Free up the last music cue, if used
			if (audioManager.cutSceneCue != null)
				audioManager.cutSceneCue.Stop(AudioStopOptions.AsAuthored);

			//  Step 2: Assign the cue object to the 
			//    correct cue
			audioManager.cutSceneCue = GetCue(musicCueName);

			// This runs before the null check below, so a cue name the bank cannot supply still
			// reaches this call.
			audioManager.cutSceneCue.SetVariable("Volume", volume);

			//  Step 3: Begin playing the music cue
			if (audioManager.cutSceneCue != null)
			{
				audioManager.cutSceneCue.Play();
			}
		}
		public static void PlayTestFXCue(string musicCueName)
		{
			if ((audioManager == null) || (audioManager.audioEngine == null))
				return;
			if ((audioManager.soundBank == null) || (audioManager.waveBank == null))
				return;

			//  Step 1: Assign the cue object to the 
			//    correct cue
			audioManager.testFXCue = GetCue(musicCueName);

			//  Step 2: Begin playing the music cue
			if (audioManager.testFXCue != null)
				audioManager.testFXCue.Play();
		}
		/// <summary>
		/// The XACT engine must be updated every frame so cues advance and finish.
		/// </summary>
		public override void Update(GameTime gameTime)
		{
			if (audioEngine != null)
				audioEngine.Update();
			base.Update(gameTime);
		}
		/// <summary>
		/// Banks are released before the engine they were created from; base.Dispose runs even if
		/// one of these throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					//  Free the AudioEngine stuff
					if (soundBank != null)
					{
						soundBank.Dispose();
						soundBank = null;
					}
					if (waveBank != null)
					{
						waveBank.Dispose();
						waveBank = null;
					}
					if (audioEngine != null)
					{
						audioEngine.Dispose();
						audioEngine = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		//  Store the AudioEngine objects
		AudioEngine audioEngine;
		SoundBank soundBank;
		WaveBank waveBank;

		//Store the basic soundbank cues

		Cue musicCue, bossmusicCue, upgradeMusicCue, vehicleCue, deathCue, cutSceneCue, testFXCue, nukeCue, airStrikeCue;

		Dictionary<string, Cue> playedCues = new Dictionary<string, Cue>();

		AudioCategory musicCategory;
		AudioCategory effectsCategory;

		/// <summary>
		/// Eleven category volumes for dial positions 0 to 10, in steps of 0.2.
		/// </summary>
		private float[] volumeLevels = { 0.0f, 0.2f, 0.4f, 0.6f, 0.8f, 1.0f, 1.2f, 1.4f, 1.6f, 1.8f, 2.0f };
	}
}
