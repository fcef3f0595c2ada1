/*
 * Builds the options menu with two entries, in order: the music entry and a text entry that opens
 * the controls screen. Both load the same font asset. The layouter handed to the constructor
 * places them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Base;
using PlatformanceBase;
using TempleDeath;

#region SettingsMenuScreen

/// <summary>
/// The settings menu screen.
/// </summary>
sealed class SettingsMenuScreen : MenuScreen
{
    MusicMenuEntry musicMenuEntry;

    /// <summary>
    /// Constructor.
    /// </summary>
    public SettingsMenuScreen(IMenuEntriesLayouter layouter)
        : base(layouter)
    {
    }

    /// <summary>
    /// Load graphics content for the menu.
    /// </summary>
    public override void LoadContent()
    {
        // The base screen loads first; the entries below use its Content manager and are added to
        // its MenuEntries list.
        base.LoadContent();

        musicMenuEntry = new MusicMenuEntry(
                                Content.Load<SpriteFont>(StringResources.DecodeString(-481213283)),
                                22);
        // Added first, so the music entry comes before the controls entry in the menu.
        MenuEntries.Add(musicMenuEntry);

        MenuEntryText controlsText = new MenuEntryText(
                                    StringResources.DecodeString(-481208508), 
                                    Content.Load<SpriteFont>(StringResources.DecodeString(-481213283)),
                                    22);
        
        // Selecting the text entry runs ShowControl with the player who made the choice.
        controlsText.Selected += ShowControl;
        MenuEntries.Add(controlsText);
    }

    void ShowControl(object sender, PlayerIndexEventArgs e)
    {
        // The controls screen gets a new grid layouter of its own and does not reuse the one this
        // menu was built with.
        IMenuEntriesLayouter layouter = new GridMenuLayouter(1, 100, 164, new Vector2(128, 144));
        // Added on top of this menu, for the player who selected the entry, so leaving the
        // controls screen returns here.
        ScreenManager.AddScreen(new ControlsScreen(layouter), e.PlayerIndex);
    }
}

#endregion
