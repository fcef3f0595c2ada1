/*
 * Draws the rewards manager's board and, over it, a single flop icon entry. Selecting that entry
 * pushes RewardScreen with a neutral layouter. Draw runs the board in its own sprite batch pass
 * before base.Draw, so the menu entry appears on top of the board.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace TempleDeath
{
    /// <summary>
    /// The rewards board (the rewards manager's pictures) with one flop icon that opens the
    /// flopwards board (RewardScreen).
    /// </summary>
    public class FlopMenuScreen : MenuScreen
    {
        public FlopMenuScreen(IMenuEntriesLayouter a_layouter)
            : base(a_layouter)
        {
        }

        public override void LoadContent()
        {
            base.LoadContent();

            MenuEntryIcon flopwardsMenuEntry = new MenuEntryIcon(
                Content.Load<Texture2D>("Menu/Icons/flop"),
                Content.Load<Texture2D>("Menu/Squares/blackBallonsquare"));
            flopwardsMenuEntry.Selected += FlopwardsMenuEntrySelected;
            MenuEntries.Add(flopwardsMenuEntry);
        }

        private void FlopwardsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // RewardScreen is added on top for the selecting player; leaving it comes back to this
            // board.
            ScreenManager.AddScreen(new RewardScreen(new NeutralMenuLayouter()), e.PlayerIndex);
        }

        public override void Draw(GameTime gameTime)
        {
            // The board uses its own Begin/End pair, closed before base.Draw draws the menu
            // entries.
            ScreenManager.SpriteBatch.Begin();
            TempleDeathSingleton.RewardsManager.DrawInRewardScreen();
            ScreenManager.SpriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
