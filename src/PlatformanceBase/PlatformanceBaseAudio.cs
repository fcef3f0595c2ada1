/*
 * Holds one shared AudioInst for this game, set up from three delayed sound names. Initialize must
 * run before anything plays a sound through Instance.
 */
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;


namespace PlatformanceBase
{
	public static class PlatformanceBaseAudio
	{
		public static Base.AudioInst Instance;
		private static DelaySoundName[] DelaySoundNameList = 
		{ new DelaySoundName(0, "Sound/DiePlayer"),
			new DelaySoundName(0, "Sound/AllHeroesSaved"),
			new DelaySoundName(0, "Sound/Jump")
			
		};

		public static void Initialize( ContentManager a_content )
		{					
			Instance = new AudioInst();
			Instance.Initialize(a_content, null, DelaySoundNameList);				
		}
	}
}
