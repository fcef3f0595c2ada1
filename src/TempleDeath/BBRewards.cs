/*
 * Stores reward unlocks as public BoolClass flags, split into collectibles and gamer levels. Every
 * flag is created inline, so none starts null.
 */
using Microsoft.Xna.Framework;
using Base;
using BaseDataTypes;

namespace TempleDeath
{
	#region BBRewards

		public class BBRewards
		{
			///////////////////////////////////////////////////////////////////
			//Collectibles.

			public	BoolClass		PostCard = new BoolClass();
			public	BoolClass		Photo = new BoolClass();
			public	BoolClass		Poster = new BoolClass();

			///////////////////////////////////////////////////////////////////
			//GamerLevels.

			public	BoolClass		WhiteBra = new BoolClass();
			public	BoolClass		BlackBra = new BoolClass();
			public	BoolClass		PinkBra = new BoolClass();

			/// <summary>
			/// These three star flags sit in the gamer-level group with the bras.
			/// </summary>
			public	BoolClass		MovieStar = new BoolClass();
			public	BoolClass		SuperStar = new BoolClass();
			public	BoolClass		EternalStar = new BoolClass();
		}
	#endregion BBRewards
}
