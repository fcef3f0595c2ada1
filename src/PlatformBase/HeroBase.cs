/*
 * A hero collider whose motion is stored in a GravityPositionUpdater. Jumps, speed injections and
 * stick input all change that updater's speed directly, so PositionUpdater must be one. A jump
 * fires only when the vertical speed is zero or positive, which blocks a second jump while rising.
 * OnHitFxLoop brings the hero back after a hit effect: it makes the hero visible and reactivates a
 * paused updater, which also zeroes its speed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;



namespace PlatformBase
{
	public class HeroBase : Collider,IUpdatable
	{
		private	float		m_jumpSpeed;
		private EGameStatus	m_gameStatus;
		private Movable		m_currentHitFx;
		private Movable		m_currentDieFx;
		
		public HeroBase(ContentManager content,string pictureName,string collisionName)
			:base(content,pictureName,collisionName,string.Empty)
		{
			m_jumpSpeed = 3.8f;
			m_gameStatus = EGameStatus.Running; 
		}

		public float	JumpSpeed	{get{return m_jumpSpeed;} set{m_jumpSpeed = value;}}
		
		public EGameStatus	GameStatus	{get{return m_gameStatus;} set{m_gameStatus = value;}}
		
		public Movable	CurrentHitFx	{get{return m_currentHitFx;}set{m_currentHitFx = value;}}
		public Movable	CurrentDieFx	{get{return m_currentDieFx;}set{m_currentDieFx = value;}}
		
		
		public override bool	TestAndHandleJump()
		{
			var	l_gravityPositionUpdater = PositionUpdater as PlatformBase.GravityPositionUpdater;
			if(l_gravityPositionUpdater.SpeedY >= 0)
			{
				// With the default JumpSpeed of 3.8 this adds -7.6, so a hero at rest goes to
				// SpeedY -7.6.
				l_gravityPositionUpdater.SpeedY += -2 * JumpSpeed;
				return true;
			}
			return false;
		}
		public override bool	TestAndHandleBigJump(float a_injectedVerticalSpeed)
		{
			var	l_gravityPositionUpdater = PositionUpdater as PlatformBase.GravityPositionUpdater;
			if(l_gravityPositionUpdater.SpeedY >= 0)
			{
				l_gravityPositionUpdater.SpeedY += a_injectedVerticalSpeed;
				return true;
			}
			return false;
		}

		public override void	HandleSpeedInjection(Vector2 a_injectedSpeed)
		{
			var	l_gravityPositionUpdater = PositionUpdater as PlatformBase.GravityPositionUpdater;	
			l_gravityPositionUpdater.SpeedX += a_injectedSpeed.X;
			l_gravityPositionUpdater.SpeedY += a_injectedSpeed.Y;
		}
		
		public override void	HandleEntry(float a_moveX, float a_moveY,float a_gameTimeDelta)
		{
			base.HandleEntry(a_moveX,a_moveY,a_gameTimeDelta);
			// This is a hard cast, unlike the as-casts elsewhere, so any other updater type throws
			// InvalidCastException here.
			var	l_gravityPositionUpdater = (PlatformBase.GravityPositionUpdater)PositionUpdater;
			l_gravityPositionUpdater.HandleEntry(a_moveX,a_moveY,a_gameTimeDelta);
		}
		
		public void		OnHitFxLoop()
		{
			var	l_positionUpdater = PositionUpdater as PlatformBase.GravityPositionUpdater;
			if(l_positionUpdater.IsActive == false)
			{
				Visible = true;
				l_positionUpdater.IsActive = true;
			}
		}
		
		public void 	ResetSpeed() {
			var	l_positionUpdater = PositionUpdater as PlatformBase.GravityPositionUpdater;
			// The only method here that checks for a missing gravity updater. With any other
			// updater type it does nothing.
			if (l_positionUpdater != null)
					l_positionUpdater.Speed = Vector2.Zero;
		}
	}
}
