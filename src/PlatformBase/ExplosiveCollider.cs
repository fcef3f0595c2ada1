/*
 * A collider that damages whatever it hits but explodes only once. HandleHit stamps the impact
 * texture on the collidable at every hit and always returns true. base.HandleHit and
 * SpawnExplosion run only on the first hit, guarded by HasExplosed. Subclasses fill in
 * SpawnExplosion and CreateExplosionMovable, and TweakExplosion centers an explosion sprite on
 * this collider plus an offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;



namespace PlatformBase
{
	public class ExplosiveCollider : Collider
	{
		bool		m_hasExplosed;
		
		public ExplosiveCollider(ContentManager content,string pictureName,string collisionName,string impactName)
			:base(content,pictureName,collisionName,impactName)
		{
		}
		
		public override bool	HandleHit(Collidable a_collidable)
		{
			int l_dx;
			int	l_dy;
			int	l_hitCorX;
			int	l_hitCorY;
			Point l_pointHit;
			
		    // The impact point is this collider's center expressed relative to the collidable,
		    // shifted so the impact texture is centered on it. Example: this collider at (100, 50)
		    // with a 32x32 picture, a collidable at (90, 40) and a 16x16 impact give dx = 26 and
		    // the point (18, 18).
		    l_dx = WorldPosition.X + PictureTex.Width / 2 - a_collidable.WorldPosition.X;
		    l_dy = WorldPosition.Y + PictureTex.Height / 2 - a_collidable.WorldPosition.Y;
			l_hitCorX = l_dx - ImpactTex.Width / 2;
			l_hitCorY = l_dy - ImpactTex.Height / 2;
			l_pointHit = new Point(l_hitCorX,l_hitCorY);
			a_collidable.Damage(ImpactTex, ImpactTextureData,l_pointHit);
		    if(HasExplosed == false)
		    {
		    	HasExplosed = true;
				base.HandleHit(a_collidable);
		    	SpawnExplosion();
		    }
		    return true;
		}
		
		public virtual void		SpawnExplosion()
		{
		}
		
		public virtual	Movable	CreateExplosionMovable(ContentManager a_content)
		{
			return null;
		}
		
		protected void			TweakExplosion(Movable a_explosion,ITextureUpdater a_textureUpdater,Vector2 a_explosionOffset)
		{
	    	a_explosion.TextureUpdater = a_textureUpdater;
	    	a_explosion.LocalPosition = new Vector2(WorldPosition.X + PictureTex.Width / 2 - a_explosion.PictureTex.Width / 2 + a_explosionOffset.X,
	    	                   WorldPosition.Y + PictureTex.Height / 2 - a_explosion.PictureTex.Height / 2 + a_explosionOffset.Y);		
		}
		
		public bool				HasExplosed	{get{return m_hasExplosed;}set{m_hasExplosed = value;}}
		
	}
}
