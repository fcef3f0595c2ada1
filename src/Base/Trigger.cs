/*
 * Pairs a yes/no condition with an action; TryDo runs the action when the condition holds and
 * reports whether it ran. A null condition counts as always true, so such a trigger fires on every
 * call, while the action itself is invoked without a null check.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Base
{
    #region Trigger Class
    public class Trigger
    {
        //--------------------------------------------------------------------
        public delegate bool Condition();
        public delegate void Action();
        Trigger.Condition f_condition;
        Trigger.Action f_action;
        //--------------------------------------------------------------------
        #region Constructor
        public Trigger(Trigger.Condition a_condition, Trigger.Action a_action)
        {
            f_condition = a_condition;
            f_action = a_action;
        }
        #endregion
        //--------------------------------------------------------------------
        public virtual bool TryDo()
        {
            if (f_condition == null || f_condition())
            {
                f_action();
                return true;
            }
            return false;
        }
        //--------------------------------------------------------------------
    }
    #endregion

}
