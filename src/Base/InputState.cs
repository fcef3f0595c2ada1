/*
 * Takes a snapshot of the keyboard, mouse and gamepad states once per frame and answers "newly
 * pressed" queries by comparing the current snapshot with the previous one. Update must run once
 * per frame before any query, because a press is detected only between two consecutive Update
 * calls. The menu and pause queries combine IsNewKeyPress and IsNewButtonPress over sets of keys
 * and buttons. A null controlling player lets each check accept any of the four players. The
 * static ms_usingKeyboard flag is shared by every instance and is recomputed on each Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Base
{
    /// <summary>
    /// Helper for reading input from keyboard and gamepad. This class tracks both
    /// the current and previous state of both input devices, and implements query
    /// properties for high level input actions such as "move up through the menu"
    /// or "pause the game".
    /// </summary>
    public class InputState
    {
        #region Fields
        /// <summary>
        /// Size of the per-player arrays. Index i matches (PlayerIndex)i, from One to Four.
        /// </summary>
        public const int MaxInputs = 4;

        public readonly KeyboardState[] CurrentKeyboardStates;
        /// <summary>
        /// The mouse is a single device and is not tracked per player.
        /// </summary>
        public MouseState CurrentMouseState;
        public readonly GamePadState[] CurrentGamePadStates;

        public readonly KeyboardState[] LastKeyboardStates;
        public MouseState LastMouseState;
        public readonly GamePadState[] LastGamePadStates;

        /// <summary>
        /// Becomes true the first time a pad is seen connected and is never cleared here. A caller
        /// can compare it with IsConnected to notice a pad being unplugged.
        /// </summary>
        public readonly bool[] GamePadWasConnected;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructs a new input state.
        /// </summary>
        public InputState()
        {
            CurrentKeyboardStates = new KeyboardState[MaxInputs];
            CurrentGamePadStates = new GamePadState[MaxInputs];

            LastKeyboardStates = new KeyboardState[MaxInputs];
            LastGamePadStates = new GamePadState[MaxInputs];

            GamePadWasConnected = new bool[MaxInputs];
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Static, so every InputState shares it. It is true after Update only when no gamepad is
        /// connected.
        /// </summary>
        public static bool ms_usingKeyboard = true;

        /// <summary>
        /// Reads the latest state of the keyboard and gamepad.
        /// </summary>
        public void Update()
        {
            // Assumes the keyboard until the loop below finds a connected pad.
            ms_usingKeyboard = true;

            // The current state is copied into the last state before the new read, so each
            // comparison spans exactly one Update.
            LastMouseState = CurrentMouseState;
            CurrentMouseState = Mouse.GetState();
            for (int i = 0; i < MaxInputs; i++)
            {
                LastKeyboardStates[i] = CurrentKeyboardStates[i];
                LastGamePadStates[i] = CurrentGamePadStates[i];

                CurrentKeyboardStates[i] = Keyboard.GetState((PlayerIndex)i);
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);

                // Keep track of whether a gamepad has ever been
                // connected, so we can detect if it is unplugged.
                if (CurrentGamePadStates[i].IsConnected)
                {
                    GamePadWasConnected[i] = true;
                    ms_usingKeyboard = false;
                }
            }
        }


        /// <summary>
        /// Helper for checking if a key was newly pressed during this update.
        /// The controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player. When a keypress
        /// is detected, the output playerIndex reports which player pressed it.
        /// </summary>
        public bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // For a given player, a press counts only on the first Update where the key is down
            // after being up, so a held key reports true once. With null, players One to Four are
            // tried in order and the search stops at the first match. If no player pressed the
            // key, playerIndex is left at Four from the last attempt.
            if (controllingPlayer.HasValue)
            {
                // Read input from the specified player.
                playerIndex = controllingPlayer.Value;

                int i = (int)playerIndex;

                return (CurrentKeyboardStates[i].IsKeyDown(key) &&
                        LastKeyboardStates[i].IsKeyUp(key));
            }
            else
            {
                // Accept input from any player.
                return (IsNewKeyPress(key, PlayerIndex.One, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Two, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Three, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Four, out playerIndex));
            }
        }


        /// <summary>
        /// Helper for checking if a button was newly pressed during this update.
        /// The controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player. When a button press
        /// is detected, the output playerIndex reports which player pressed it.
        /// </summary>
        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // Uses the same edge test and player search as IsNewKeyPress, applied to gamepad
            // buttons.
            if (controllingPlayer.HasValue)
            {
                // Read input from the specified player.
                playerIndex = controllingPlayer.Value;

                int i = (int)playerIndex;

                return (CurrentGamePadStates[i].IsButtonDown(button) &&
                        LastGamePadStates[i].IsButtonUp(button));
            }
            else
            {
                // Accept input from any player.
                return (IsNewButtonPress(button, PlayerIndex.One, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Two, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Three, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Four, out playerIndex));
            }
        }

        /// <summary>
        /// The mouse has no player, so this tests only the shared mouse state for Pressed now and
        /// Released at the last Update. Unknown enum values return false.
        /// </summary>
        public bool IsNewMouseButtonPress(EMouseButton a_eMouseButton)
        {
            switch (a_eMouseButton)
            {
                case EMouseButton.LeftButton: return CurrentMouseState.LeftButton == ButtonState.Pressed && LastMouseState.LeftButton == ButtonState.Released; 
                case EMouseButton.MiddleButton: return CurrentMouseState.MiddleButton == ButtonState.Pressed && LastMouseState.MiddleButton == ButtonState.Released;
                case EMouseButton.RightButton: return CurrentMouseState.RightButton == ButtonState.Pressed && LastMouseState.RightButton == ButtonState.Released;
                case EMouseButton.XButton1: return CurrentMouseState.XButton1 == ButtonState.Pressed && LastMouseState.XButton1 == ButtonState.Released;
                case EMouseButton.XButton2: return CurrentMouseState.XButton2 == ButtonState.Pressed && LastMouseState.XButton2 == ButtonState.Released;
                default: return false;
            }
        }

        /// <summary>
        /// Checks for a "menu select" input action.
        /// The controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player. When the action
        /// is detected, the output playerIndex reports which player pressed it.
        /// </summary>
        public virtual bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // Keys are tested before buttons, and every failed check overwrites playerIndex. The
            // reported player is therefore meaningful only when the result is true.
            return IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }


        /// <summary>
        /// Checks for a "menu cancel" input action.
        /// The controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player. When the action
        /// is detected, the output playerIndex reports which player pressed it.
        /// </summary>
        public virtual bool IsMenuCancel(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // Escape and Back also count as a pause in IsPauseGame, so a screen that tests both on
            // the same frame sees both as true.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex) ||
				   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }


        /// <summary>
        /// Checks for a "menu up" input action
        /// </summary>
        public virtual bool IsMenuUp(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            // The player index is discarded here. The thumbstick directions are XNA virtual
            // buttons, so a push past their threshold fires once until the stick returns.
            return IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.NumPad8, controllingPlayer, out playerIndex) ||
				   IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.RightThumbstickUp, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// Checks for a "menu down" input action
        /// </summary>
        public virtual bool IsMenuDown(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            // Same pattern as IsMenuUp, using the down key, NumPad2 and the downward pad
            // directions.
            return IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.NumPad2, controllingPlayer, out playerIndex) ||
				   IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.RightThumbstickDown, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// Checks for a "menu left" input action
        /// </summary>
        public virtual bool IsMenuLeft(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            // Same pattern, using the left key, NumPad4 and the leftward pad directions.
            return IsNewKeyPress(Keys.Left, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.NumPad4, controllingPlayer, out playerIndex) ||
				   IsNewButtonPress(Buttons.DPadLeft, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickLeft, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.RightThumbstickLeft, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// Checks for a "menu right" input action
        /// </summary>
        public virtual bool IsMenuRight(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            // Same pattern, using the right key, NumPad6 and the rightward pad directions.
            return IsNewKeyPress(Keys.Right, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.NumPad6, controllingPlayer, out playerIndex) ||
				   IsNewButtonPress(Buttons.DPadRight, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickRight, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.RightThumbstickRight, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// Checks for a "pause the game" input action.
        /// The controllingPlayer parameter specifies which player to read
        /// input for. If this is null, it will accept input from any player.
        /// </summary>
        public virtual bool IsPauseGame(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            // Start pauses here, but IsMenuSelect also reports Start as a selection.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
				   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }
        /// <summary>
        /// Checks for a "pause the game" input action.
        /// The controllingPlayer parameter specifies which player to read
        /// input for. If this is null, it will accept input from any player.
        /// </summary>
        public virtual bool IsPauseGameNoStart(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            // Leaves out Start, so on a screen that also tests IsMenuSelect, Start only selects.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
				   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }
        #endregion
    }
}
