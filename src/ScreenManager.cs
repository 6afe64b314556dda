/*
 * Keeps an ordered list of GameScreen objects and runs them as a stack: each frame it updates them
 * from the top down, so only the first active screen gets input and lower screens learn whether
 * they are covered, then draws them from the bottom up, skipping hidden ones. It also loads shared
 * fonts, four menu background textures and a blank texture, and seeds two ten-entry high-score
 * tables (single player and survival), each held as three parallel lists of score, gamertag and
 * difficulty or mode. The tables are read and written as XML files in a storage container; when no
 * StorageDevice has been chosen, a device selector is opened asynchronously and its callback does
 * the file work. Each frame it also watches gamepad connections and adds a ControllerDisconnect
 * screen when the active controller drops, once startCheckingForDisconnect is set. Trial state
 * from Guide decides a one-time purchase popup.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace TankGameSpace
{
	/// <summary>
	/// As a DrawableGameComponent, its Initialize, LoadContent, Update and Draw overrides are
	/// driven by the game loop once the component is added to the game.
	/// </summary>
	public class ScreenManager : DrawableGameComponent
	{
		/// <summary>
		/// Filled with four textures in LoadContent, so it is null before that runs and valid
		/// indices are 0 to 3.
		/// </summary>
		public static Texture2D[] mainMenuBGTextures;
		
		SpriteBatch spriteBatch;

		/// <summary>
		/// Ordered bottom to top: AddScreen appends, so the last element is the topmost screen, and
		/// Draw walks the list forward so later screens paint over earlier ones.
		/// </summary>
		List<GameScreen> screens = new List<GameScreen>();
		/// <summary>
		/// Scratch copy rebuilt at the start of every Update and consumed from its end, so screens
		/// added or removed mid-update don't disturb the loop.
		/// </summary>
		List<GameScreen> screensToUpdate = new List<GameScreen>();

		SpriteFont font;
		SpriteFont titleFont;
		SpriteFont menuFont20;
		SpriteFont menuFont22;
		SpriteFont menuFont18;
		SpriteFont menuFont16;
		SpriteFont menuFont14;


		/// <summary>
		/// Read once per Update before any screen runs, then handed to at most one screen.
		/// </summary>
		InputState input = new InputState();
		Texture2D blankTexture;

        /// <summary>
        /// Set together with hasPurchased when the purchase popup is added, which keeps that popup
        /// from being added again.
        /// </summary>
        public static bool displayThankYou = false;
		public bool firstFullMenuSeen = false;
		public bool startWithFull = true;
		public static bool seenUpgradeMenu = false;

        public static bool seenNuke = false;
        public static bool seenAirStrike = false;
        public static bool seenHeli = false;
        public static bool seenSub = false;
        public static bool seenHover = false;
        public static bool seenTankInWater = false;
        public static bool seenDeadVehicle = false;

		/// <summary>
		/// The three single-player lists are parallel: index i in each describes the same rank, so
		/// every insert or removal must touch all three.
		/// </summary>
		public static List<int> highScoresSinglePlayer;
		public static List<string> highScoreGamertagsSinglePlayer;
		public static List<string> highScoreDifficultySinglePlayer;

		/// <summary>
		/// Same parallel layout for survival, with the third list holding a mode string instead of
		/// a difficulty.
		/// </summary>
		public static List<int> highScoresSurvival;
		public static List<string> highScoreGamertagsSurvival;
		public static List<string> highScoreModeSurvival;
		
		/// <summary>
		/// Gates both disconnect checks; until it is true, no disconnect is ever reported.
		/// </summary>
		public static bool startCheckingForDisconnect = false;
		public static int tankHitsUnderWater = 0;
		public static int mode = 0;
		public static int stage = 1;
		/// <summary>
		/// SaveHighScores routes a score to the single-player table only when its mode string
		/// equals one of these three names exactly.
		/// </summary>
		public string[] modeDiff = {"Easy", "Medium", "Hard"};
		public string[] modeSurvival = {"Tank", "Helicopter", "Sub", "Hovercraft"};
		public int survivalMode = 0;
		public string mainMenuBG = "Sprites\\mainmenu_background";
			
		public static int currentMainMenuBGTexture = 0;
		
		/// <summary>
		/// A default SpriteBatch shared by all the screens.  This saves
		/// each screen having to bother creating their own local instance.
		/// </summary>
		public SpriteBatch SpriteBatch
		{
			get { return spriteBatch; }
		}

		public SpriteFont Font
		{
			get { return font; }
		}

		public SpriteFont MenuFont14
		{
			get { return menuFont14; }
		}

		public SpriteFont MenuFont16
		{
			get { return menuFont16; }
		}

		public SpriteFont MenuFont18
		{
			get { return menuFont18; }
		}

		public SpriteFont MenuFont20
		{
			get { return menuFont20; }
		}

		public SpriteFont MenuFont22
		{
			get { return menuFont22; }
		}

		public SpriteFont TitleFont
		{
			get { return titleFont; }
		}

		public List<int> HighScores
		{
			get { return highScoresSinglePlayer; }
		}

		public bool TraceEnabled
		{
			get { return traceEnabled; }
			set { traceEnabled = value; }
		}


		/// <summary>
		/// Set only after base.Initialize, so AddScreen and RemoveScreen load or unload a screen's
		/// content only once the manager is set up; screens added earlier get their content from
		/// the loop in LoadContent.
		/// </summary>
		bool isInitialized;

		bool traceEnabled;


		/// <summary>
        /// Used to determine if any controller that is required for game functionality
        /// has been disconnected.
        /// </summary>
		public static PlayerIndex activeControllerIndex;
		/// <summary>
		/// Set by CheckForActiveControllerDisconnect when the pad at activeControllerIndex reports
		/// not connected.
		/// </summary>
		public static bool activeControllerDisconnect;

        /// <summary>
        /// Set to true when a ControllerDisconnect screen is added; while it stays true, no further
        /// one is added.
        /// </summary>
        public bool disconnectScreenIsUp;

		public IAsyncResult result = null;
		
		/// <summary>
		/// Device where Game Options and High Scores are saved to.
		/// </summary>
		public static StorageDevice StorageDevice = null;
		
		/// <summary>
		/// Default high score is 250.
		/// </summary>
		public int highScore = 250;
		
		public bool GameLoadRequested = true;
		
		public int musicVolume = 5;
		public int effectsVolume = 5;
		
		public float[] volumeLevels = { -53f, -47f, -41f, -35f, -29f, -23f, -17f, -11f, -5f, 1f, 6f };

		/// <summary>
		/// Used for displaying menus.
		/// </summary>
		public bool hasPurchased = false;

        /// <summary>
        /// InputSetup runs on the first Update only, recording which pads are connected; after that
        /// the state moves between Game and Disconnected following disconnectDetected.
        /// </summary>
        enum GameState
        {
            InputSetup,
            Game,
            Disconnected
        }

        GameState gameState = GameState.InputSetup;
        /// <summary>
        /// One flag per PlayerIndex One to Four, set only in InputSetup, so only pads connected on
        /// the first Update are watched by CheckForDisconnect.
        /// </summary>
        bool[] activeControllers = new bool[4];
        bool disconnectDetected = false;

        Color backColor = Color.CornflowerBlue;

		public ScreenManager(Game game)
			: base(game)
		{
		}

		
		public override void Initialize()
		{
			// In XNA, base.Initialize on a DrawableGameComponent calls LoadContent, so
			// isInitialized is still false while LoadContent runs.
			base.Initialize();
			
			isInitialized = true;
		}

		
		protected override void LoadContent()
		{
			ContentManager content = Game.Content;
			
			spriteBatch = new SpriteBatch(GraphicsDevice);
			font = content.Load<SpriteFont>("Fonts\\menufont");
			titleFont = content.Load<SpriteFont>("Fonts\\titlefont");
			menuFont14 = content.Load<SpriteFont>("Fonts\\menufont14");
			menuFont16 = content.Load<SpriteFont>("Fonts\\menufont16");
			menuFont18 = content.Load<SpriteFont>("Fonts\\menufont18");
			menuFont20 = content.Load<SpriteFont>("Fonts\\menufont20");
			menuFont22 = content.Load<SpriteFont>("Fonts\\menufont22");

			mainMenuBGTextures = new Texture2D[4];

			mainMenuBGTextures[0] = content.Load<Texture2D>("Sprites\\mainmenu_background");
			mainMenuBGTextures[1] = content.Load<Texture2D>("Sprites\\mainmenu_background_happy");
			mainMenuBGTextures[2] = content.Load<Texture2D>("Sprites\\mainmenu_background_sad");
			mainMenuBGTextures[3] = content.Load<Texture2D>("Sprites\\mainmenu_background_angry");


			blankTexture = content.Load<Texture2D>("blank");

			// Seeds descending defaults: i = 10 gives 50000 and i = 1 gives 5000. SaveHighScores
			// relies on this highest-first order.
			highScoresSinglePlayer = new List<int>();
            for (int i = 10; i > 0; i--)
            {
				highScoresSinglePlayer.Add(i * 5000);
            }

			highScoreGamertagsSinglePlayer = new List<string>();
			for (int i = 0; i < 10; i++)
			{
				// Default names run Player1 to Player10, matching the score order above.
				highScoreGamertagsSinglePlayer.Add("Player" + (i+1));
			}

			highScoreDifficultySinglePlayer = new List<string>();
			for (int i = 0; i < 10; i++)
			{
				highScoreDifficultySinglePlayer.Add("Easy");
			}

			highScoresSurvival = new List<int>();
			for (int i = 10; i > 0; i--)
			{
				highScoresSurvival.Add(i * 5000);
			}

			highScoreGamertagsSurvival = new List<string>();
			for (int i = 0; i < 10; i++)
			{
				highScoreGamertagsSurvival.Add("Player" + (i+1));
			}

			highScoreModeSurvival = new List<string>();
			for (int i = 0; i < 10; i++)
			{
				highScoreModeSurvival.Add("1 - Tank");
			}

			// Screens added before content loading never had LoadContent called by AddScreen, so
			// they get it here.
			foreach (GameScreen screen in screens)
			{
				screen.LoadContent();
			}
			
			// If loading is skipped or finds no files, the default tables above remain in place.
			if (!Guide.IsVisible)
            {
				LoadHighScores();
            }
		}

		
		protected override void UnloadContent()
		{
			foreach (GameScreen screen in screens)
			{
				screen.UnloadContent();
			}
		}
		
		/// <summary>
		/// Allows each screen to run logic.
		/// </summary>
		public override void Update(GameTime gameTime)
		{
			// Read the keyboard and gamepad.
			input.Update();
			
			// Make a copy of the master screen list, to avoid confusion if
			// the process of updating one screen adds or removes others.
			screensToUpdate.Clear();
			
			foreach (GameScreen screen in screens)
				screensToUpdate.Add(screen);
			
			
			// Starts true when the game window is inactive, so no screen receives input that
			// frame.
			bool otherScreenHasFocus = !Game.IsActive;
			bool coveredByOtherScreen = false;
			if (startWithFull)
			{
			}
			else
			{ 
                // Only when startWithFull is false: the first frame that reports the full version
                // without a recorded purchase adds the popup, and setting both flags prevents a
                // repeat.
                if (!hasPurchased && (displayThankYou == false))
                {
					if (!Guide.IsTrialMode)
					{
						AddScreen(new PopUpScreen("Sprites\\purchasePopUp"));
						displayThankYou = true;
						hasPurchased = true;
					}
                }


				// After the popup check, hasPurchased is re-derived from trial mode on every
				// frame.
				if (Guide.IsTrialMode)
                {
					hasPurchased = false;
                }
				else
                {
					hasPurchased = true;
                }

			}
			
			// Loop as long as there are screens waiting to be updated.
			while (screensToUpdate.Count > 0)
			{
				// Pop the topmost screen off the waiting list.
				GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
				
				// Taking from the end visits the topmost screen first. Example: with [Gameplay,
				// Pause popup], Pause updates uncovered and takes input; Gameplay then updates
				// with focus taken but still uncovered, because Pause is a popup.
				screensToUpdate.RemoveAt(screensToUpdate.Count - 1);
				
				// Update the screen.
				screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
				
				// Only screens that are transitioning on or active can claim focus or cover lower
				// screens; screens transitioning off or hidden pass both flags through unchanged.
				if (screen.ScreenState == ScreenState.TransitionOn ||
				    screen.ScreenState == ScreenState.Active)
				{
					// If this is the first active screen we came across,
					// give it a chance to handle input.
					if (!otherScreenHasFocus)
					{
						// Input is handled after that screen's own Update, and only the first
						// eligible screen gets it.
						screen.HandleInput(input);
						
						otherScreenHasFocus = true;
					}
					
					// If this is an active non-popup, inform any subsequent
					// screens that they are covered by it.
					if (!screen.IsPopup)
						coveredByOtherScreen = true;
				}
			}
			
			// Print debug trace?
			if (traceEnabled)
				TraceScreens();

            // Runs before the switch so the state machine acts on this frame's connection result.
            CheckForDisconnect();
			CheckForActiveControllerDisconnect();

                switch (gameState)
                {
                    case GameState.InputSetup:
                        if (GamePad.GetState(PlayerIndex.One).IsConnected)
                        {
                            activeControllers[0] = true;
                        }

                        if (GamePad.GetState(PlayerIndex.Two).IsConnected)
                        {
                            activeControllers[1] = true;
                        }

                        if (GamePad.GetState(PlayerIndex.Three).IsConnected)
                        {
                            activeControllers[2] = true;
                        }

                        if (GamePad.GetState(PlayerIndex.Four).IsConnected)
                        {
                            activeControllers[3] = true;
                        }

                        // Nothing in this class sets gameState back to InputSetup, so the pad
                        // snapshot is taken only once.
                        gameState = GameState.Game;
                        break;

                    case GameState.Game:
                        if (disconnectDetected)
                        {
                            backColor = Color.Black;
                            gameState = GameState.Disconnected;
                        }

                        break;

                    case GameState.Disconnected:
                        if (!disconnectDetected)
                        {
                            backColor = Color.Black;
                            gameState = GameState.Game;
                        }

                        break;
                }
		}

		
		void CheckForDisconnect()
		{
			// Reset on every call, so the flag reflects only the current frame's pad states.
			disconnectDetected = false;

			PlayerIndex index = PlayerIndex.One;
			// Incrementing the enum steps PlayerIndex from One to Four in step with i.
			for (int i = 0; i < 4; i++, index++)
			{
				if (activeControllers[i] && !GamePad.GetState(index).IsConnected && startCheckingForDisconnect)
				{
					disconnectDetected = true;
				}
			}
		}
		
		void CheckForActiveControllerDisconnect()
		{
            // Trace: the pad drops, so frame n sets activeControllerDisconnect; frame n+1 adds the
            // ControllerDisconnect screen. After that, disconnectScreenIsUp sends later frames to
            // the other branches, which keep or clear the flag depending on whether the pad is
            // connected.
            if (activeControllerDisconnect && !disconnectScreenIsUp)
            {
                AddScreen(new ControllerDisconnect());
                disconnectScreenIsUp = true;
            }
            else if (!GamePad.GetState(activeControllerIndex).IsConnected
                && startCheckingForDisconnect)
            {
                activeControllerDisconnect = true;
            }
            else
            {
                activeControllerDisconnect = false;
            }
		}
		
		void TraceScreens()
		{
			List<string> screenNames = new List<string>();
			
			foreach (GameScreen screen in screens)
				screenNames.Add(screen.GetType().Name);
			
			// Writes the screen type names bottom to top, joined by commas.
			System.Diagnostics.Trace.WriteLine(string.Join(", ", screenNames.ToArray()));
		}
		
		
		/// <summary>
		/// Tells each screen to draw itself.
		/// </summary>
		public override void Draw(GameTime gameTime)
		{
			// Drawn in list order, bottom to top, so popups appear over the screens beneath them.
			foreach (GameScreen screen in screens)
			{
				if (screen.ScreenState == ScreenState.Hidden)
					continue;
				
				screen.Draw(gameTime);
			}
		}
		
		
		/// <summary>
		/// Adds a new screen to the screen manager.
		/// </summary>
		public void AddScreen(GameScreen screen)
		{
			// The manager is assigned before LoadContent so the screen can use the shared
			// SpriteBatch and fonts while loading.
			screen.ScreenManager = this;
			screen.IsExiting = false;
			
			// If we have a graphics device, tell the screen to load content.
			if (isInitialized)
			{
				screen.LoadContent();
			}
			
			screens.Add(screen);
		}

		/// <summary>
		/// Removes a screen from the screen manager. You should normally
		/// use GameScreen.ExitScreen instead of calling this directly, so
		/// the screen can gradually transition off rather than just being
		/// instantly removed.
		/// </summary>
		public void RemoveScreen(GameScreen screen)
		{
			// If we have a graphics device, tell the screen to unload content.
			if (isInitialized)
			{
				screen.UnloadContent();
			}
			
			screens.Remove(screen);
			// Also removed from the pending update list, so a screen removed during Update is not
			// updated later in the same frame.
			screensToUpdate.Remove(screen);
		}
		
		public void RemoveAllScreens()
		{
			// Iterates over a copy because RemoveScreen changes the master list.
			GameScreen[] screensToRemove = this.GetScreens();
			
			foreach (GameScreen screen in screensToRemove)
				this.RemoveScreen(screen);
		}

		
		/// <summary>
		/// Inserts above the first entry that is strictly lower, so a tie ranks below the existing
		/// score. Example: defaults 50000, 45000, … with score 47000 insert at index 1, then
		/// RemoveAt(10) drops the old 5000. A score that beats no entry leaves the table unchanged.
		/// Each list must hold at least ten entries.
		/// </summary>
		public static void SaveHighScores(int score, string gamerTag, string mode)
		{
			//puts the new score in the correct spot
			if (mode.Equals("Easy") || mode.Equals("Medium") || mode.Equals("Hard"))
            {
				for (int i = 0; i < 10; i++)
				{
					if (score > highScoresSinglePlayer[i])
					{
						highScoresSinglePlayer.Insert(i, score);
						highScoreGamertagsSinglePlayer.Insert(i, gamerTag);
						highScoreDifficultySinglePlayer.Insert(i, mode);
						highScoresSinglePlayer.RemoveAt(10);
						highScoreGamertagsSinglePlayer.RemoveAt(10);
						highScoreDifficultySinglePlayer.RemoveAt(10);
						break;
					}
				}
			}
			else
            {
				for (int i = 0; i < 10; i++)
				{
					if (score > highScoresSurvival[i])
					{
						highScoresSurvival.Insert(i, score);
						highScoreGamertagsSurvival.Insert(i, gamerTag);
						highScoreModeSurvival.Insert(i, mode);
						highScoresSurvival.RemoveAt(10);
						highScoreGamertagsSurvival.RemoveAt(10);
						highScoreModeSurvival.RemoveAt(10);
						break;
					}
				}
			}

			// A connected device writes immediately. With no device, a selector opens and its
			// callback writes. If the device is set but disconnected, or the Guide is visible,
			// nothing is written and the scores stay only in memory.
			if (StorageDevice != null && StorageDevice.IsConnected && !Guide.IsVisible)
			{
				SaveHighScoresCallback(null);
			}
			else if (StorageDevice == null && !Guide.IsVisible)
			{
				try
				{
					Guide.BeginShowStorageDeviceSelector(SaveHighScoresCallback, null);
				}
				catch
				{
					// Leaves the device unset so a later save or load tries the selector again.
					StorageDevice = null;
				}
			}
		}

		static void SaveHighScoresCallback(IAsyncResult result)
		{
			// Called directly with null, or by the selector when it finishes; only the selector
			// path records the chosen device, and if none results, nothing is written.
			if (result != null && result.IsCompleted)
			{
				StorageDevice = Guide.EndShowStorageDeviceSelector(result);
			}

			if (StorageDevice != null && StorageDevice.IsConnected)
			{
				// Writes six files, one per list, and File.Create overwrites earlier copies. The
				// load code uses the same file names, including the survival mode list stored
				// under highscoresdifficultySM.xml.
				using (StorageContainer container = StorageDevice.OpenContainer("Hangman's Revenge! Storage"))
				{
                    string filename = Path.Combine(container.Path, "highscoresSP.xml");

					using (FileStream file = File.Create(filename))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(List<int>));
						serializer.Serialize(file, highScoresSinglePlayer);
					}

					string filename2 = Path.Combine(container.Path, "highscoresgamertagSP.xml");

					using (FileStream file2 = File.Create(filename2))
					{
						XmlSerializer serializer2 = new XmlSerializer(typeof(List<string>));
						serializer2.Serialize(file2, highScoreGamertagsSinglePlayer);
					}

					string filename4 = Path.Combine(container.Path, "highscoresdifficultySP.xml");

					using (FileStream file4 = File.Create(filename4))
					{
						XmlSerializer serializer4 = new XmlSerializer(typeof(List<string>));
						serializer4.Serialize(file4, highScoreDifficultySinglePlayer);
					}


					string filename5 = Path.Combine(container.Path, "highscoresSM.xml");

					using (FileStream file5 = File.Create(filename5))
					{
						XmlSerializer serializer5 = new XmlSerializer(typeof(List<int>));
						serializer5.Serialize(file5, highScoresSurvival);
					}

					string filename6 = Path.Combine(container.Path, "highscoresgamertagSM.xml");

					using (FileStream file6 = File.Create(filename6))
					{
						XmlSerializer serializer6 = new XmlSerializer(typeof(List<string>));
						serializer6.Serialize(file6, highScoreGamertagsSurvival);
					}

					string filename7 = Path.Combine(container.Path, "highscoresdifficultySM.xml");

					using (FileStream file7 = File.Create(filename7))
					{
						XmlSerializer serializer7 = new XmlSerializer(typeof(List<string>));
						serializer7.Serialize(file7, highScoreModeSurvival);
					}
				}

			}
		}
		
		public static void LoadHighScores()
		{
			// Same device branching as SaveHighScores, with the read done in
			// LoadHighScoresCallback.
			if (StorageDevice != null && StorageDevice.IsConnected && !Guide.IsVisible)
			{
				LoadHighScoresCallback(null);
			}
			else if (StorageDevice == null && !Guide.IsVisible)
			{
				try
				{
					Guide.BeginShowStorageDeviceSelector(LoadHighScoresCallback, null);
				}
				catch
				{
					StorageDevice = null;
				}
			}
			
		}

		public static void LoadHighScoresCallback(IAsyncResult result)
		{
			if (result != null && result.IsCompleted)
			{
				StorageDevice = Guide.EndShowStorageDeviceSelector(result);
			}

			// Each file is read only if it exists, so missing files leave the current lists in
			// place. Exceptions are swallowed, so lists read before a failure are replaced and the
			// rest keep their earlier values.
			if (StorageDevice != null && StorageDevice.IsConnected)
			{
				try
				{
					using (StorageContainer container = StorageDevice.OpenContainer("Hangman's Revenge! Storage"))
					{
						string filename = Path.Combine(container.Path, "highscoresSP.xml");

						if (File.Exists(filename))
						{
							using (FileStream file = File.Open(filename, FileMode.Open))
							{
								XmlSerializer serializer = new XmlSerializer(typeof(List<int>));
								highScoresSinglePlayer = (List<int>)serializer.Deserialize(file);
							}
						}

						string filename2 = Path.Combine(container.Path, "highscoresgamertagSP.xml");

						if (File.Exists(filename2))
						{
							using (FileStream file2 = File.Open(filename2, FileMode.Open))
							{
								XmlSerializer serializer2 = new XmlSerializer(typeof(List<string>));
								highScoreGamertagsSinglePlayer = (List<string>)serializer2.Deserialize(file2);
							}
						}

						string filename4 = Path.Combine(container.Path, "highscoresdifficultySP.xml");

						if (File.Exists(filename4))
						{
							using (FileStream file4 = File.Open(filename4, FileMode.Open))
							{
								XmlSerializer serializer4 = new XmlSerializer(typeof(List<string>));
								highScoreDifficultySinglePlayer = (List<string>)serializer4.Deserialize(file4);
							}
						}


						string filename5 = Path.Combine(container.Path, "highscoresSM.xml");

						if (File.Exists(filename5))
						{
							using (FileStream file5 = File.Open(filename5, FileMode.Open))
							{
								XmlSerializer serializer5 = new XmlSerializer(typeof(List<int>));
								highScoresSurvival = (List<int>)serializer5.Deserialize(file5);
							}
						}

						string filename6 = Path.Combine(container.Path, "highscoresgamertagSM.xml");

						if (File.Exists(filename6))
						{
							using (FileStream file6 = File.Open(filename6, FileMode.Open))
							{
								XmlSerializer serializer6 = new XmlSerializer(typeof(List<string>));
								highScoreGamertagsSurvival = (List<string>)serializer6.Deserialize(file6);
							}
						}

						string filename7 = Path.Combine(container.Path, "highscoresdifficultySM.xml");

						if (File.Exists(filename7))
						{
							using (FileStream file7 = File.Open(filename7, FileMode.Open))
							{
								XmlSerializer serializer7 = new XmlSerializer(typeof(List<string>));
								highScoreModeSurvival = (List<string>)serializer7.Deserialize(file7);
							}
						}

						container.Dispose();
					}
				}
				catch
				{
				}
			}
		}

		
		/// <summary>
		/// Expose an array holding all the screens. We return a copy rather
		/// than the real master list, because screens should only ever be added
		/// or removed using the AddScreen and RemoveScreen methods.
		/// </summary>
		public GameScreen[] GetScreens()
		{
			// Callers get a snapshot; changing the array does not change the manager's list.
			return screens.ToArray();
		}

		
		/// <summary>
		/// Helper draws a translucent black fullscreen sprite, used for fading
		/// screens in and out, and for darkening the background behind popups.
		/// </summary>
		public void FadeBackBufferToBlack(int alpha)
		{
			Viewport viewport = GraphicsDevice.Viewport;

			
			// Runs its own Begin/End pair, so it must be called outside another Begin on the same
			// SpriteBatch.
			spriteBatch.Begin();
			
			// Covers the whole viewport. alpha is cast to byte unchecked: 0 is transparent, 255 is
			// solid black, and out-of-range values wrap, so 300 becomes 44.
			spriteBatch.Draw(blankTexture,
			                 
			                 new Rectangle(0, 0, viewport.Width, viewport.Height),
			                 
			                 new Color((byte)0, (byte)0, (byte)0, (byte)alpha));
			spriteBatch.End();
		}
	}
}
