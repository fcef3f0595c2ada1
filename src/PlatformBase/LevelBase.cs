/*
 * Represents a level as a collidable background picture, layered drawables and one hero. For each
 * collider, HandleCollision tests the background first. It then tests either the cluster-set cells
 * covered by the collider's sprite, plus an optional extra list, or, when there is no cluster set,
 * every visible collidable in the layer list. The hits are folded into two decisions, whether the
 * collider stays parented and which gravity applies, and these are pushed into its
 * GravityPositionUpdater. Draw and Update walk the layer list in order, and Draw slots the hero in
 * among the layers by layer key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Base;
using Base.Collections;

namespace PlatformBase
{
    public class LevelBase : Collidable, IUpdatable, IInputHandler
    {
        public const int m_cClusterSetCellWidth = 10;
        public const int m_cClusterSetCellHeight = 12;

        private LayerDrawableList m_layerList;
        private Color m_collisionColor;
        private Texture2D m_collisionTex = null;
        private Color[] m_collisionTextureData = null;
        private ContentManager m_contentManager;
        private int m_globalClusterSetCellWidth;
        private int m_globalClusterSetCellHeight;
        private ClusterSet m_globalClusterSet;
        private HeroBase m_currentHero;

        /// <summary>
        /// PictureTex is read here, so the base constructor must have loaded the picture.
        /// </summary>
        public LevelBase(ContentManager content, string pictureName, string collisionName, HeroBase a_hero, int a_clusterSetCellWidth, int a_clusterSetCellHeight, int a_clusterSetWidth, int a_clusterSetHeight, bool a_clusterSetPooledStruct)
            : base(content, pictureName, collisionName)
        {
            m_contentManager = content;
            m_currentHero = a_hero;
            m_collisionColor = Color.White;
            m_layerList = new LayerDrawableList();
            m_globalClusterSetCellWidth = a_clusterSetCellWidth;
            m_globalClusterSetCellHeight = a_clusterSetCellHeight;

            // A cell width or height of zero leaves GlobalClusterSet null, which makes
            // HandleCollision fall back to scanning every layer.
            if ( m_globalClusterSetCellWidth != 0 && m_globalClusterSetCellHeight != 0 )
            {
                if ( a_clusterSetPooledStruct == false )
                {
                    // The grid size is the picture size divided by the cell size, using unsigned
                    // division that truncates. For example, a 1000x600 picture with 50x40 cells
                    // gives 20x15 cells.
                    m_globalClusterSet = new ClusterSetObject((uint)m_globalClusterSetCellWidth, (uint)m_globalClusterSetCellHeight, (uint)PictureTex.Width / (uint)m_globalClusterSetCellWidth, (uint)PictureTex.Height / (uint)m_globalClusterSetCellHeight);
                }
                else
                {
                    // This variant ignores the given cell sizes: it passes 60 and 60 in their
                    // place, with a_clusterSetWidth and a_clusterSetHeight as the grid size.
                    m_globalClusterSet = new ClusterSetPooledStruct(60u, 60u, (uint)a_clusterSetWidth, (uint)a_clusterSetHeight);
                }
            }

        }

        /// <summary>
        /// After the base handling, a contact whose direction is Down makes this level the
        /// collider's parent and asks the caller to keep the parent and suspend gravity. The result
        /// is always true.
        /// </summary>
        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);

            if ( collisionStruct.Direction == ECollisionDirection.Down )
            {
                a_collider.Parent = this;
                collisionStruct.ToParent = true;
                collisionStruct.HandleGravity = false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites the caller's struct with the background result. It returns true in this
        /// class, so HandleCollision merges that result; an override can return false to skip the
        /// merge.
        /// </summary>
        public virtual bool HandleBackgroundCollision(Collider a_collider, ref CollisionStruct a_collisionStruct)
        {
            a_collisionStruct = Collide(a_collider);
            return true;
        }

        public void HandleCollision(Collider a_collider, List<Collider> a_additionalCollidableList)
        {
            // Invisible colliders are skipped entirely and keep the parent and gravity settings
            // from their last processed frame.
            if ( a_collider.Visible == false )
            {
                return;
            }

            a_collider.AlreadyParentedInThisFrame = false;
            a_collider.ClearCollisionStructList();
            // toParent is ORed and handleGravity ANDed across hits, so a single hit that asks for
            // parenting, or for gravity to be suspended, decides the outcome. dominatingGravity
            // ends as the gravity of the last colliding hit seen while handleGravity was still
            // true.
            Boolean toParent = false;
            Boolean handleGravity = true;
            Vector2 dominatingGravity = CollisionStruct.DefaultGravity;
            CollisionStruct myCollisionStruct = null;

            // The background's flags are merged without checking Collide, and its gravity never
            // enters dominatingGravity.
            if ( HandleBackgroundCollision(a_collider, ref myCollisionStruct) )
            {
                toParent |= myCollisionStruct.ToParent;
                handleGravity &= myCollisionStruct.HandleGravity;
            }

            Point collisionP = a_collider.WorldPosition;

            if ( GlobalClusterSet != null )
            {
                UInt32 globalClusterSetWidth = GlobalClusterSet.Width;
                UInt32 globalClusterSetHeight = GlobalClusterSet.Height;

                Rectangle spriteBounds = a_collider.SpriteRectangle;
                Rectangle wRange = GlobalClusterSet.GetCellsFromRectangle(spriteBounds);

                // Negative cell indices are clamped to zero. The loops below also stop at the grid
                // width and height.
                int startX = (wRange.X < 0) ? 0 : wRange.X;
                int startY = (wRange.Y < 0) ? 0 : wRange.Y;

                // Both bounds are inclusive and the width is not reduced by clamping. For example,
                // wRange X=-2 with Width=3 starts at 0 and visits columns 0 through 3.
                for ( int i = startX ; i <= startX + wRange.Width && i < globalClusterSetWidth ; ++i )
                {
                    for ( int k = startY ; k <= startY + wRange.Height && k < globalClusterSetHeight ; ++k )
                    {
                        Point wP = new Point(i, k);

                        // Each cell holds up to NbClusterizableByCluster_s slots, and empty slots
                        // come back null.
                        for ( int j = 0 ; j < ClusterSet.NbClusterizableByCluster_s ; ++j )
                        {
                            Clusterizable c = GlobalClusterSet.GetClusterizables(wP, j);

                            if ( c != null )
                            {
                                myCollisionStruct = c.Collide(a_collider);

                                if ( myCollisionStruct.Collide )
                                {
                                    toParent |= myCollisionStruct.ToParent;

                                    handleGravity &= myCollisionStruct.HandleGravity;
                                    if ( handleGravity )
                                    {
                                        dominatingGravity = myCollisionStruct.Gravity;
                                    }
                                }
                            }
                        }
                    }
                }

                // The additional list is consulted only in the cluster-set branch; the layer-scan
                // branch ignores it.
                if ( a_additionalCollidableList != null )
                {
                    foreach ( Collidable c in a_additionalCollidableList )
                    {
                        HandleCandidateCollision(a_collider, ref collisionP, c, ref myCollisionStruct, ref toParent, ref handleGravity, ref dominatingGravity);
                    }
                }
            }
            else
            {
                foreach ( var item in m_layerList )
                {
                    List<Drawable> dList = item.ValueList;

                    foreach ( Drawable d in dList )
                    {
                        Collidable li = d as Collidable;
                        if ( li != null && li.Visible == true )
                        {
                            HandleCandidateCollision(a_collider, ref collisionP, li, ref myCollisionStruct, ref toParent, ref handleGravity, ref dominatingGravity);
                        }
                    }
                }
            }

            // A collider that no hit asked to parent is detached from any parent it had before.
            if ( toParent == false )
            {
                a_collider.Parent = null;
            }

            // Only colliders moved by a GravityPositionUpdater receive the result. While gravity
            // is suspended, the updater keeps its previous gravity vector.
            GravityPositionUpdater gpu = a_collider.PositionUpdater as GravityPositionUpdater;
            if ( gpu != null )
            {
                gpu.HandleGravity = handleGravity;
                if ( handleGravity )
                {
                    gpu.Gravity = dominatingGravity;
                }
            }
        }

        /// <summary>
        /// Collides one candidate and merges its result the same way the cluster loop does; the
        /// caller's struct is overwritten with it. The squared distance between world positions and
        /// the larger squared texture diagonal are computed, but with KUseRefSize false the
        /// condition always holds, so every candidate is collided.
        /// </summary>
        private void HandleCandidateCollision(Collider a_collider, ref Point collisionP, Collidable li, ref CollisionStruct myCollisionStruct, ref Boolean toParent, ref Boolean handleGravity, ref Vector2 dominatingGravity)
        {
            Point p = li.WorldPosition;
            Int32 deltaX = collisionP.X - p.X;
            Int32 deltaY = collisionP.Y - p.Y;
            Int32 sqrDist = deltaX * deltaX + deltaY * deltaY;
            Int32 sqrLC = li.PictureTex.Width * li.PictureTex.Width + li.PictureTex.Height * li.PictureTex.Height;
            Int32 sqrCC = a_collider.PictureTex.Width * a_collider.PictureTex.Width + a_collider.PictureTex.Height * a_collider.PictureTex.Height;
            Int32 refSize = MathHelper.Max(sqrLC, sqrCC);

            const Boolean KUseRefSize = false;
            if ( KUseRefSize == false || sqrDist <= refSize )
            {
                myCollisionStruct = li.Collide(a_collider);

                if ( myCollisionStruct.Collide )
                {
                    toParent |= myCollisionStruct.ToParent;

                    handleGravity &= myCollisionStruct.HandleGravity;
                    if ( handleGravity )
                    {
                        dominatingGravity = myCollisionStruct.Gravity;
                    }
                }
            }
        }

        public LayerDrawableList LayerObjectsList
        {
            get { return m_layerList; }
            set { m_layerList = value; }
        }

        public Color CollisionColor
        {
            get { return m_collisionColor; }
            set { m_collisionColor = value; }
        }

        public Texture2D collisionTex
        {
            get { return m_collisionTex; }
            set { m_collisionTex = value; }
        }

        public Color[] collisionTextureData
        {
            get { return m_collisionTextureData; }
            set { m_collisionTextureData = value; }
        }

        public Vector2 Gravity
        {
            get { return CollisionStruct.DefaultGravity; }
        }

        public ContentManager CurrentContentManager
        {
            get { return m_contentManager; }
            set { m_contentManager = value; }
        }

        public ClusterSet GlobalClusterSet
        {
            get { return m_globalClusterSet; }
            set { m_globalClusterSet = value; }
        }

        public HeroBase CurrentHero
        {
            get { return m_currentHero; }
        }

        /// <summary>
        /// Draws the level picture if it is loaded, then each layer in list order. The hero is
        /// drawn just before the first layer whose key is greater than CurrentHero.Layer, or after
        /// all layers if no key is greater. For example, with layer keys 0, 1, 3 and hero layer 1,
        /// the order is 0, 1, hero, 3. CurrentHero must be non-null, even when the list is empty.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, DisplayWindow a_displayWindow)
        {
            if ( PictureTex != null )
            {
                base.Draw(spriteBatch, a_displayWindow);
            }

            bool heroDrawn = false;
            foreach ( var item in m_layerList )
            {
                if ( !heroDrawn && ( (MultiMapItem<Drawable>)item ).Key > CurrentHero.Layer )
                {
                    m_currentHero.Draw(spriteBatch, a_displayWindow);
                    heroDrawn = true;
                }

                List<Drawable> dList = item.ValueList;

                foreach ( Drawable d in dList )
                {
                    d.Draw(spriteBatch, a_displayWindow);
                }
            }

            if ( !heroDrawn )
            {
                m_currentHero.Draw(spriteBatch, a_displayWindow);
            }
        }

        /// <summary>
        /// Updates the base and then every drawable in every layer. The hero is not updated here,
        /// and the method always returns true.
        /// </summary>
        public override bool Update(GameTime gameTime)
        {
            base.Update(gameTime);

            foreach ( var item in m_layerList )
            {
                List<Drawable> dList = item.ValueList;

                foreach ( Drawable d in dList )
                {
                    d.Update(gameTime);
                }
            }


            return true;
        }

        /// <summary>
        /// Only a collision with direction Down turns an A press into a jump test. The jump sound
        /// plays whatever TestAndHandleJump does.
        /// </summary>
        public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct)
        {
            if ( collisionStruct.Direction == ECollisionDirection.Down )
            {
                a_collider.TestAndHandleJump();
                PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.Jump);
            }
        }

        public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value)
        {

        }

        public virtual bool OnlyResolveAButtonIfHasBeenReleased()
        {
            return true;
        }

        /// <summary>
        /// Sizes the array to one Color per pixel and copies the texture into it. collisionTex must
        /// be assigned first, because the constructor leaves it null.
        /// </summary>
        public void ExtractTextureCollisionData()
        {
            m_collisionTextureData = new Color[m_collisionTex.Width * m_collisionTex.Height];
            m_collisionTex.GetData(m_collisionTextureData);
        }
    }
}
