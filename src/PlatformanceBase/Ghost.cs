/*
 * An enemy that kills the hero on contact. It hides the hero and, if the death effect is not
 * already playing, pauses time, stops the music, plays sound effect 0, and restarts the death
 * effect next to the hero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;




namespace PlatformanceBase{

	public class Ghost : SimpleCollisionActor
	{
		private Vector2 m_dieFxOffset = new Vector2( -5,-11 );
		public Ghost( ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Hero a_hero )
			:base(content, pictureName, collisionName, clusterSet, a_hero)
		{
		}

		public override bool HandleContact( Collider a_collider, ref CollisionStruct collisionStruct )
		{
			base.HandleContact(a_collider, ref collisionStruct);
			Hero hero = a_collider as Hero;
			// A hero that is already hidden is ignored, so one death runs only once even while
			// contact lasts.
			if( hero.Visible == false )
				return false;
			hero.Visible = false;
			if( hero.CurrentDieFx.Visible == false )
			{
				Time.Pause();
				PlatformanceBaseAudio.Instance.StopMusic();
				PlatformanceBaseAudio.Instance.PlaySoundEffect(0);
				// The effect lands at the hero position minus 6, then shifted by (-5,-11): a hero
				// at (100,200) gives (89,183).
				Vector2 fxOffset = new Vector2((float)hero.WorldPosition.X - 6, (float)hero.WorldPosition.Y - 6);
				hero.CurrentDieFx.LocalPosition = fxOffset + m_dieFxOffset;
				HeroDieFxTextureUpdater tu = (hero.CurrentDieFx.TextureUpdater as HeroDieFxTextureUpdater);
				// Resetting the clock restarts the death animation from its first frame.
				tu.Clock = 0;
				hero.CurrentDieFx.Visible = true;
			}
			return true;
		}
	}
}
