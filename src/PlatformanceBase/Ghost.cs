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
			Hero Hero = a_collider as Hero;
			if( Hero.Visible == false )
				return false;
			Hero.Visible = false;
			if( Hero.CurrentDieFx.Visible == false )
			{
				Time.Pause();
				PlatformanceBaseAudio.Instance.StopMusic();
				PlatformanceBaseAudio.Instance.PlaySoundEffect(0);
				Vector2 fxOffset = new Vector2((float)Hero.WorldPosition.X - 6, (float)Hero.WorldPosition.Y - 6);
				Hero.CurrentDieFx.LocalPosition = fxOffset + m_dieFxOffset;
				HeroDieFxTextureUpdater tu = (Hero.CurrentDieFx.TextureUpdater as HeroDieFxTextureUpdater);
				tu.Clock = 0;
				Hero.CurrentDieFx.Visible = true;
			}
			return true;
		}
	}
}
