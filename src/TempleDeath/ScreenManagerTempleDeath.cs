/*
 * Screen manager that blocks network session creation while gameplay is the top screen, and draws
 * reward and flopward messages over all screens.
 */
using Microsoft.Xna.Framework;
using Base;

namespace TempleDeath
{
    public class ScreenManagerTempleDeath : ScreenManager
    {


        public ScreenManagerTempleDeath(Game game)
            : base(game)
        {
        }
        public override bool NetworkSessionCreationIsAllowed()
        {
            // Compares exact types, so an empty stack or a GameplayScreen on top gives false.
            if (screens.Count > 0 
                && screens[screens.Count - 1].GetType() != typeof(GameplayScreen))
                return true;
            return false;
        }


        /// <summary>
        /// Tells each screen to draw itself.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            TempleDeathSingleton.RewardsManager.DrawMessage(gameTime);
            TempleDeathSingleton.FlopwardsManager.DrawMessage(gameTime);
        }
    }
}
