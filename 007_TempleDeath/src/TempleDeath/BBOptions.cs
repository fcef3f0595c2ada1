using Microsoft.Xna.Framework;
using Base;
using BaseDataErrors;

namespace TempleDeath
{
	#region BBOptions
	#region VolumeStates
		public enum VolumeStates
		{
			Silence,
			Low,
			Mid,
			High
		}
	#endregion VolumeStates

		public class BBOptions
		{
			public VolumeStates Volume;
		}
	#endregion BBOptions
}
