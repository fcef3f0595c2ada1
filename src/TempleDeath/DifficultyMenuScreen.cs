/*
 * Builds one icon entry per EGamerLevel value, in enum order. Each entry's handler captures its
 * own level. In Game mode, choosing a level loads a new GameplayScreen at that level through the
 * loading screen. In any other mode, choosing a level adds a HighScoreScreen for that level and
 * mode on top of this menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace TempleDeath
{
    /// <summary>
    /// One entry per difficulty. In Game mode the choice starts the level at that difficulty;
    /// in the score modes it opens that difficulty's high-score table.
    /// </summary>
    public class DifficultyMenuScreen : MenuScreen
    {
        /// <summary>
        /// Indexed by the level cast to int, so it needs one name per EGamerLevel value in enum
        /// order. A level whose int value is 3 or more would index past the array.
        /// </summary>
        static string[] ms_iconNames = { "Menu/Icons/easy", "Menu/Icons/medium", "Menu/Icons/hardcore" };

        /// <summary>
        /// Fixed at construction; it decides what OnLevelSelected does for every entry.
        /// </summary>
        EDifficultyMenuScreen m_mode;

        public DifficultyMenuScreen(EDifficultyMenuScreen a_mode, IMenuEntriesLayouter a_layouter)
            : base(a_layouter)
        {
            m_mode = a_mode;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            foreach (EGamerLevel level in Enum.GetValues(typeof(EGamerLevel)))
            {
                MenuEntryIconWithText entry = new MenuEntryIconWithText(
                    Content.Load<Texture2D>(ms_iconNames[(int)level]),
                    Content.Load<Texture2D>("Menu/Squares/blackBallonsquare"),
                    level.ToString(), Content.Load<SpriteFont>("Fonts/MenuEntryFont"),
                    TempleDeathLayoutPositions.IconTextPos);
                // All entries share one look: the text appears only on the selected entry, at half
                // scale, in white.
                entry.TextOnlyIfSelected = true;
                entry.FontScale = 0.5f;
                entry.SelectedColor = Color.White;
                // Each delegate captures this copy. The entry built for a given level therefore
                // passes that same level to OnLevelSelected.
                EGamerLevel chosen = level;
                entry.Selected += delegate(object sender, PlayerIndexEventArgs e)
                {
                    OnLevelSelected(chosen, e.PlayerIndex);
                };
                MenuEntries.Add(entry);
            }
        }

        void OnLevelSelected(EGamerLevel a_level, PlayerIndex a_playerIndex)
        {
            if (m_mode == EDifficultyMenuScreen.Game)
            {
                // Game mode goes through the loading screen with a new GameplayScreen built for
                // the chosen level.
                LoadingScreen.Load(ScreenManager, true, a_playerIndex, string.Empty, StringResources.DecodeString(-481213283),
                                   new GameplayScreen(a_level));
            }
            else
            {
                // Local or online score mode keeps this menu underneath and shows that
                // difficulty's table on top of it.
                ScreenManager.AddScreen(new HighScoreScreen(a_playerIndex, a_level, m_mode), a_playerIndex);
            }
        }
    }
}
