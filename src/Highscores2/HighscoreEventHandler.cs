/*
 * Handler type for events about one high score, such as Storage.NewOnlineHighscoreFound. Methods
 * taking a plain EventArgs also fit, since HighscoreEventArgs derives from it.
 */
namespace Highscores2
{
	public delegate void HighscoreEventHandler(object sender, HighscoreEventArgs e);
}
