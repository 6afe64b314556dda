#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


#endregion

namespace TankGameSpace
{
    /// <summary>
    /// Tracks the status of of user input, needed to determine if menu event that happened this frame.
    /// Based on XNA Example for Game State Management. http://creators.xna.com/en-US/samples/gamestatemanagement.
    /// </summary>
    public class InputState
    {
        /// <summary>
        /// The number of inputs. Limits multiplayer for framework.
        /// </summary>
        public const int MaxInputs = 4;

        /// <summary>
        /// Current keyboard states for each player index.
        /// </summary>
        public readonly KeyboardState[] CurrentKeyboardStates;

        /// <summary>
        /// Current GamePad states for each player index.
        /// </summary>
        public readonly GamePadState[] CurrentGamePadStates;

        /// <summary>
        /// Last Keyboard states for each player index.
        /// </summary>        
        public readonly KeyboardState[] LastKeyboardStates;

        /// <summary>
        /// Last Game Pad states for each player index.
        /// </summary>
        public readonly GamePadState[] LastGamePadStates;
        
        /// <summary>
        /// Initializes a new instance of the InputState class.
        /// </summary>
        public InputState()
        {
            // Each array holds one slot per PlayerIndex value, so a cast (PlayerIndex)i for i
            // below MaxInputs always lands in range; raising MaxInputs past the enum's four values
            // would break those casts.
            CurrentKeyboardStates = new KeyboardState[MaxInputs];
            CurrentGamePadStates = new GamePadState[MaxInputs];

            LastKeyboardStates = new KeyboardState[MaxInputs];
            LastGamePadStates = new GamePadState[MaxInputs];
        }

        /// <summary>
        /// Returns true if active controller is making the A Button Action.
        /// </summary>        
        public bool MenuA
        {
            // Button properties read only the controller at ScreenManager.activeControllerIndex,
            // unlike key checks, which accept any of the four indices.
            get { return IsNewButtonPress(Buttons.A); }
        }

        /// <summary>
        /// Returns true if active controller is making the B Button Action.
        /// </summary>        
        public bool MenuB
        {
            get { return IsNewButtonPress(Buttons.B); }
        }

        /// <summary>
        /// Returns true if active controller is making the Right Trigger Action.
        /// </summary>        
        public bool MenuTrigger
        {
            get { return IsNewButtonPress(Buttons.RightTrigger); }
        }

        /// <summary>
        /// Returns true if active controller is making the Y Button Action.
        /// </summary>        
        public bool MenuY
        {
            get { return IsNewButtonPress(Buttons.Y); }
        }

        /// <summary>
        /// Returns true if active controller is making the X Button Action.
        /// </summary>        
        public bool MenuX
        {
            get { return IsNewButtonPress(Buttons.X); }
        }

        /// <summary>
        /// Returns true if active controller or the up-arrow key is making a move up in the menus..
        /// </summary>
        public bool MenuUp
        {
            // Thumbstick directions count as buttons here, so pushing the stick past the pad's
            // threshold once gives one press, and holding it gives no repeat.
            get { return IsNewKeyPress(Keys.Up) || IsNewButtonPress(Buttons.DPadUp) || IsNewButtonPress(Buttons.LeftThumbstickUp); }         
        }

        /// <summary>
        /// Returns true if an active controller or the down-arrow key is making a move down in the menus..
        /// </summary>
        public bool MenuDown
        {
            get { return IsNewKeyPress(Keys.Down) || IsNewButtonPress(Buttons.DPadDown) || IsNewButtonPress(Buttons.LeftThumbstickDown); }            
        }

        /// <summary>
        /// Returns true if an active controller is making a move left in the menus..
        /// </summary>
        public bool MenuLeft
        {
            // Left and right have no keyboard binding, so menus that rely on these are pad-only.
            get { return IsNewButtonPress(Buttons.DPadLeft) || IsNewButtonPress(Buttons.LeftThumbstickLeft); }
        }

        /// <summary>
        /// Returns true if an active controller is making a move right in the menus..
        /// </summary>
        public bool MenuRight
        {
            get { return IsNewButtonPress(Buttons.DPadRight) || IsNewButtonPress(Buttons.LeftThumbstickRight); }
        }

        /// <summary>
        /// Returns true if an active controller or the space or enter key is selecting things in the menus.
        /// </summary>
        public bool MenuSelect
        {
            get { return IsNewKeyPress(Keys.Space) || IsNewKeyPress(Keys.Enter) || IsNewButtonPress(Buttons.A) || IsNewButtonPress(Buttons.Start); }
        }

        /// <summary>
        /// Returns true if an active controller or the escape key is cancelling menu screens.
        /// </summary>
        public bool MenuCancel
        {
            // Escape and Back appear in both MenuCancel and PauseGame, so a screen that checks
            // both in one frame sees the same press twice.
            get { return IsNewKeyPress(Keys.Escape) || IsNewButtonPress(Buttons.B) || IsNewButtonPress(Buttons.Back); }
        }

        /// <summary>
        /// Returns true if the escape key or the start or back button on an active controller is
        /// used to pause the game.
        /// </summary>
        public bool PauseGame
        {
            get { return IsNewKeyPress(Keys.Escape) || IsNewButtonPress(Buttons.Back) || IsNewButtonPress(Buttons.Start); }
        }

        /// <summary>
        /// Updates state tracking for each input device for each invokation of the update cycle.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                // Copying current to last must come before the new read; reversing the order would
                // make last equal current and no press would ever register as new.
                LastKeyboardStates[i] = CurrentKeyboardStates[i];
                LastGamePadStates[i] = CurrentGamePadStates[i];

                // On the first Update the last states are default structs with nothing held, so
                // any key already down counts as a new press in that frame.
                CurrentKeyboardStates[i] = Keyboard.GetState((PlayerIndex)i);
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);
            }
        }

        /// <summary>
        /// Returns true if the identified key was not pressed in the last cycle and is pressed in the current cycle.
        /// </summary>
        /// <param name="key">Xna.Framework.KeyboardInput. The key to test for.</param>
        /// <returns>Returns true if any controller detects new key press.</returns>
        public bool IsNewKeyPress(Keys key)
        {
            // True if any of the four player indices reports the key; the first match ends the
            // loop.
            for (int i = 0; i < MaxInputs; i++)
            {
                if (IsNewKeyPress(key, (PlayerIndex)i))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if the identified key was not pressed in the last cycle and is pressed in the current cycle for the
        /// identified player index.
        /// </summary>
        /// <param name="key">Xna.Framework.KeyboardInput. The key to test for.</param>
        /// <param name="playerIndex">Xna.Framework.PlayerIndex. The player index to test for.</param>
        /// <returns>Returns true if the identified controllder detects new key press.</returns>
        public bool IsNewKeyPress(Keys key, PlayerIndex playerIndex)
        {
            // Down now and up before is what makes this true for exactly one frame per press;
            // holding the key returns false from the second frame on.
            return (CurrentKeyboardStates[(int)playerIndex].IsKeyDown(key) &&
                LastKeyboardStates[(int)playerIndex].IsKeyUp(key));
        }

        /// <summary>
        /// Returns true if the identified button was not pressed in the last cycle and is pressed in the current cycle.
        /// </summary>
        /// <param name="button">Xna.Framework.ButtonsInput. The controller button to test for.</param>
        /// <returns>Returns true if the active controller detects new button press.</returns>
        public bool IsNewButtonPress(Buttons button)
        {
            // Only one controller is tested, so a press on any other pad is ignored by every menu
            // property.
            if (IsNewButtonPress(button, ScreenManager.activeControllerIndex))
                return true;
            
            return false;
        }

        /// <summary>
        /// Returns true if the identified button was not pressed in the last cycle and is pressed in the current cycle for the
        /// identified player index.
        /// </summary>
        /// <param name="button">Xna.Framework.ButtonsInput. The controller button to test for.</param>
        /// <param name="playerIndex">Xna.Framework.PlayerIndex. The player index to test for.</param>
        /// <returns>Returns true if the identified controller detects new button press.</returns>
        public bool IsNewButtonPress(Buttons button, PlayerIndex playerIndex)
        {
            // playerIndex is cast straight to an array index; values outside 0..3 would throw.
            return (CurrentGamePadStates[(int)playerIndex].IsButtonDown(button) &&
                LastGamePadStates[(int)playerIndex].IsButtonUp(button));
        }     
       
        /// <summary>
        /// Returns true if input simulating menu select was used in the last update cycle.
        /// </summary>
        /// <param name="playerIndex">Xna.Framework.PlayerIndex. The player index to test for.</param>
        /// <returns>True if input simulating menu selection was used.</returns>
        public bool IsMenuSelect(PlayerIndex playerIndex)
        {
           // Unlike MenuSelect, this checks keys and buttons on the given index only.
           return IsNewKeyPress(Keys.Space, playerIndex) ||
                  IsNewKeyPress(Keys.Enter, playerIndex) ||
                  IsNewButtonPress(Buttons.A, playerIndex) ||
                  IsNewButtonPress(Buttons.Start, playerIndex);
        }

        /// <summary>
        /// Returns true if input simulating menu cancel was used in the last update cycle.
        /// </summary>
        /// <param name="playerIndex">Xna.Framework.PlayerIndex. The player index to test for.</param>
        /// <returns>True if input simulating menu cancel was used.</returns>
        public bool IsMenuCancel(PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Escape, playerIndex) ||
                   IsNewButtonPress(Buttons.B, playerIndex) ||
                   IsNewButtonPress(Buttons.Back, playerIndex);
        }

    }
}
