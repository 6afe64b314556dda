// Stand-in for the Xbox pad (a device these machines lack). Every GamePad call of the game lands
// here: a real pad passes through, and while no real pad is connected as player one, the keyboard
// plays pad one (the key map is in the README).
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    static class GamePad
    {
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            GamePadState state = Microsoft.Xna.Framework.Input.GamePad.GetState(playerIndex);
            if (state.IsConnected || playerIndex != PlayerIndex.One)
                return state;

            KeyboardState keys = Keyboard.GetState();
            Buttons buttons = 0;
            foreach (Keys key in keys.GetPressedKeys())
            {
                switch (key)
                {
                    case Keys.Enter: buttons |= Buttons.A; break;
                    case Keys.Back: buttons |= Buttons.B; break;
                    case Keys.X: buttons |= Buttons.X; break;
                    case Keys.Y: buttons |= Buttons.Y; break;
                    case Keys.P: buttons |= Buttons.Start; break;
                    case Keys.Escape: buttons |= Buttons.Back; break;
                    case Keys.Q: buttons |= Buttons.LeftShoulder; break;
                    case Keys.E: buttons |= Buttons.RightShoulder; break;
                    case Keys.W: buttons |= Buttons.DPadUp; break;
                    case Keys.S: buttons |= Buttons.DPadDown; break;
                    case Keys.A: buttons |= Buttons.DPadLeft; break;
                    case Keys.D: buttons |= Buttons.DPadRight; break;
                }
            }

            Vector2 leftStick = Stick(keys, Keys.Left, Keys.Right, Keys.Up, Keys.Down);
            Vector2 rightStick = Stick(keys, Keys.J, Keys.L, Keys.I, Keys.K);
            float leftTrigger = keys.IsKeyDown(Keys.LeftShift) ? 1f : 0f;
            float rightTrigger = keys.IsKeyDown(Keys.Space) ? 1f : 0f;
            return new GamePadState(leftStick, rightStick, leftTrigger, rightTrigger, buttons);
        }

        static Vector2 Stick(KeyboardState keys, Keys left, Keys right, Keys up, Keys down)
        {
            Vector2 stick = Vector2.Zero;
            if (keys.IsKeyDown(left)) stick.X -= 1;
            if (keys.IsKeyDown(right)) stick.X += 1;
            if (keys.IsKeyDown(up)) stick.Y += 1;
            if (keys.IsKeyDown(down)) stick.Y -= 1;
            return stick;
        }

        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            Microsoft.Xna.Framework.Input.GamePad.SetVibration(playerIndex, leftMotor, rightMotor);
        }
    }
}
