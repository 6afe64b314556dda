// Stand-in for the Xbox pad (a device these machines lack). Every GamePad call of the game lands
// here: a real pad passes through, and while no real pad is connected as player one, the keyboard
// plays pad one (the key map is in the README).
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    static class GamePad
    {
        /// <summary>
        /// A pad one state that a test plays in place of the devices; null plays the devices.
        /// </summary>
        public static GamePadState? Simulated;

        /// <summary>
        /// The button each key presses. Stick directions and triggers are buttons here too, as a
        /// real pad reports them, and the sticks and triggers are set from them.
        /// </summary>
        static readonly Dictionary<Keys, Buttons> keyMap = new Dictionary<Keys, Buttons>
        {
            { Keys.Enter, Buttons.A },
            { Keys.Back, Buttons.B },
            { Keys.X, Buttons.X },
            { Keys.Y, Buttons.Y },
            { Keys.P, Buttons.Start },
            { Keys.Escape, Buttons.Back },
            { Keys.Q, Buttons.LeftShoulder },
            { Keys.E, Buttons.RightShoulder },
            { Keys.LeftShift, Buttons.LeftTrigger },
            { Keys.Space, Buttons.RightTrigger },
            { Keys.Left, Buttons.LeftThumbstickLeft },
            { Keys.Right, Buttons.LeftThumbstickRight },
            { Keys.Up, Buttons.LeftThumbstickUp },
            { Keys.Down, Buttons.LeftThumbstickDown },
            { Keys.J, Buttons.RightThumbstickLeft },
            { Keys.L, Buttons.RightThumbstickRight },
            { Keys.I, Buttons.RightThumbstickUp },
            { Keys.K, Buttons.RightThumbstickDown },
            { Keys.W, Buttons.DPadUp },
            { Keys.S, Buttons.DPadDown },
            { Keys.A, Buttons.DPadLeft },
            { Keys.D, Buttons.DPadRight },
        };

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            if (Simulated.HasValue && playerIndex == PlayerIndex.One)
                return Simulated.Value;

            GamePadState state = Microsoft.Xna.Framework.Input.GamePad.GetState(playerIndex);
            if (state.IsConnected || playerIndex != PlayerIndex.One)
                return state;

            Buttons buttons = 0;
            foreach (Keys key in Keyboard.GetState().GetPressedKeys())
            {
                Buttons button;
                if (keyMap.TryGetValue(key, out button))
                    buttons |= button;
            }

            return new GamePadState(
                Stick(buttons, Buttons.LeftThumbstickLeft, Buttons.LeftThumbstickRight, Buttons.LeftThumbstickUp, Buttons.LeftThumbstickDown),
                Stick(buttons, Buttons.RightThumbstickLeft, Buttons.RightThumbstickRight, Buttons.RightThumbstickUp, Buttons.RightThumbstickDown),
                (buttons & Buttons.LeftTrigger) != 0 ? 1f : 0f,
                (buttons & Buttons.RightTrigger) != 0 ? 1f : 0f,
                buttons);
        }

        static Vector2 Stick(Buttons buttons, Buttons left, Buttons right, Buttons up, Buttons down)
        {
            Vector2 stick = Vector2.Zero;
            if ((buttons & left) != 0) stick.X -= 1;
            if ((buttons & right) != 0) stick.X += 1;
            if ((buttons & up) != 0) stick.Y += 1;
            if ((buttons & down) != 0) stick.Y -= 1;
            return stick;
        }

        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            Microsoft.Xna.Framework.Input.GamePad.SetVibration(playerIndex, leftMotor, rightMotor);
        }
    }
}
