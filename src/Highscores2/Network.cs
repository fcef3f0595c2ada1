/*
 * The game component that would exchange high scores with other players over a network session.
 * A single instance exists (Instance); Create makes it once and links it to the running Storage,
 * NetworkEx.Attach is the alternative that also defers the session permission to the screen
 * manager. Each update asks NetworkSessionCreationIsAllowed before doing any session work, so a
 * subclass can forbid it, e.g. during gameplay. The port runs over the XNA Net stand-in, which
 * offers no way to find or host a session, so no session ever exists and nothing is exchanged.
 */
using System;
using Microsoft.Xna.Framework;

namespace Highscores2
{
	public class Network : GameComponent
	{
		/// <summary>
		/// The single network component, or null until Create or NetworkEx.Attach has run.
		/// </summary>
		public static Network Instance { get; set; }

		/// <summary>
		/// The storage that receives the scores the network brings.
		/// </summary>
		protected static Storage storage;

		/// <summary>
		/// Registers the component with the game, so the game updates it every frame whichever
		/// way it was created.
		/// </summary>
		protected Network(Game game)
			: base(game)
		{
			game.Components.Add(this);
		}

		/// <summary>
		/// Creates the network component once, for the game the given component belongs to, and
		/// links it to Storage.Instance. Later calls return the existing instance. playerIndex is
		/// the local player who would join or host sessions; the stand-in has none to join.
		/// </summary>
		public static Network Create(GameComponent component, PlayerIndex playerIndex)
		{
			if (Instance == null)
			{
				storage = Storage.Instance;
				Instance = new Network(component.Game);
			}
			return Instance;
		}

		/// <summary>
		/// Whether a session may be searched for or created now. Always true here.
		/// </summary>
		protected virtual bool NetworkSessionCreationIsAllowed()
		{
			return true;
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);

			if (storage == null || !NetworkSessionCreationIsAllowed())
				return;

			// This is where a session would be searched for, or hosted when none is found, and
			// its scores passed to storage. The XNA Net stand-in has neither, so nothing follows.
		}
	}
}
