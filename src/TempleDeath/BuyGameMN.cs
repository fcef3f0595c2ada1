/*
 * Popup menu with two icon entries, buy and don't buy, shown over the ending screen passed to the
 * constructor. Each choice writes an EndingDemoScreenStates value into that screen's Status and
 * then closes this menu. Buy also opens the marketplace for the selecting player first. Cancel
 * takes the don't-buy path, so backing out is recorded as a refusal.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace TempleDeath
{
    /// <summary>
    /// The buy / don't buy menu shown over the demo-over picture; the choice goes to the ending
    /// screen's Status, which then ends it.
    /// </summary>
    public class BuyGameMN : MenuScreen
    {
        /// <summary>
        /// The screen whose Status this menu sets; it acts on the value once this menu has exited.
        /// </summary>
        EndingDemoScreen m_endingScreen;

        public BuyGameMN(EndingDemoScreen a_endingScreen, IMenuEntriesLayouter a_layouter)
            : base(a_layouter)
        {
            m_endingScreen = a_endingScreen;
            // Marked as a popup so it is shown over the picture rather than replacing it.
            IsPopup = true;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            MenuEntryIcon buyEntry = new MenuEntryIcon(
                Content.Load<Texture2D>("Menu/Icons/buy"),
                Content.Load<Texture2D>("Menu/selection_Highlight"));
            buyEntry.Selected += OnBuy;

            MenuEntryIcon doNotBuyEntry = new MenuEntryIcon(
                Content.Load<Texture2D>("Menu/icon_cancel"),
                Content.Load<Texture2D>("Menu/selection_Highlight"));
            doNotBuyEntry.Selected += OnDoNotBuy;

            // The order of adding sets the selection order: buy first, then don't buy.
            MenuEntries.Add(buyEntry);
            MenuEntries.Add(doNotBuyEntry);
        }

        void OnBuy(object sender, PlayerIndexEventArgs e)
        {
            // The marketplace is opened before the status is written and this menu exits.
            GameStateManagementGame.ShowMarketplace(e.PlayerIndex);
            m_endingScreen.Status = EndingDemoScreenStates.BuyVersion;
            ExitScreen();
        }

        void OnDoNotBuy(object sender, PlayerIndexEventArgs e)
        {
            m_endingScreen.Status = EndingDemoScreenStates.DoNotBuy;
            ExitScreen();
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Back/cancel reuses the don't-buy handler, with a new event argument carrying the
            // cancelling player.
            OnDoNotBuy(this, new PlayerIndexEventArgs(playerIndex));
        }
    }
}
