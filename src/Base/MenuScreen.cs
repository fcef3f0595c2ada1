
namespace Base
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Base class for screens that contain a menu of options. The user can
    /// move up and down to select an entry, or cancel to back out of the screen.
    /// </summary>
    public abstract class MenuScreen : GameScreen
    {
        #region Fields

        private List<MenuEntry> menuEntries = new List<MenuEntry>();
        IMenuEntriesLayouter menuEntriesLayouter;
        public MenuScreen(IMenuEntriesLayouter a_layouter)
        {
            menuEntriesLayouter = a_layouter;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        public IMenuEntriesLayouter MenuLayouter
        {
            get { return menuEntriesLayouter; }
            set { menuEntriesLayouter = value; }
        }
        protected int m_selectedEntry = 0;
        /// <summary>
        /// Responds to user menu selection by forwarding it to the selected entry.
        /// </summary>
        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            if (entryIndex < menuEntries.Count)
            {
                menuEntries[entryIndex].OnSelectEntry(playerIndex);
            }
        }

        /// <summary>
        /// Responds to the user cancelling the menu by playing the cancel
        /// sound and exiting the screen.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            BaseAudio.Instance.PlaySoundEffect((int)MenuSoundType.CANCEL);
            ExitScreen();
        }


        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        #endregion

        #region Initialization

        public override void LoadContent()
        {
            base.LoadContent();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        protected virtual void UpdateMenuLocations()
        {
            // Update each nested MenuEntry object.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            Vector2 menuTransitionOffset;
            if (ScreenState == ScreenState.TransitionOn)
            {
                menuTransitionOffset = new Vector2(-transitionOffset * 256, 0);
            }
            else
            {
                menuTransitionOffset = new Vector2(transitionOffset * 512, 0);
            }
            menuEntriesLayouter.SetLayout(ref this.menuEntries, menuTransitionOffset);
        }

        #endregion
        #region Handle Input

        /// <summary>
        /// Responds to user input, moving the selection, accepting or cancelling the menu.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);
            PlayerIndex playerIndex;

            // Let the layouter decide which entry a direction moves to.
            if (input.IsMenuUp(ControllingPlayer) || input.IsMenuDown(ControllingPlayer) || input.IsMenuLeft(ControllingPlayer) || input.IsMenuRight(ControllingPlayer))
            {
                m_selectedEntry = menuEntriesLayouter.GetSelectedEntryFromInput(input, ControllingPlayer, m_selectedEntry, menuEntries.Count);
            }

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                OnSelectEntry(m_selectedEntry, playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
        }

        #endregion
        #region Update and Draw

        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            for (int i = 0; i < menuEntries.Count; i++)
            {
                bool isSelected = IsActive && (i == m_selectedEntry);

                menuEntries[i].Update(this, isSelected, gameTime);
            }
            #region Menu entry placement

            UpdateMenuLocations();

            #endregion
        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();
            
            // Draw each menu entry in turn.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                bool isSelected = IsActive && (i == m_selectedEntry);

                menuEntries[i].Draw(this, isSelected, gameTime);
            }

            spriteBatch.End();
        }

        #endregion
    }
}
