/*
 * Moves a point by a constant velocity on each Update and bounces it off obstacles through the
 * repulse methods. Each repulse flips one velocity component only when it points into the
 * obstacle, then nudges the position one unit away. The starting velocity is kept so ResetSpeed
 * can restore it later.
 */
using Microsoft.Xna.Framework;
using Base;
using PlatformBase;

namespace PlatformBase
{
	public class BouncingPositionUpdater : IUpdatable, IPositionUpdater
	{
		Vector2 m_position;
		Vector2 m_speed;
		Vector2 m_initialSpeed;

		public BouncingPositionUpdater(Vector2 a_initialPosition, Vector2 a_initialSpeed)
		{
			m_position = a_initialPosition;
			m_initialSpeed = a_initialSpeed;
			m_speed = a_initialSpeed;
		}
		public void ResetSpeed()
		{
			Speed = InitialSpeed;
		}
		public virtual Vector2 GetPosition()
		{
			return Position;
		}
		public virtual void SetPosition(Vector2 a_position)
		{
			Position = a_position;
		}

		#region IPositionUpdater Members

		public virtual void RightRepulse(Collidable a_collidable)
		{
			// Flips only while moving right, so a second repulse in the same contact cannot turn
			// the object back into the obstacle; for SpeedX 3 the result is -3, while -3 stays -3.
			if ( SpeedX > 0 )
				SpeedX = -SpeedX;
		
			// The one-unit nudge happens even when no flip occurred, pulling the position clear of
			// the overlap.
			PositionX -= 1;
		}
		public virtual void LeftRepulse(Collidable a_collidable)
		{
			if ( SpeedX < 0  )
				SpeedX = -SpeedX;
		
			PositionX += 1;
		}
		public virtual void UpRepulse(Collidable a_collidable)
		{
			if ( SpeedY < 0  )
				SpeedY = -SpeedY;
		
			PositionY += 1;
		}

		public virtual void DownRepulse(Collidable a_collidable, bool handlePosition )
		{
			if ( SpeedY > 0 )
				SpeedY = -SpeedY;

			PositionY -= 1;
		}

		public virtual bool AcceptDownCollision(bool a_resolveOnlyDownCollision )
		{
			// Every downward collision is accepted, whatever the flag.
			return true;
		}
	
		#endregion

		#region IUpdatable Members

		public virtual bool Update(GameTime gameTime)
		{
			// Speed is added once per call and is not scaled by elapsed time, so it is in units
			// per update.
			PositionX += Speed.X;
			PositionY += Speed.Y;

			return true;
		}

		#endregion


		public Vector2 Position
		{
			get { return m_position; }
			set { m_position = value; }
		}
		public float PositionX
		{
			get { return m_position.X; }
			set { m_position.X = value; }
		}
		public float PositionY
		{
			get { return m_position.Y; }
			set { m_position.Y = value; }
		}

		public Vector2 Speed
		{
			get { return m_speed; }
			set { m_speed = value; }
		}

		public Vector2 InitialSpeed { get { return m_initialSpeed; } }

		public float SpeedX
		{
			get { return m_speed.X; }
			set { m_speed.X = value; }
		}
		public float SpeedY
		{
			get { return m_speed.Y; }
			set { m_speed.Y = value; }
		}
	}
}
