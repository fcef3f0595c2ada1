/*
 * Gravity movement with wall catching. HandleContact starts a catch on a Right-direction collision
 * and zeroes the speed. While catching, Update skips the gravity step and HandleEntry only moves
 * the position vertically by the input. To leave the wall, the horizontal input must first come
 * back inside ±0.9 and then push past it, which launches a small jump and plays a sound.
 */
using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
	public class GravityClimbPositionUpdater : GravityPositionUpdater
	{
		bool	m_isCatching;
		/// <summary>
		/// Set true when a new catch starts and cleared once the horizontal input is centered.
		/// While it is true, a hard horizontal push does not release the catch, so input already
		/// held when the catch began is ignored.
		/// </summary>
		bool	m_readyForCatching;
     
		public GravityClimbPositionUpdater(Vector2 a_initialPosition,Vector2 a_initialSpeed,float a_acceleration,Vector2 a_gravity,float a_friction,float a_maxHoriSpeed,float a_maxVertSpeed)
			: base(a_initialPosition,a_initialSpeed,a_acceleration,a_gravity,a_friction,a_maxHoriSpeed,a_maxVertSpeed)
		{
			m_isCatching = false;
			m_readyForCatching = true;
		}
		
		protected void	UpDownOnCatch(Vector2 a_dir)
		{
			if(m_isCatching == false)
			{
				return;
			}
			
			PositionY += - a_dir.Y;
			
		}
		
		public override void	HandleEntry(float a_moveX, float a_moveY,float gameTimeDelta)
		{
			if(IsCatching == false)
			{
				base.HandleEntry(a_moveX,a_moveY,gameTimeDelta);
				return;
			}
			else
			{
				UpDownOnCatch(new Vector2(0,a_moveY));
			}
			
			if(a_moveX < 0.9f && a_moveX > -0.9f)
			{
				m_readyForCatching = false;
			}
			if(m_readyForCatching == false)
			{
				if(a_moveX >= 0.9f || a_moveX <= -0.9f) // reinitialisation du saut
				{
					// Jump off the wall: horizontal speed is 6 times the input (an input of 0.95
					// gives 5.7) and vertical speed is -2.
					SpeedX = 6f * a_moveX;
					SpeedY = -2f;
					PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.Jump);
					IsCatching = false;
				}
			}
		}
		
		public override bool	IsClimbing()
		{
			return  m_isCatching;
		}
		
		public override bool	Update(GameTime gameTime)
		{
			if(IsActive == false)
			{
				return false;
			}
			if(m_isCatching == true)
			{
				return true;
			}
			return base.Update(gameTime);
		}
		
		public bool	HandleContact(Collider a_collider,CollisionStruct a_collisionStruct)
		{
			if(a_collisionStruct.Direction == ECollisionDirection.Right)
			{
				if(IsCatching == false)
				{
					m_readyForCatching = true;
				}
				IsCatching = true;
				Speed = Vector2.Zero;
				return true;
			}
			return false;
		}
		
		public bool		IsCatching	{get{return m_isCatching;}set{m_isCatching = value;}}
	}
}
