/*
 * Keeps the high scores of the game: the local ones earned on this machine and the online ones,
 * which start as the game's default table and would be completed by the network. Both are kept
 * per gametype and handed out best first, the order being decided by CompareBestFirst alone.
 * A single instance is attached to the game as a component (Attach, or a subclass's Attach that
 * passes its own factory to AttachInternal). StartLoading seeds the default online scores and
 * then reads the local scores from the file highscores.dat in the user's isolated store;
 * StartSaving writes them. The file holds an Int32 count followed by the records as
 * Highscore.MarshalThrough writes them. A file that cannot be read completely is deleted, keeping
 * the records read before the damage. With
 * autosave, every added score is saved at once; otherwise only StartSaving saves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Base;

namespace Highscores2
{
	public class Storage : GameComponent
	{
		/// <summary>
		/// Creates the storage object to attach, so a subclass can attach an instance of itself.
		/// </summary>
		public delegate Storage FactoryFunction();

		private const string FileName = "highscores.dat";

		/// <summary>
		/// The attached storage, or null before Attach.
		/// </summary>
		public static Storage Instance { get; private set; }

		/// <summary>
		/// The gametypes the game declares. Also the lock target when they are added.
		/// </summary>
		protected List<string> gametypes = new List<string>();
		/// <summary>
		/// Online scores of all gametypes, in no particular order.
		/// </summary>
		protected List<Highscore> onlineHighscores = new List<Highscore>();
		private List<Highscore> localHighscores = new List<Highscore>();
		private bool autosave;

		/// <summary>
		/// Raised by the network side when a session brings a score not seen before. The port has
		/// no session (see Network), so nothing raises it; subscribers simply never hear from it.
		/// </summary>
#pragma warning disable 0067
		public event HighscoreEventHandler NewOnlineHighscoreFound;
#pragma warning restore 0067
		/// <summary>
		/// Raised after loading and after each added score.
		/// </summary>
		public event EventHandler HighscoresChanged;
		/// <summary>
		/// Raised when the user's isolated store cannot be opened; scores then live in memory only.
		/// </summary>
		public event EventHandler UserRefusedStorage;

		/// <summary>
		/// A storage is created by a factory before it knows its game, so it has none of its own.
		/// </summary>
		protected Storage()
			: base(null)
		{
		}

		/// <summary>
		/// Attaches a plain Storage to the game.
		/// </summary>
		/// <param name="autosave">true to save after each added score</param>
		public static Storage Attach(Game game, bool autosave)
		{
			return AttachInternal(game, autosave, new FactoryFunction(CreateStorage));
		}

		static Storage CreateStorage()
		{
			return new Storage();
		}

		/// <summary>
		/// Creates the storage through the factory, adds it to the game's components and makes it
		/// the Instance. Only the first call attaches; later calls return the existing Instance.
		/// </summary>
		protected static Storage AttachInternal(Game game, bool autosave, FactoryFunction factory)
		{

			if (Instance == null)
			{
				Storage storage = factory();
				storage.autosave = autosave;
				game.Components.Add(storage);
				Instance = storage;
			}
			return Instance;
		}

		/// <summary>
		/// Fills onlineHighscores (and gametypes) with the scores shown before the network brings
		/// any. The base storage has none.
		/// </summary>
		protected virtual void LoadDefaultOnlineScores()
		{
		}

		/// <summary>
		/// Adds a gametype once; callers may already hold the gametypes lock.
		/// </summary>
		protected void AddGameType(string gametype)
		{
			lock (gametypes)
			{
				if (!gametypes.Contains(gametype))
					gametypes.Add(gametype);
			}
		}

		#region Scores

		/// <summary>
		/// The ordering of every table, best first. In this game the score comes from the hit
		/// count and fewer hits are better; it is stored negated (Score = -hits), as are the
		/// seconds in Duration, which is what the default online scores show (Score -100+i,
		/// Duration i*5-500). So a higher Score is better, then, on equal scores, a higher
		/// Duration (less time), then more Completion, then the older record keeps its place.
		/// </summary>
		public static int CompareBestFirst(Highscore a, Highscore b)
		{
			int c = b.Score.CompareTo(a.Score);
			if (c == 0)
				c = b.Duration.CompareTo(a.Duration);
			if (c == 0)
				c = b.Completion.CompareTo(a.Completion);
			if (c == 0)
				c = a.Date.CompareTo(b.Date);
			return c;
		}

		/// <summary>
		/// Records a score earned on this machine, under its Gametype, and raises
		/// HighscoresChanged (saving first with autosave).
		/// </summary>
		public void AddLocalHighscore(Highscore score)
		{
			lock (localHighscores)
				localHighscores.Add(score);

			if (autosave)
				StartSaving();
			OnHighscoresChanged();
		}

		/// <summary>
		/// The local scores of one gametype, best first, as a new list.
		/// </summary>
		public List<Highscore> GetLocalHighscores(string gametype)
		{
			lock (localHighscores)
			{
				return SelectBestFirst(localHighscores, gametype);
			}
		}

		/// <summary>
		/// The online scores of one gametype, best first, as a new list.
		/// </summary>
		public List<Highscore> GetOnlineHighscores(string gametype)
		{
			lock (onlineHighscores)
			{
				return SelectBestFirst(onlineHighscores, gametype);
			}
		}

		private static List<Highscore> SelectBestFirst(List<Highscore> scores, string gametype)
		{
			List<Highscore> result = scores.FindAll(delegate(Highscore h)
			{
				return string.Equals(h.Gametype ?? string.Empty, gametype ?? string.Empty, StringComparison.Ordinal);
			});
			result.Sort(CompareBestFirst);
			return result;
		}

		private void OnHighscoresChanged()
		{
			EventHandler handler = HighscoresChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		#endregion

		#region Loading and saving

		/// <summary>
		/// Replaces the scores in memory by the default online scores and the local scores the file holds,
		/// then raises HighscoresChanged. Runs synchronously.
		/// </summary>
		public void StartLoading()
		{
			lock (localHighscores)
				localHighscores.Clear();
			lock (onlineHighscores)
			{
				onlineHighscores.Clear();
				LoadDefaultOnlineScores();
			}

			IsolatedStorageFile store = OpenStore();
			if (store != null)
			{
				using (store)
				{
					ExceptionHandler.TRY_CATCH(delegate
					{
						if (!store.FileExists(FileName))
							return;
						using (IsolatedStorageFileStream stream = store.OpenFile(FileName, FileMode.Open, FileAccess.Read))
						using (BinaryReader reader = new BinaryReader(stream))
						{
							ReadMarshal marshal = new ReadMarshal(reader);
							ReadRecords(reader, marshal, localHighscores);
						}
					}, delegate(Exception e)
					{
						// The records read before the damage stay; the damaged file goes, and the
						// next save writes a whole one.
						DeleteFile(store);
					}, "Load highscores");
				}
			}

			OnHighscoresChanged();
		}

		/// <summary>
		/// Reads a count, then that many records; each record is added once read in full.
		/// </summary>
		private static void ReadRecords(BinaryReader reader, ReadMarshal marshal, List<Highscore> scores)
		{
			int count = reader.ReadInt32();
			for (int i = 0; i < count; ++i)
			{
				Highscore score = new Highscore();
				score.MarshalThrough(marshal);
				lock (scores)
					scores.Add(score);
			}
		}

		/// <summary>
		/// Writes the local scores to the file, replacing it. A failed write
		/// deletes the file rather than leave part of one.
		/// </summary>
		public void StartSaving()
		{
			IsolatedStorageFile store = OpenStore();
			if (store == null)
				return;

			using (store)
			{
				ExceptionHandler.TRY_CATCH(delegate
				{
					using (IsolatedStorageFileStream stream = store.CreateFile(FileName))
					using (BinaryWriter writer = new BinaryWriter(stream))
					{
						WriteMarshal marshal = new WriteMarshal(writer);
						WriteRecords(writer, marshal, localHighscores);
					}
				}, delegate(Exception e)
				{
					DeleteFile(store);
				}, "Save highscores");
			}
		}

		private static void WriteRecords(BinaryWriter writer, WriteMarshal marshal, List<Highscore> scores)
		{
			lock (scores)
			{
				writer.Write(scores.Count);
				foreach (Highscore score in scores)
					score.MarshalThrough(marshal);
			}
		}

		/// <summary>
		/// The user's isolated store, or null (raising UserRefusedStorage) when it cannot be opened.
		/// </summary>
		private IsolatedStorageFile OpenStore()
		{
			IsolatedStorageFile store = null;
			ExceptionHandler.TRY_CATCH(delegate
			{
				store = IsolatedStorageFile.GetUserStoreForApplication();
			}, delegate(Exception e)
			{
				EventHandler handler = UserRefusedStorage;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}, "Open highscore storage");
			return store;
		}

		private static void DeleteFile(IsolatedStorageFile store)
		{
			ExceptionHandler.TRY_CATCH(delegate
			{
				if (store.FileExists(FileName))
					store.DeleteFile(FileName);
			}, delegate(Exception e)
			{
			}, "Delete highscores");
		}

		#endregion
	}
}
