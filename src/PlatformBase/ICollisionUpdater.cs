/*
 * Declares a collision updater that pairs a collidable with a collider and holds their collision
 * data, and gives a default implementation. That default stores the pair and one CollisionStruct
 * but does no per-frame work.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformBase
{
	public interface ICollisionUpdater : IUpdatable
	{
		CollisionStruct GetCollisionStruct();
		void GrabCollisionStruct(out CollisionStruct a_collisionStruct);
		void SetCollisionStruct(CollisionStruct a_collisionStruct);

		Collidable	CurrentCollidable	{	get;	set;	}
		Collider	CurrentCollider		{	get;	set;	}
		CollisionStruct CurrentCollisionStruct { get; set; }
	};
};

namespace PlatformBase
{
	public class BaseCollisionUpdater : IUpdatable, ICollisionUpdater
	{
		private Collidable	m_collidable;
		private Collider	m_collider;
		private CollisionStruct m_collisionStruct;

		public BaseCollisionUpdater(Collidable a_collidable, Collider a_collider)
		{
			m_collidable = a_collidable;
			m_collider = a_collider;
			// Starts with a default-constructed collision record so the getters never return an
			// unset field.
			m_collisionStruct = new CollisionStruct();
		}
		public virtual CollisionStruct GetCollisionStruct()
		{
			return m_collisionStruct;
		}
		/// <summary>
		/// Not virtual, so a subclass overriding GetCollisionStruct does not change what this
		/// method returns.
		/// </summary>
		public void GrabCollisionStruct(out CollisionStruct a_collisionStruct)
		{
			a_collisionStruct = m_collisionStruct;
		}

		/// <summary>
		/// Does nothing by default, unlike the CurrentCollisionStruct setter, which does store the
		/// value.
		/// </summary>
		public virtual void SetCollisionStruct(CollisionStruct a_collisionStruct) 
		{
		}

		#region IUpdatable Members

		public virtual bool Update(GameTime gameTime)
		{
			// The default update reports false and changes nothing.
			return false;
		}

		#endregion

		#region ICollisionUpdater Members
		public Collidable CurrentCollidable
		{
			get { return m_collidable; }
			set { m_collidable = value; }
		}
		public Collider CurrentCollider
		{
			get { return m_collider; }
			set { m_collider = value; }
		}
		public CollisionStruct CurrentCollisionStruct
		{
			get { return m_collisionStruct; }
			set { m_collisionStruct = value; }
		}
		#endregion
	}
}
