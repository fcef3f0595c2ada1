/*
 * Carries the volume setting as one public VolumeStates field.
 */
using Microsoft.Xna.Framework;
using Base;

namespace TempleDeath
{
	#region BBOptions

		public class BBOptions
		{
			public VolumeStates Volume;
		}
	#endregion BBOptions
}
