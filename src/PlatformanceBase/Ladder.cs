/*
 * A refined collision actor that sets the gravity of whatever touches it. On a downward contact,
 * when repulse is on, it makes itself the collider's parent. Pressing A over water-coloured
 * collision pixels injects a fixed speed into the collider.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformanceBase
{
    public class Ladder : RefinedCollisionActor, IInputHandler
	{
		private Vector2 m_gravity;
		private Vector2 m_injectedSpeed;
		private bool m_repulse;

		public Ladder(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, HeroBase a_hero, Vector2 a_gravity, Vector2 a_injectedSpeed, bool a_repulse )
			: base( content, pictureName, collisionName, clusterSet, a_hero, a_repulse)
        {
			m_gravity = a_gravity;
			m_injectedSpeed = a_injectedSpeed;
			m_repulse = a_repulse;
        }

		public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct)
		{
			// The speed is injected only when the touched collision pixel matches the water
			// colour.
			if ( collisionStruct.CollisionColor == Collidable.WaterColor )
			{
				a_collider.HandleSpeedInjection( m_injectedSpeed );
			}
		}

		public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value)
		{
		}

		public virtual bool OnlyResolveAButtonIfHasBeenReleased() { return true; }

		public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct )
		{
			base.HandleContact( a_collider, ref collisionStruct );
			// Written after the base handling, so the ladder's gravity replaces any value set
			// there.
			collisionStruct.Gravity = m_gravity;
			if ( m_repulse && collisionStruct.Direction == ECollisionDirection.Down )
			{
				// Landing from above with repulse on makes the ladder the collider's parent, marks
				// the contact as going to the parent and turns off gravity handling for it.
				a_collider.Parent = this;
				collisionStruct.ToParent = true;
				collisionStruct.HandleGravity = false;
			}
			return true;
		}
	}
}
