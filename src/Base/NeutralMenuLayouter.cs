/*
 * A layouter that leaves entry positions untouched and ignores the transition offset. On any
 * direction input it moves the selection forward by one, wrapping to the first entry after the
 * last, and plays the move sound.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Base
{
    public class NeutralMenuLayouter : IMenuEntriesLayouter
    {
        public NeutralMenuLayouter()
        {
        }

        public List<MenuEntry> SetLayout(ref List<MenuEntry> a_menuEntryList, Vector2 a_transitionOffset)
        {
            return a_menuEntryList;
        }

        public int GetSelectedEntryFromInput(InputState a_input, PlayerIndex? a_controllingPlayer, int a_currentSelectedEntry, int a_menuEntryListCount)
        {
            int newSelectedEntry = a_currentSelectedEntry;
            newSelectedEntry++;
            // With 3 entries, a selection of 2 moves to 0.
            if (newSelectedEntry == a_menuEntryListCount)
            {
                newSelectedEntry = 0;
            }
            BaseAudio.Instance.PlaySoundEffect((int)MenuSoundType.MOVE);
            return newSelectedEntry;
        }

    }
}
