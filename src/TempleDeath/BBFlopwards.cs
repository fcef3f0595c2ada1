/*
 * Holds several IntClass values and three BoolClass flags in public fields. Each field is created
 * inline, so a new instance never starts with a null field.
 */
using Microsoft.Xna.Framework;
using Base;
using BaseDataTypes;

namespace TempleDeath
{
	#region BBFlopwards

		public class BBFlopwards
		{
			public IntClass  Hit100 = new IntClass();
			public IntClass  Hit500 = new IntClass();
			public IntClass  Hit1000 = new IntClass();
			public IntClass  Hit2000 = new IntClass();

			public IntClass  Ghost10 = new IntClass();
			public BoolClass GhostPool = new BoolClass();
			public BoolClass SoClose = new BoolClass();
			public IntClass  RageQuit10 = new IntClass();

			public BBFlopwards()
			{
			}
		}
	#endregion BBFlopwards
}
