/*
 * Keeps a sprite's position as a local offset, or delegates it to an IPositionUpdater when one is
 * set, and derives an integer world position by adding the world positions of the whole parent
 * chain. Assigning LocalPosition recomputes that world position, copies it into the sprite
 * rectangle and calls OnMove, so subclasses react to every move. Assigning Parent keeps the world
 * position where it was by converting it into the new parent's local space; OnPreReparent can veto
 * this, and a per-frame flag limits it. Update lets the position updater advance first, pushes its
 * position through LocalPosition, then runs the base update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Base;

namespace PlatformBase
{
    //Parentable and global coordinates handled
    public class Movable : Drawable
    {   
        /// <summary>
        /// Offset from the parent, or from the world origin when there is no parent; it is ignored
        /// while a position updater is set, because LocalPosition then reads and writes the updater
        /// instead.
        /// </summary>
        protected Vector2 m_localPosition;
        /// <summary>
        /// Scratch value rewritten on every WorldPosition read, so it only holds the result of the
        /// last read.
        /// </summary>
        protected Point m_worldPosition;

        /// <summary>
        /// When non-null, this updater owns the local position.
        /// </summary>
        IPositionUpdater m_positionUpdater;

        protected Movable m_parent;
        /// <summary>
        /// Backing field for AlreadyParentedInThisFrame; every Parent assignment sets it, and
        /// nothing in this class clears it.
        /// </summary>
        bool m_alreadyParentedInThisFrame;
        //Constructors
        public Movable(ContentManager content, string pictureName)
            :base(content, pictureName)
        {
            m_localPosition = Vector2.Zero;
            m_worldPosition = Point.Zero;
        }

        public Movable(ContentManager content, Texture2D a_pictureTex)
            :base(content, a_pictureTex)
        {
            m_localPosition = Vector2.Zero;
            m_worldPosition = Point.Zero;
        }
  
        //Reset local position (not world)
        public Vector2 LocalPosition
        {
            get
            {
                if(m_positionUpdater != null)
                {
                    // The updater's position takes precedence over m_localPosition, which can then
                    // hold a stale value.
                    return m_positionUpdater.GetPosition();
                }
                else
                {
                    return m_localPosition;
                }
            }
            set
            {
                if(m_positionUpdater != null)
                {
                    m_positionUpdater.SetPosition(value);
                }
                else
                {
                    m_localPosition = value;
                }

                //Force a world refresh
                Point worldPosition = WorldPosition;

                // The WorldPosition read above goes through LocalPosition, so it already reflects
                // the updater's position when one is set.
                m_spriteRectangle.X = worldPosition.X;
                m_spriteRectangle.Y = worldPosition.Y;

                OnMove();
            }
        }

        public Point WorldPosition
        {
            get
            {
                // The cast truncates toward zero, so local (3.7, -2.4) becomes (3, -2); with a
                // parent at world (100, 50) the result is (103, 48). Each level of the chain is
                // read twice (once for X, once for Y), repeating the recursion above it.
                m_worldPosition.X = (int)(LocalPosition.X);
                m_worldPosition.Y = (int)(LocalPosition.Y);

                if(m_parent != null)
                {
                    m_worldPosition.X += m_parent.WorldPosition.X;
                    m_worldPosition.Y += m_parent.WorldPosition.Y;
                }
                
                return m_worldPosition;
            }
        }

        public IPositionUpdater PositionUpdater
        {
            get{ return m_positionUpdater;}
            set{ m_positionUpdater = value;}
        }

        #region ParentInfo
        //ParentInfo management
        public Movable Parent
        {
            get { return m_parent; }
            set
            {
#region StupidParentingFix
                // To be sure the parent is coherent with the ChildPosition
                bool doParenting =
                    !AlreadyParentedInThisFrame || value == null
                    || m_parent == null
                    || (value.WorldPosition.Y - m_parent.WorldPosition.Y) > 0.01f;
                // Once this frame has reparented, a second non-null reparent away from an existing
                // parent only passes if the new parent sits lower (greater Y). For example, with
                // the old parent at Y 200, a new one at 180 is ignored and one at 220 is accepted.
                // The flag is set even when the assignment is then refused or changes nothing.
                AlreadyParentedInThisFrame = true;
#endregion

                if(doParenting && m_parent != value)
                {
                    // A subclass returning false keeps the current parent and position untouched.
                    if(OnPreReparent())
                    { 
                        //Get world position before snap
                        Point worldPos = WorldPosition;

                        //Manage world / local positions
                        Point localPosition = worldPos;
                        // World (150, 80) under a new parent at world (100, 60) becomes local (50,
                        // 20); with a null parent the world position becomes the local one.
                        // m_parent must be switched before LocalPosition is assigned, since the
                        // setter recomputes the world position through the new parent.
                        if(value != null)
                        {
                            localPosition.X -= value.WorldPosition.X;
                            localPosition.Y -= value.WorldPosition.Y;
                        }

                        //Snap to the parent
                        m_parent = value;
                       
                        //Update local position
                        LocalPosition = new Vector2(localPosition.X, localPosition.Y);
                        
                        // Runs after the LocalPosition setter, which has already called OnMove for
                        // the snapped position.
                        OnReparented ();
                    }
                }
                  
            }
        }

        /// <summary>
        /// Hook called at the end of every LocalPosition assignment, including those made while
        /// reparenting and those made from Update.
        /// </summary>
        public virtual void OnMove() { }

        //Returns true if the movable can be reparented
        public virtual bool OnPreReparent() { return true; }
        public virtual void OnReparented() { }
        #endregion

        /// <summary>
        /// Assigning null always passes the per-frame gate, so the object detaches unless
        /// OnPreReparent refuses.
        /// </summary>
        public override void Unlock()
        {
            Parent = null;
            base.Unlock();
        }

        public bool AlreadyParentedInThisFrame
        {
            get { return m_alreadyParentedInThisFrame; }
            set { m_alreadyParentedInThisFrame = value; }
        }

        #region Update
        // Update function
        public override bool Update(GameTime gameTime)
        {
            bool isMoving = false;

            if (m_positionUpdater != null)
            {
                // The updater reports whether it moved; its position is only pushed back when it
                // did.
                isMoving = m_positionUpdater.Update(gameTime);
                
                if (isMoving && m_positionUpdater != null)
                {
                    // Going through the setter writes the same value back to the updater, and also
                    // refreshes the sprite rectangle and triggers OnMove.
                    LocalPosition = m_positionUpdater.GetPosition();
                }
            }

            // The non-short-circuit |= always runs the base update, even when already moving.
            isMoving |= base.Update(gameTime);

            return isMoving;
        }
        #endregion
    }
}
