/*
 * Gravity movement with an optional jet pack. When IsJetPackAllowed is true, each HandleEntry
 * subtracts 0.4 times the vertical input from SpeedY without time scaling, so an input of 1 gives
 * -0.4 per call. Horizontal input is always multiplied by 1.5 before the base acceleration.
 */
using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
	public class GravityJetPositionUpdater : GravityPositionUpdater
	{
		bool	m_isJetPackAllowed;
		
		public GravityJetPositionUpdater(Vector2 a_initialPosition,Vector2 a_initialSpeed,float a_acceleration,Vector2 a_gravity,float a_friction,float a_maxHoriSpeed,float a_maxVertSpeed)
			: base(a_initialPosition,a_initialSpeed,a_acceleration,a_gravity,a_friction,a_maxHoriSpeed,a_maxVertSpeed)
		{
		}
		
		public override void	HandleEntry(float a_moveX, float a_moveY,float gameTimeDelta)
		{
			if(IsJetPackAllowed == true)
			{
				SpeedY += -0.4f * a_moveY;
			}
			base.HandleEntry(1.5f * a_moveX, a_moveY,gameTimeDelta);
		}
		
		public bool	IsJetPackAllowed	{get{return m_isJetPackAllowed;}set{m_isJetPackAllowed = value;}}
	}
}
