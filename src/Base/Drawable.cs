/*
 * Wraps one texture as a drawable element placed in scene coordinates, moved by an offset and
 * optionally rotated and tinted. Each frame, Update lets an optional visibility updater and an
 * optional texture updater change what is shown. Draw then adds Offset to SpriteRectangle and asks
 * the DisplayWindow to turn that scene rectangle into a screen rectangle. It skips the draw when
 * nothing of the sprite is on screen. When an updater is attached it owns that state, so Visible
 * and PictureTex read and write through it instead of the local fields. Subclasses choose rotation
 * by overriding HasRotationScope and react to visibility through OnVisibilityChanged.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Base
{
    /// <summary>
    /// Base class that encapsulate drawable element
    /// </summary>
    public class Drawable : Pooled, IUpdatable
    {
        /// <summary>
        /// Picture texture.
        /// </summary>
        private Texture2D           m_pictureTex;

        /// <summary>
        /// Picture dimension
        /// </summary>
        protected Rectangle         m_spriteRectangle;

        /// <summary>
        /// SpriteRectangle after update by logical game.
        /// </summary>
        private Rectangle m_offsetedSpriteRectangle;

        /// <summary>
        /// The angle of rotation coordinaite scene.
        /// </summary>
        private float                m_rotation;

        /// <summary>
        /// Point of rotation picture 
        /// the specified point is relative to size of picture.
        /// (0,0) <=> (Top left, Top), (Width,0) <=> (Right Top, Right, Height)
        /// (m_spriteRectangle.Width / 2, m_spriteRectangle.Height / 2) <-> Center
        /// </summary>
        private Point               m_rotationCenter;

        /// <summary>
        /// Effect on texture
        /// </summary>
        private SpriteEffects       m_currentEffect;

        /// <summary>
        /// Tint color, default white.
        /// </summary>
        private Color               m_currentColor = Color.White;

        /// <summary>
        /// Boolean to manage picture visibility
        /// </summary>
        private Boolean             m_visible = true;

        /// <summary>
        /// Boolean to manage if it can be drawn
        /// </summary>
        private Boolean             m_drawn = true;

        /// <summary>
        /// Offset of the object
        /// </summary>
        private Point               m_offsetPosition = Point.Zero;

        /// <summary>
        /// Updater for visibility management.
        /// </summary>
        private IVisibilityUpdater  m_visibilityUpdater;
        /// <summary>
        /// Updater for Texture management.
        /// </summary>
        private ITextureUpdater     m_textureUpdater;

        /// <summary>
        /// Layer used to sort drawable elements during drawing.
        /// </summary>
        private int					m_layer = -1;

        /// <summary>
        /// Base constructor for a drawable element.
        /// </summary>
        /// <param name="content">
        /// To load resource
        /// </param>
        /// <param name="pictureName">
        /// Picture name to load
        /// </param>
        public Drawable( ContentManager content, string pictureName )
        {
            // With a null name nothing is loaded, so the texture stays null and both rectangles
            // stay empty until a subclass or caller sets them.
            if ( pictureName != null )
            {
                // TextureUpdater is still null during construction, so this assignment lands in
                // m_pictureTex.
                PictureTex = content.Load<Texture2D>( pictureName );
                // The sprite starts at the scene origin with the texture's own pixel size; a 64x32
                // texture gives (0,0,64,32).
                m_spriteRectangle = new Rectangle( 0, 0, PictureTex.Width, PictureTex.Height );
                // Seeds the width and height of the drawn rectangle; Draw later overwrites only
                // its X and Y.
                m_offsetedSpriteRectangle = m_spriteRectangle;
            }
        }

        /// <summary>
        /// Base constructor for drawable element
        /// that share picture.
        /// </summary>
        /// <param name="content">
        /// To  load resource
        /// </param>
        /// <param name="a_pictureTex">
        /// Texture to load
        /// </param>
        public Drawable( ContentManager content, Texture2D a_pictureTex )
        {
            // The shared texture must be non-null, because its Width and Height are read next.
            PictureTex = a_pictureTex;
            m_spriteRectangle = new Rectangle( 0, 0, PictureTex.Width, PictureTex.Height );
            m_offsetedSpriteRectangle = m_spriteRectangle;
        }

        /// <summary>
        /// Define rotation center.
        /// </summary>
        public virtual bool HasRotationScope()
        {
            // Returning false makes Draw ignore Rotation and RotationCenter and apply
            // CurrentSpriteEffects; subclasses return true to take the rotated path.
            return false;
        }

        /// <summary>
        /// Update the drawable object.
        /// Return true if the direct draw of texture / pan texture
        /// need to be called after the draw.
        /// </summary>
        public virtual bool Update( GameTime gameTime )
        {
            //Do visibility update if any class need it.
            Boolean iVisibilityNeedToBeUpdate = false;
            // Without an updater, visibility stays whatever was last set through Visible.
            if ( VisibilityUpdater != null )
            {
                // The updater's result says whether visibility changed this frame, and it also
                // feeds the return value.
                iVisibilityNeedToBeUpdate = VisibilityUpdater.Update( gameTime );
                if ( iVisibilityNeedToBeUpdate == true )
                {
                    // Going through the setter writes the same value back to the updater and fires
                    // OnVisibilityChanged.
                    Visible = VisibilityUpdater.GetVisibility();
                }
            }

            //Do texture update if any class need it.
            Boolean iNeedDirectDraw = false;
            if ( TextureUpdater != null )
            {
                // The updater's result both triggers the texture refresh and makes the method
                // report true.
                iNeedDirectDraw = TextureUpdater.Update( gameTime );
                if ( iNeedDirectDraw == true )
                {
                    // Assigning through PictureTex hands the texture back to the updater via
                    // SetTexture, since the getter and the setter both route to it when it exists.
                    PictureTex = TextureUpdater.GetTexture();
                }
            }

            // True when either updater reported a change; a visibility change with no texture
            // change still returns true.
            return iVisibilityNeedToBeUpdate || iNeedDirectDraw;
        }

        /// <summary>
        /// Draw the drawable texture.
        /// </summary>
        /// <param name="spriteBatch">
        /// SpriteBatch to draw.
        /// </param>
        public virtual void Draw( SpriteBatch spriteBatch, DisplayWindow a_displayWindow )
        {
            // Drawn is separate from the updater-driven visibility, so drawing can be switched off
            // without touching the Visible state.
            if ( Visible == false || Drawn == false ) return;

            //Apply Offset.
            OffsetedSpriteRectangleX = SpriteRectangle.X + Offset.X;
            // X and Y are recomputed on every draw as SpriteRectangle plus Offset. SpriteRectangle
            // at (100,50) with Offset (10,-5) draws at (110,45). Width and height keep their last
            // value in OffsetedSpriteRectangle.
            OffsetedSpriteRectangleY = SpriteRectangle.Y + Offset.Y;

            bool iHasRotationScope = HasRotationScope();
            Rectangle iDestinationRectangle;
            // The window reports whether the offset rectangle is on screen and gives the
            // screen-space destination; the rotation flag is passed along to it.
            bool iSpriteRectangleIntersect = a_displayWindow.TransformSpriteRectangle( OffsetedSpriteRectangle, out iDestinationRectangle, iHasRotationScope );
            if ( iSpriteRectangleIntersect == false ) return;

            if ( iHasRotationScope == false )
            {
                // Unrotated path: zero rotation, origin at the top left, and CurrentSpriteEffects
                // applied for flipping.
                spriteBatch.Draw( PictureTex, iDestinationRectangle, null, TintColor, 0, Vector2.Zero, CurrentSpriteEffects, 1f );
            }
            else
            {
                // The origin is RotationCenter in texture pixels, so the sprite turns by Rotation
                // radians around that point; CurrentSpriteEffects is not applied on this path.
                spriteBatch.Draw( PictureTex, iDestinationRectangle, null, TintColor, m_rotation, new Vector2( RotationCenter.X, RotationCenter.Y ), SpriteEffects.None, 1f );
            }
        }

        /// <summary>
        /// Called after every Visible assignment, including the one made from Update, even when the
        /// value did not change.
        /// </summary>
        public virtual void OnVisibilityChanged()
        { }

        /// <summary>
        /// Expects TextureUpdater to be a DamageTextureUpdater; only the texture and the position
        /// are passed on to it.
        /// </summary>
        public virtual void Damage( Texture2D a_tex, Color[] a_impactTextureData, Point a_position )
        {
            DamageTextureUpdater iUpdater = TextureUpdater as DamageTextureUpdater;
            iUpdater.Damage( a_tex, a_position );
        }

        /// <summary>
        /// Picture to draw.
        /// </summary>
        public Texture2D PictureTex
        {
            get
            {
                // Once a texture updater is attached it becomes the source of the picture, and
                // m_pictureTex is no longer read.
                if ( TextureUpdater != null )
                {
                    return TextureUpdater.GetTexture();
                }

                return m_pictureTex;
            }
            set
            {
                // Setting with an updater attached leaves m_pictureTex untouched, so detaching the
                // updater later shows the older field texture again.
                if ( TextureUpdater != null )
                {
                    TextureUpdater.SetTexture( value );
                }
                else
                {
                    m_pictureTex = value;
                }
            }
        }

        /// <summary>
        /// Rectangle in scene coordinate to display.
        /// </summary>
        public Rectangle SpriteRectangle
        {
            get { return m_spriteRectangle; }
            set { m_spriteRectangle = value; }
        }

        /// <summary>
        /// Screen-ready rectangle that Draw rebuilds from SpriteRectangle plus Offset; an X or Y
        /// set here lasts only until the next Draw.
        /// </summary>
        public Rectangle OffsetedSpriteRectangle
        {
            get{ return m_offsetedSpriteRectangle; }
            set{ m_offsetedSpriteRectangle = value; }
        }

        /// <summary>
        /// X position of texture to draw.
        /// </summary>
        public int OffsetedSpriteRectangleX
        {
            get { return m_offsetedSpriteRectangle.X; }
            set { m_offsetedSpriteRectangle.X = value; }
        }

        /// <summary>
        /// Y position of texture to draw.
        /// </summary>
        public int OffsetedSpriteRectangleY
        {
            get { return m_offsetedSpriteRectangle.Y; }
            set { m_offsetedSpriteRectangle.Y = value; }
        }

        /// <summary>
        /// Rotation angle.
        /// </summary>
        public float Rotation
        {
            get { return m_rotation; }
            set { m_rotation = value; }
        }

        /// <summary>
        /// Rotation Point in texture coordinate 
        /// It is relative to point (0,0) which is the top left of texture.
        /// So to make rotate around the center of a texture it must be the 
        /// Width / 2, Height / 2
        /// </summary>
        public Point RotationCenter
        {
            get { return m_rotationCenter; }
            // Only subclasses set it, and it takes effect only when HasRotationScope returns true.
            protected set { m_rotationCenter = value; }
        }

        /// <summary>
        /// Effect to apply on drawable element.
        /// </summary>
        public SpriteEffects CurrentSpriteEffects
        {
            get { return m_currentEffect; }
            set { m_currentEffect = value; }
        }

        /// <summary>
        /// Tint color of drawn drawable element.
        /// </summary>
        public Color TintColor
        {
            get { return m_currentColor; }
            set { m_currentColor = value; }
        }

        /// <summary>
        /// Boolean to know if drawable element is visible.
        /// </summary>
        public Boolean Visible
        {
            get
            {
                // As with PictureTex, an attached updater overrides m_visible.
                if ( VisibilityUpdater != null )
                {
                    return VisibilityUpdater.GetVisibility();
                }
                return m_visible;
            }
            set
            {
                if ( VisibilityUpdater != null )
                {
                    VisibilityUpdater.SetVisibility( value );
                }
                else
                {
                    m_visible = value;
                }
                // Fires on every set, even when the value did not change.
                OnVisibilityChanged();
            }
        }
        
        /// <summary>
        /// Boolean to know if drawable element is dawn during Draw call.
        /// </summary>
        public Boolean Drawn
        {
            get { return m_drawn; }
            set { m_drawn = value; }
        }

        /// <summary>
        /// Object offset used to move an element.
        /// </summary>
        public Point Offset
        {
            // Added to SpriteRectangle at each Draw, so moving an element by Offset leaves its
            // scene rectangle unchanged.
            get { return m_offsetPosition; }
            set { m_offsetPosition = value; }
        }

        /// <summary>
        /// Get and set visibility Updater.
        /// </summary>
        public IVisibilityUpdater VisibilityUpdater
        {
            get { return m_visibilityUpdater; }
            set { m_visibilityUpdater = value; }
        }

        /// <summary>
        /// Get and set texture updater.
        /// </summary>
        public ITextureUpdater TextureUpdater
        {
            get { return m_textureUpdater; }
            set { m_textureUpdater = value; }
        }

        /// <summary>
        /// Returns the z layer of the object.
        /// </summary>
        public int Layer
        {
            // Defaults to -1 until set; this class only stores it for code that sorts drawables.
            get { return m_layer; }
            set { m_layer = value; }
        }

    }
}
