/*
 * A ContactTrigger whose contact condition holds only when the touching collider is a HeroBase or
 * a subclass of it.
 */
using System;
using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
	public class HeroContactTrigger : ContactTrigger
	{
		public HeroContactTrigger(Trigger.Condition a_condition,Trigger.Action a_action)
			:base(a_condition,a_action)
		{
		}
		
		public override bool	ContactCondition(Collider a_collider,CollisionStruct a_collisionStruct)
		{
			if(a_collider is HeroBase)
			{
				return true;
			}
			return false;
		}
	}
}
