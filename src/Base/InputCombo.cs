/*
 * Detects a gamepad sequence for one player by comparing each new pad state with the next expected
 * state in the array. Call HandleInput once per frame after InputState.Update. It returns true on
 * the frame the last state matches and then starts over. The comparison covers the pressed buttons
 * and D-pad directions, whether a state holds the D-pad in its Buttons or only in its DPad, and
 * the thumbsticks and triggers exactly, so every expected entry must equal the whole pad state,
 * including the stick positions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System;

namespace Base
{
    /// <summary>
    /// Helper for reading input sequences (combo)
    /// </summary>
    public class InputCombo
    {        
        private GamePadState[] m_comboArray;
        /// <summary>
        /// Index of the next expected state in m_comboArray, from 0 to Length - 1.
        /// </summary>
        private int m_nextInputIndex = 0;

        /// <summary>
        /// Nothing here ever reassigns this, so the first check in HandleInput returns false on
        /// every frame where the pad is at rest.
        /// </summary>
        private GamePadState m_lastInput = new GamePadState(Vector2.Zero, Vector2.Zero,0.0f,0.0f, new Buttons[0]);

        public InputCombo(GamePadState[] a_comboArray)
        {
            m_comboArray = a_comboArray;
        }

        /// <summary>
        /// Handles input.
        /// </summary>
        public bool HandleInput(InputState a_input, int a_playerIndex)
        {
            if (a_input == null)
            {
                throw new ArgumentNullException("input");
            }
            // a_playerIndex must be from 0 to 3, the size of InputState's per-player arrays.
            GamePadState currentInput = a_input.CurrentGamePadStates[a_playerIndex];

            // Check for any input
            if (SameInput(currentInput, m_lastInput))
		        return false; // no input

            // ignore input held since the last frame
            if (m_nextInputIndex >= 1 && SameInput(currentInput, a_input.LastGamePadStates[a_playerIndex]))
                return false;
                
            // Check for next input in sequence
            if (SameInput(currentInput, m_comboArray[m_nextInputIndex]))
	        {		        
		        // Example: for a three-state combo, the third match brings the index to 3, which
		        // equals Length. The index is then reset and the method returns true.
		        m_nextInputIndex++;
		        if (m_nextInputIndex == m_comboArray.Length)
		        {
			        m_nextInputIndex = 0;
			        return true;	// matched the code
		        }
	        }
	        else
		        m_nextInputIndex = 0;	// start over at the beginning of the code



            return false;
        }

        private static readonly Buttons[] ms_allButtons = (Buttons[])Enum.GetValues(typeof(Buttons));

        /// <summary>
        /// Same pressed buttons and D-pad directions (a pad's D-pad may be only in its DPad), sticks and triggers.
        /// </summary>
        private static bool SameInput(GamePadState a_input, GamePadState a_expected)
        {
            foreach (Buttons button in ms_allButtons)
            {
                if (a_input.IsButtonDown(button) != a_expected.IsButtonDown(button))
                    return false;
            }
            return a_input.ThumbSticks == a_expected.ThumbSticks && a_input.Triggers == a_expected.Triggers;
        }
    }
}
