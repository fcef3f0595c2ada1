/*
 * An arrow shown at the start of a level that hides itself once the tracked collider's horizontal
 * world position leaves its starting X.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformanceBase
{
    public class HeroStartArrow : Movable
    {
		Collider m_collider;
		Vector2 m_colliderStartPosition;
		

        public HeroStartArrow( ContentManager content, string pictureName, Collider a_collider, Vector2 a_colliderStartPosition )
			: base( content, pictureName  )
        {
            m_collider = a_collider;
			m_colliderStartPosition = a_colliderStartPosition;
        }

		public override bool Update(GameTime gameTime)
		{
			base.Update(gameTime);

			// Once hidden, nothing here shows the arrow again, and later updates return false.
			if ( !Visible )
				return false;

			// Only X is compared, so moving vertically, such as jumping in place, leaves the arrow
			// visible.
			if ( m_collider.WorldPosition.X != m_colliderStartPosition.X )
				Visible = false;

			return true;
		}
    }
}
