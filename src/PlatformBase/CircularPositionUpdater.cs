/*
 * Places a point on a circle around a parent pivot, advancing the angle with elapsed game time.
 * The angle moves forward for Direct platforms and backward otherwise; the position is then
 * recomputed from the angle and the radius. Position is relative to the pivot, and anything
 * written through SetPosition is replaced on the next Update.
 */
using System;
using Microsoft.Xna.Framework;
using Base;
using PlatformBase;
using PlatformBaseDataTypes;
namespace PlatformBase
{
    public class CircularPositionUpdater : NoRepulsePositionUpdater
    {
		private Vector2 m_position;
		private double	m_currentAngle;
		private float	m_distanceToParentPivot;
		private double	m_speedAngle;
		private ECircularPlatformType m_circularPlatformType;

        public CircularPositionUpdater(CircularPositionUpdaterParams a_params) 
        {
			// With null parameters nothing is set, so the angle, radius and speed all stay zero
			// and the point never moves.
			if ( a_params != null )
				Set( a_params );
		}
		public CircularPositionUpdater( Vector2 a_initialPosition, double a_speedAngle, float a_distanceToParentPivot, ECircularPlatformType a_circularPlatformType)
		{
			m_position = a_initialPosition;
			m_speedAngle = a_speedAngle;
			m_distanceToParentPivot = a_distanceToParentPivot;
			m_circularPlatformType = a_circularPlatformType;
			// This constructor always starts at angle 0; the given position lasts only until the
			// first Update.
			m_currentAngle = 0d;
		}
		public void Set(CircularPositionUpdaterParams a_params )
		{
			// Set resets the position to zero, but Update computes it again from the angle.
			m_position = Vector2.Zero;
			m_currentAngle = a_params.StartAngle;
			m_speedAngle = a_params.SpeedAngle;
			m_distanceToParentPivot = a_params.DistanceToParentPivot;
			m_circularPlatformType = a_params.CircularPlatformType;
		}
 
		public override Vector2 GetPosition()
		{
			return Position;
		}
		public override void SetPosition(Vector2 a_position)
		{
			Position = a_position;
		}

		#region IUpdatable Members

		public override bool Update(GameTime gameTime)
		{
			float elapsedTimeMs = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

			// Elapsed milliseconds are divided by 1000, so SpeedAngle is in radians per second;
			// for example, Direct, speed π/2 and 500 ms adds π/4.
			m_currentAngle += elapsedTimeMs * m_speedAngle  * ( m_circularPlatformType == ECircularPlatformType.Direct ? 1 : -1 ) / 1000.0;

			// Radius 100 at angle π/4 gives X ≈ 70.7 and Y ≈ -70.7.
			PositionX =	m_distanceToParentPivot * (float) Math.Cos( m_currentAngle );
			// Y is negated, so in a Y-down screen space a growing angle moves the point upward.
			PositionY = -m_distanceToParentPivot * (float) Math.Sin( m_currentAngle );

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
		public double CurrentAngle
		{
			get { return m_currentAngle; }
			set { m_currentAngle = value; }
		}
		public float DistanceToParentPivot
		{
			get { return m_distanceToParentPivot; }
			set  { m_distanceToParentPivot = value; }
		}
		public double SpeedAngle
		{
			get { return m_speedAngle; }
			set { m_speedAngle = value; }
		}
		public ECircularPlatformType PlatformType
		{
			get { return m_circularPlatformType; }
			set { m_circularPlatformType = value; }
		}
	}
}
