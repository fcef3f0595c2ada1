using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// A menu that, while the game is in trial, ends with an entry to buy the full game.
    /// </summary>
    public class BuyGameMenuScreen : MenuScreen
    {
        MenuEntryIconWithText m_buyEntry;

        public BuyGameMenuScreen(IMenuEntriesLayouter a_layouter)
            : base(a_layouter)
        {
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Subclasses add their entries in LoadContent; the buy entry comes after them, and goes
            // once the game is bought, when the game leaves the trial mode.
            if (GameStateManagementGame.IsTrialMode() && m_buyEntry == null)
            {
                m_buyEntry = new MenuEntryIconWithText(
                    Content.Load<Texture2D>("Menu/Icons/buy"),
                    Content.Load<Texture2D>("Menu/Squares/blackBallonsquare"),
                    "Buy", Content.Load<SpriteFont>("Fonts/MenuEntryFont"),
                    new Vector2(-5, 180));
                m_buyEntry.TextOnlyIfSelected = true;
                m_buyEntry.FontScale = 0.5f;
                m_buyEntry.SelectedColor = Color.White;
                m_buyEntry.Selected += OnBuyEntrySelected;
                MenuEntries.Add(m_buyEntry);
            }
            else if (!GameStateManagementGame.IsTrialMode() && m_buyEntry != null)
            {
                MenuEntries.Remove(m_buyEntry);
                m_buyEntry = null;
                GameStateManagementGame.OnExitingTrialMode(ScreenManager.Game);
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        void OnBuyEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            BuyGame(e.PlayerIndex);
        }

        protected void BuyGame(PlayerIndex a_playerIndex)
        {
            GameStateManagementGame.ShowMarketplace(a_playerIndex);
        }
    }
}
