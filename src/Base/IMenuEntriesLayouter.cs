using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Places the entries of a menu and turns directional input into the selected entry.
    /// </summary>
    public interface IMenuEntriesLayouter
    {
        List<MenuEntry> SetLayout(ref List<MenuEntry> a_menuEntryList, Vector2 a_transitionOffset);

        int GetSelectedEntryFromInput(InputState a_input, PlayerIndex? a_controllingPlayer, int a_currentSelectedEntry, int a_menuEntryListCount);
    }
}
