/*
 * Moves a 2D position under gravity, friction and speed caps. HandleEntry feeds input into SpeedX,
 * Update adds gravity to the speed, and Update then adds the speed to the position once per call,
 * regardless of frame time. The Repulse methods resolve collisions by zeroing one axis and nudging
 * the position by one unit. Setting IsActive to false freezes both Update and SetPosition.
 * NervesRatio is static, so it scales gravity, input and the step of every instance at once.
 */
using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
	public class GravityPositionUpdater : IUpdatable,IPositionUpdater
	{
		private static	float	s_nervesRatio = 1.0f;
		private	Vector2			m_speed;
		/// <summary>
		/// Gets the same setter writes and gravity additions as m_speed but skips friction and
		/// clamping, because Update writes m_speed directly.
		/// </summary>
		private	Vector2			m_unclampedSpeed;
		private Vector2			m_position;
		private	float			m_acceleration;
		private Vector2			m_gravity;
		private	float			m_maxHoriSpeed;
		private	float			m_maxVertSpeed;
		private float			m_friction;
		private	bool			m_handleGravity;
		private	bool			m_isActive;

		public GravityPositionUpdater(Vector2 a_initialPosition,Vector2 a_initialSpeed,float a_acceleration,Vector2 a_gravity,float a_friction,float a_maxHoriSpeed,float a_maxVertSpeed)
		{
			m_position = a_initialPosition;
			Speed = a_initialSpeed;
			m_acceleration = a_acceleration;
			m_gravity = a_gravity;
			m_friction = a_friction;
			m_maxHoriSpeed = a_maxHoriSpeed;
			m_maxVertSpeed = a_maxVertSpeed;
			
			m_handleGravity = true;
			m_isActive = true;
		}
		
		private static double		s_updateRate = 120.0;
		/// <summary>
		/// About 8.33 ms, or 0.00833 s, at 120 updates per second.
		/// </summary>
		private static double 		s_speedSetterPeriodMs = 1000 / s_updateRate;
		private static double		s_speedSetterPeriodSec = s_speedSetterPeriodMs / 1000;
		
		public virtual Vector2	GetPosition()
		{
			return Position;
		}
		public virtual void		SetPosition(Vector2 a_position)
		{
			if(IsActive == false)
			{
				return;
			}
			Position = a_position;
		}
		
		public virtual void			RightRepulse(Collidable a_collidable)
		{
			SpeedX = 0;
			PositionX += - 1;
		}
		public virtual void			LeftRepulse(Collidable a_collidable)
		{
			SpeedX = 0;
			PositionX += 1;
		}
		public virtual void			UpRepulse(Collidable a_collidable)
		{
			SpeedY = 0;
			PositionY += 1;
		}
		
		/// <summary>
		/// When handlePosition is false, the vertical speed stops but the object is not moved.
		/// </summary>
		public virtual void			DownRepulse(Collidable a_collidable,bool handlePosition)
		{
			SpeedY = 0;
			if(handlePosition == true)
			{
				PositionY += - 1;
			}
		}
		
		public virtual bool			AcceptDownCollision(bool a_resolveOnlyDownCollision)
		{
			return true;
		}
		
		public virtual	bool IsClimbing()
		{
			return false;
		}
		
		public virtual bool		Update(GameTime gameTime)
		{
			float	l_gameTimeDelta;
			float	l_speedX;
			float	l_speedY;
			
			if(IsActive == false)
			{
				return false;
			}
			
			// ElapsedGameTime.Milliseconds is the millisecond component of the time span, so a 16
			// ms frame gives 0.016 s.
			l_gameTimeDelta = gameTime.ElapsedGameTime.Milliseconds * 0.001f;
			
			if(m_handleGravity == true)
			{
				AddToSpeedX(NervesRatio * Gravity.X * l_gameTimeDelta);
				AddToSpeedY(NervesRatio * Gravity.Y * l_gameTimeDelta);
			}
			
			l_speedX = Speed.X;
			l_speedY = Speed.Y;
			
			// Friction applies only to horizontal speed, on every call. For example, friction 0.9
			// turns a speed of 5 into 4.5.
			l_speedX *= Friction;
			
			{
				Clamp(ref l_speedX,ref l_speedY);
				m_speed.X = l_speedX;
				m_speed.Y = l_speedY;
			}
			// NervesRatio scales only the step taken now, not the stored speed. At 0.5, a speed of
			// 4 moves the position 2 units and stays 4.
			if(NervesRatio != 1)
			{
				l_speedX *= NervesRatio;
				l_speedY *= NervesRatio;;
				Clamp(ref l_speedX,ref l_speedY);
			}
			PositionX +=  l_speedX;
			PositionY +=  l_speedY;
			return true;
		}
		
		private void			AddToSpeedX(float a_speed)
		{
			m_speed.X += a_speed;
			m_unclampedSpeed.X += a_speed;
		}
		
		private void			AddToSpeedY(float a_speed)
		{
			m_speed.Y += a_speed;
			m_unclampedSpeed.Y += a_speed;
		}
		
		/// <summary>
		/// Horizontal speed is capped at ±MaxHoriSpeed. Positive vertical speed is capped at
		/// MaxVertSpeed, but negative vertical speed may reach three times that, so MaxVertSpeed 4
		/// allows -12 to 4.
		/// </summary>
		void 	Clamp(ref float a_speedX,ref float a_speedY)
		{
			if(a_speedX >= MaxHoriSpeed)
			{
				a_speedX = MaxHoriSpeed;
			}
			else if(a_speedX <= -MaxHoriSpeed)
			{
				a_speedX = -MaxHoriSpeed;
			}
			if(a_speedY >= MaxVertSpeed)
			{
				a_speedY = MaxVertSpeed;
			}
			else if(a_speedY <= -3 * MaxVertSpeed)
			{
				a_speedY = -3 * MaxVertSpeed;
			}
		}
		
		/// <summary>
		/// Only the horizontal input is used here. With Acceleration 600, an input of 1 and a delta
		/// of 0.016 s, SpeedX grows by 9.6.
		/// </summary>
		public virtual void		HandleEntry(float a_moveX, float a_moveY,float a_gameTimeDelta)
		{
				SpeedX += NervesRatio * a_moveX * Acceleration * a_gameTimeDelta;
		}

		public Vector2	Position		{get{return m_position;}set{m_position = value;}}
		public float	PositionX		{get{return m_position.X;}set{m_position.X = value;}}
		public float	PositionY		{get{return m_position.Y;}set{m_position.Y = value;}}
		
		public static float	NervesRatio	{get{return s_nervesRatio;}set{s_nervesRatio = value;}}
		
		public Vector2	Speed			{get{return m_speed;}set{m_speed = value; m_unclampedSpeed = value;}}
		public float	SpeedX			{get{return m_speed.X;}set{m_speed.X = value; m_unclampedSpeed.X = value;}}
		public float	SpeedY			{get{return m_speed.Y;}set{m_speed.Y = value; m_unclampedSpeed.Y = value;}}
		
		public float	UnclampedSpeedX			{get{return m_unclampedSpeed.X;}}
		public float	UnclampedSpeedY			{get{return m_unclampedSpeed.Y;}}
		
		public float	Acceleration	{get{return m_acceleration;}set{m_acceleration = value;}}
		public Vector2	Gravity			{get{return m_gravity;}set{m_gravity = value;}}
		
		private float	MaxHoriSpeed	{get{return m_maxHoriSpeed;}set{m_maxHoriSpeed = value;}}
		public float	MaxVertSpeed	{get{return m_maxVertSpeed;}set{m_maxVertSpeed = value;}}
		
		public float	Friction     	{get{return m_friction;}set{m_friction = value;}}
		
		public bool		HandleGravity	{get{return m_handleGravity;}set{m_handleGravity = value;}}
		
		/// <summary>
		/// Setting this to true always zeroes the speed, even if the object was already active.
		/// </summary>
		public bool		IsActive		{get{return m_isActive;}set{m_isActive = value; if(value == true) { Speed = Vector2.Zero;}}}
	}
}
