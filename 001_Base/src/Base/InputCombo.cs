/*
 * Detects a gamepad sequence for one player by comparing each new pad state with the next expected
 * state in the array. Call HandleInput once per frame after InputState.Update. It returns true on
 * the frame the last state matches and then starts over. The comparison covers buttons, D-pad,
 * thumbsticks and triggers exactly, so every expected entry must equal the whole pad state,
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
        private int m_inputLeft = 0;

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
            if (currentInput.Buttons == m_lastInput.Buttons &&
                currentInput.DPad == m_lastInput.DPad && 
                currentInput.ThumbSticks == m_lastInput.ThumbSticks &&
                currentInput.Triggers == m_lastInput.Triggers
                )
		        return false; // no input

            // ignore repeated input
            if (m_inputLeft >= 1 && currentInput.Buttons == m_comboArray[m_inputLeft - 1].Buttons &&
                currentInput.DPad == m_comboArray[m_inputLeft - 1].DPad &&
                currentInput.ThumbSticks == m_comboArray[m_inputLeft - 1].ThumbSticks &&
                currentInput.Triggers == m_comboArray[m_inputLeft - 1].Triggers
                )
                return false;
                
            // Check for next input in sequence
            if (currentInput.Buttons == m_comboArray[m_inputLeft].Buttons &&
                currentInput.DPad == m_comboArray[m_inputLeft].DPad &&
                currentInput.ThumbSticks == m_comboArray[m_inputLeft].ThumbSticks &&
                currentInput.Triggers == m_comboArray[m_inputLeft].Triggers
                )
	        {		        
		        // Example: for a three-state combo, the third match brings the index to 3, which
		        // equals Length. The index is then reset and the method returns true.
		        m_inputLeft++;
		        if (m_inputLeft == m_comboArray.Length)
		        {
			        m_inputLeft = 0;
			        return true;	// matched the code
		        }
	        }
	        else
		        m_inputLeft = 0;	// start over at the beginning of the code



            return false;
        }
    }
}
