/*
 * Puts a contact test in front of a Trigger: TryDo fires the base trigger only when
 * ContactCondition accepts the collider and the collision record. DownContactTrigger narrows that
 * to contacts whose direction is Down.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Base;


namespace PlatformBase
{
    public class ContactTrigger : Trigger
    {
        public ContactTrigger(Condition a_condition,
						  Action a_action)
		  : base(a_condition, a_action)
	    {
	    }
        public bool TryDo(Collider a_collider, CollisionStruct a_collisionStruct)
	    {
		    // Short-circuits, so base.TryDo is not evaluated when the contact test fails.
		    if( ContactCondition(a_collider, a_collisionStruct) && base.TryDo())
		    {
			    return true ;
		    }
		    return false ;
	    }
	    public virtual bool ContactCondition(Collider a_collider, CollisionStruct a_collisionStruct)
	    {
		    // The base version accepts any contact.
		    return true ;
	    }
    }
    public class DownContactTrigger : ContactTrigger
    {
        public DownContactTrigger(Condition a_condition,
                        Action a_action)
            : base(a_condition, a_action)
        {
        }
        public override bool ContactCondition(Collider a_collider, CollisionStruct a_collisionStruct)
        {
            if (a_collisionStruct.Direction == ECollisionDirection.Down)
            {
                return true;
            }
            return false;
        }
    }
}
