using System;
using Microsoft.Xna.Framework;
using Highscores2;


namespace TempleDeath
{
	/// <summary>
	/// Special storage for the TempleDeath game
	/// </summary>
	public class TempleDeathStorage : Storage
	{
		static FactoryFunction s_factoryFunction = null;

		/// <summary>
		/// Main storage entry
		/// </summary>
		/// <param name="game">XNA game base class</param>
		/// <param name="autosave">set to true for autosave on each operation</param>
		/// <returns>Storage</returns>
		public static Storage Attach(Game game, bool autosave)
		{
			if( s_factoryFunction == null )
			{
				s_factoryFunction = new FactoryFunction(TempleDeathStorage.Create);
			}

			return AttachInternal(game, autosave, s_factoryFunction);
		}

        /// <summary>
		/// Load default online scores
		/// </summary>
		protected override void LoadDefaultOnlineScores()
		{
			DateTime scoreDate = new DateTime(2011, 04, 01, 12, 34, 56);

			String[] scorePlayers = {
				"emartz", "Vaaal", "Manuche",
				"Cornac", "cdormoy", "mgros",
				"rinval", "iPhilgood", "rstaes",
				"paul8b", "jbige", "apetha",
				"paulob", "Hiromitos", "MaTT45",
				"yquemener", "emalburger", "Camil",
				"tnguyen", "Docteurpsycho", "SpiriteX",
				"jry", "pboutaud", "EgoKillaZ",
				"Player25", "Player26", "Player27",
				"Player28", "Player29", "Player30",
				"Player31", "Player32", "Player33",
				"Player34", };

			lock ( gametypes )
			{
				AddGameType(EGamerLevel.Easy.ToString());
				AddGameType(EGamerLevel.Medium.ToString());
				AddGameType(EGamerLevel.HardCore.ToString());
			}

			for(int i = 0; i < scorePlayers.Length; ++i)
			{
				string scoreGameType = string.Empty;
				if (i > scorePlayers.Length * 2 / 3)
				{
					scoreGameType = EGamerLevel.HardCore.ToString();
				}
				else if (i > scorePlayers.Length / 3)
				{
					scoreGameType = EGamerLevel.Medium.ToString();
				}
				else
				{
					scoreGameType = EGamerLevel.Easy.ToString();
				}

				Highscore item = new Highscore(scoreDate, scorePlayers[i], scoreGameType, -100 + i, i*5 - 500, (int)(i*0.15f)+1, String.Empty);
				onlineHighscores.Add(item);
			}

		}

		/// <summary>
		/// Local factory function, to avoid creating delegate violating partial GC
		/// </summary>
		/// <returns>New TempleDeathStorage</returns>
		static Storage Create()
		{
			return new TempleDeathStorage();
		}

	}

}
