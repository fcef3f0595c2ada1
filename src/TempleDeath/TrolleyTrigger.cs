using System;
using PlatformBase;
using Microsoft.Xna.Framework.Content;

namespace TempleDeath
{
    /// <summary>
    /// This component behaves like a fill platform
    /// When the platform is contact from the top, it applies an action if the given condition is met
    /// </summary>
    public class TrolleyTrigger : Platform
    {
        /// <summary>
        /// Condition delegate type
        /// </summary>
        /// <returns></returns>
        public delegate bool Condition();

        /// <summary>
        /// Action delegate type
        /// </summary>
        public delegate void Action();


        // MEMBERS

        Condition m_condition;
        Action m_action;


        // METHODS

        /// <summary>
        /// A trigger is constructed with its content manager, resources files name and condition
        /// </summary>
        /// <param name="content">Content Manager</param>
        /// <param name="pictureName">Platform PNG file</param>
        /// <param name="collisionName">Platform XML collision file</param>
        public TrolleyTrigger(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider,
                              Condition a_condition, Action a_action) : 
            base(content, pictureName, collisionName, clusterSet, a_collider)
        {
            m_condition = a_condition;
            m_action = a_action;
        }

        /// <summary>
        /// Sets trigger condition
        /// </summary>
        /// <param name="a_condition">Condition</param>
        public void SetCondition(Condition a_condition)
        {
            m_condition = a_condition;
        }

        /// <summary>
        /// Sets trigger action
        /// </summary>
        /// <param name="a_action">Action</param>
        public void SetAction(Action a_action)
        {
            m_action = a_action;
        }

        /// <summary>
        /// Collision handling with a collider
        /// </summary>
        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);

            if (ECollisionDirection.Up == collisionStruct.Direction && m_condition())
            {
                m_action();
            }

            return true;
        }
    }
}
