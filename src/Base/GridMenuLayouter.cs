/*
 * Places menu entries on a grid of fixed-size cells and moves a selection index across that grid
 * in response to menu direction input. SetLayout walks the entries in list order and fills each
 * row left to right before wrapping to the next, so entry i sits at row i / m_columnNb and column
 * i % m_columnNb. GetSelectedEntryFromInput relies on the same ordering: left and right change the
 * index by one, up and down change it by a whole row, and any move that would leave the row or the
 * list is refused. The move sound plays only when the selection actually changes.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Base
{
    public class GridMenuLayouter : IMenuEntriesLayouter
    {
        private Vector2 m_screenPosition = new Vector2();
        private int m_columnNb = 0;
        private int m_columnSize = 0;
        private int m_rowSize = 0;

        public GridMenuLayouter(int a_columnNb, int a_columnsize, int a_rowSize, Vector2 a_screenPosition)
        {
            m_columnNb = a_columnNb;
            m_columnSize = a_columnsize;
            m_rowSize = a_rowSize;
            m_screenPosition = a_screenPosition;

        }

        /// <summary>
        /// Each entry's position is the shared origin plus the transition offset plus its cell
        /// offset. The entries are changed in place and the same list is returned. Example: with 3
        /// columns, a column size of 100 and a row size of 40, entry 4 is at row 1, column 1, so it
        /// lands at origin + offset + (100, 40).
        /// </summary>
        public List<MenuEntry> SetLayout(ref List<MenuEntry> a_menuEntryList, Vector2 a_transitionOffset)
        {
            // Update each nested MenuEntry object.
            float x = 0;
            float y = 0;
            int row = 0;
            int column = 0;
            for (int i = 0; i < a_menuEntryList.Count; i++)
            {
                a_menuEntryList[i].Position = m_screenPosition + a_transitionOffset;
                x = a_menuEntryList[i].Position.X + column * m_columnSize;
                y = a_menuEntryList[i].Position.Y + row * m_rowSize;

                a_menuEntryList[i].Position = new Vector2(x, y);
                column++;

                // Wraps to a new row after every m_columnNb entries. A column count of zero would
                // throw DivideByZeroException here and in the navigation checks.
                if ((i + 1) % m_columnNb == 0)
                {
                    row ++;
                    column = 0;
                }

            }

            return a_menuEntryList;
        }

        public int GetSelectedEntryFromInput(InputState a_input, PlayerIndex? a_controllingPlayer, int a_currentSelectedEntry, int a_menuEntryListCount)
        {
            int returnedEntry = a_currentSelectedEntry;
            if (a_input.IsMenuRight(a_controllingPlayer))
            {
                returnedEntry = a_currentSelectedEntry + 1;

                // Moving right off the last column is refused. With 3 columns, pressing right on
                // index 2 gives a candidate of 3, which is a multiple of 3, so the selection stays
                // at 2.
                if (returnedEntry % m_columnNb == 0)
                {
                    returnedEntry = a_currentSelectedEntry;
                    return returnedEntry;
                }
                else if (returnedEntry == a_menuEntryListCount)
                {
                    // A shorter last row stops right movement at its final entry even when that
                    // entry is not in the last column.
                    returnedEntry = a_currentSelectedEntry;
                    return returnedEntry;
                }
                else
                {
                    BaseAudio.Instance.PlaySoundEffect(Enums.MenuSoundEffects.Move);

                    return returnedEntry;
                }
            }
            else if (a_input.IsMenuLeft(a_controllingPlayer))
            {
                returnedEntry = a_currentSelectedEntry - 1;

                // A candidate plus one equals the current index, so this refuses the move when the
                // current entry is in the first column. With 3 columns, pressing left on 3 gives 2
                // + 1 = 3 and the move is refused. Pressing left on 0 gives -1 + 1 = 0, so the
                // index never goes negative.
                if ((returnedEntry + 1) % m_columnNb == 0)
                {
                    returnedEntry = a_currentSelectedEntry;
                    return returnedEntry;
                }
                else
                {
                    BaseAudio.Instance.PlaySoundEffect(Enums.MenuSoundEffects.Move);

                    return returnedEntry;
                }
            }
            else if (a_input.IsMenuUp(a_controllingPlayer))
            {
                // Moving up subtracts one row. With 3 columns, pressing up on 4 gives 1, while
                // pressing up on 1 gives -2 and the selection stays where it was.
                returnedEntry = a_currentSelectedEntry - m_columnNb;

                if (returnedEntry < 0)
                {
                    returnedEntry = a_currentSelectedEntry;
                    return returnedEntry;
                }
                else
                {
                    BaseAudio.Instance.PlaySoundEffect(Enums.MenuSoundEffects.Move);

                    return returnedEntry;
                }
            }
            else if (a_input.IsMenuDown(a_controllingPlayer))
            {
                returnedEntry = a_currentSelectedEntry + m_columnNb;

                // Moving down is refused when no entry lies below in the same column. With 7
                // entries and 3 columns, pressing down on 5 gives 8, which is at least 7.
                if (returnedEntry >= a_menuEntryListCount)
                {
                    returnedEntry = a_currentSelectedEntry;
                    return returnedEntry;
                }
                else
                {
                    BaseAudio.Instance.PlaySoundEffect(Enums.MenuSoundEffects.Move);

                    return returnedEntry;
                }
            }
            // The directions are tested in the order right, left, up, down, so only one of them
            // applies per call. When none was pressed, the current index comes back unchanged.
            return returnedEntry;
        }
    }
}
