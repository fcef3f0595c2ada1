/*
 * A game component that does nothing. Network.Create takes a component to find the game from;
 * this one is handed over when the game has no network component of its own.
 */
using Microsoft.Xna.Framework;

namespace Highscores2
{
	public class DoNothingNetworkGameComponent : GameComponent
	{
		public DoNothingNetworkGameComponent(Game game)
			: base(game)
		{
		}
	}
}
