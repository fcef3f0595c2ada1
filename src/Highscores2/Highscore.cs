/*
 * Holds one score record as public fields and exposes a single marshaling routine for saving and
 * network transfer. The short constructors chain into the full one: the PlayerIndex form falls
 * back to the tag "Computer" when no gamer is signed in at that index. The gamertag form then
 * stamps the current local time, sets an empty gametype and note, and zero duration and
 * completion. The parameterless constructor leaves every field at its default. A companion
 * event-args class carries one record together with its ranks in three groupings.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace Highscores2
{
	/// <summary>
	/// Represents an individual highscore.
	/// </summary>
	public class Highscore
	{
		/// <summary>
		/// Date on which the player earned the highscore.
		/// </summary>
		public DateTime Date;
		/// <summary>
		/// Gamertag of the player who earned the highscore.
		/// </summary>
		public string Gamertag;
		/// <summary>
		/// The identifying string for the gametype within or from which highscore was earned.
		/// If a game has only one type of playing, this will almost always be the empty string.
		/// </summary>
		public string Gametype;
		/// <summary>
		/// The highscore earned.
		/// </summary>
		public int Score;
		/// <summary>
		/// Amount of time it took for the player to earn the highscore, in seconds.
		/// </summary>
		public int Duration;
		/// <summary>
		/// Higher numbers mean more progression through the game.
		/// Games that don't have various progression stages can ignore this. As an alternative, consider instead having Gametype be used to describe the game stage.
		/// </summary>
		public int Completion;
		/// <summary>
		/// Anything the game wants to tag along with the highscore. Can be whatever you like. Other parts of the game may examine one particular note, like the "win" note, to see if a game was won.
		/// </summary>
		public string Note;

		/// <summary>
		/// Required for serialization to work right. Otherwise not important or used anywhere.
		/// </summary>
		public Highscore()
		{
		}

		/// <summary>
		/// Simple constructor that takes an index for the gamer's playing index and the score.
		/// Useful for one local human player games. Can be used either for human or computer players.
		/// </summary>
		public Highscore(PlayerIndex ix, int score)
			: this(Gamer.SignedInGamers[ix] == null ? "Computer" : Gamer.SignedInGamers[ix].Gamertag, score)
		{
		}
		
		/// <summary>
		/// Simple constructor that takes the string of the gamertag and the score.
		/// Useful for games with string names as players, recorded like a computer player, but represented like a remote player.
		/// </summary>
		public Highscore(string gamertag, int score)
			: this(DateTime.Now, gamertag, string.Empty, score, 0, 0, string.Empty)
		{
		}

		/// <summary>
		/// Fully constructive constructor, world's worst.
		/// </summary>
		public Highscore(DateTime date, string gamertag, string gametype, int score, int duration, int completion, string note)
		{
			// Copies every argument as given without validation, so a null gamertag, gametype or
			// note stays null.
			this.Date = date;
			this.Gamertag = gamertag;
			this.Gametype = gametype;
			this.Score = score;
			this.Duration = duration;
			this.Completion = completion;
			this.Note = note;
		}

		/// <summary>
		/// Internal function used for both serialization and network data transfer.
		/// If you subclass this and add your own new properties, you should override this but still call the base class instance after doing your own marshaling.
		/// </summary>
		public virtual void MarshalThrough(Marshal m)
		{
			// Every field is passed by ref under a fixed name, which lets the same call either
			// read a value out or write one back into the record. A subclass adds its own fields
			// and then calls this base version.
			m.Marshal("Date", ref Date);
			m.Marshal("Gamertag", ref Gamertag);
			m.Marshal("Gametype", ref Gametype);
			m.Marshal("Score", ref Score);
			m.Marshal("Duration", ref Duration);
			m.Marshal("Completion", ref Completion);
			m.Marshal("Note", ref Note);
		}
	}

	/// <summary>
	/// Information about an event that has to do with a highscore.
	/// </summary>
	public class HighscoreEventArgs : EventArgs
	{
		/// <summary>
		/// Score is the record the event concerns. FromNetwork marks whether it arrived over the
		/// network. The three rank fields are filled by whoever raises the event.
		/// </summary>
		public Highscore Score;
		public bool FromNetwork;
		public int RankInGamertag;
		public int RankInGametype;
		public int RankInGamertagAndGametype;
	}
}
