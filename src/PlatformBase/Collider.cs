/*
 * Defines CollisionStruct, a record of one contact: what was hit, from which side, the colour met,
 * gravity handling and whether it counts as a hit. It also defines Collider, a Collidable that
 * gathers those records. A Collider builds four probe rows just outside its mask edges and an
 * outline of the topmost and bottommost solid pixel in each column. It turns raw input into a
 * facing through InputX and InputY. Contacts arrive through AddCollisionStruct, which drops
 * duplicates, and stay listed until ClearCollisionStructList is called.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace PlatformBase
{
    /// <summary>
    /// A class, so instances are shared by reference: Set or Reset on a stored entry changes it
    /// wherever it is held.
    /// </summary>
    public class CollisionStruct : System.Collections.Generic.IComparer<CollisionStruct>
    {
        /// <summary>
        /// Y grows downward in screen space, so positive Y pulls down.
        /// </summary>
        public static Vector2 DefaultGravity = new Vector2(0.0f, 15.0f);
        public bool Collide;
        public Collidable Object;
        public ECollisionDirection Direction;
        public Color CollisionColor;
        public bool ToParent;
        public bool HandleGravity;
        public Vector2 Gravity;
        public bool Hit;

        /// <summary>
        /// Compares all eight fields one by one, rather than by reference.
        /// </summary>
        public static bool operator ==(CollisionStruct a_cs1, CollisionStruct a_cs2)
        {
            return a_cs1.Collide == a_cs2.Collide 
                && a_cs1.Object == a_cs2.Object  
                && a_cs1.Direction == a_cs2.Direction 
                && a_cs1.CollisionColor == a_cs2.CollisionColor 
                && a_cs1.ToParent == a_cs2.ToParent 
                && a_cs1.HandleGravity == a_cs2.HandleGravity 
                && a_cs1.Gravity == a_cs2.Gravity 
                && a_cs1.Hit == a_cs2.Hit;
        }
        public override bool Equals(object o)
        {
            return this == (CollisionStruct)o;
        }
        public static bool operator !=(CollisionStruct a_cs1, CollisionStruct a_cs2)
        {
            return !(a_cs1 == a_cs2);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Returns only 0 for field-wise equal and -1 otherwise, so it acts as an equality test, as
        /// AddCollisionStruct uses it, and not as a sort order.
        /// </summary>
        public int Compare(CollisionStruct a_cs1, CollisionStruct a_cs2)
        {
            bool isEqual = (a_cs1.Collide == a_cs2.Collide
                && a_cs1.Object == a_cs2.Object
                && a_cs1.Direction == a_cs2.Direction
                && a_cs1.CollisionColor == a_cs2.CollisionColor
                && a_cs1.ToParent == a_cs2.ToParent
                && a_cs1.HandleGravity == a_cs2.HandleGravity
                && a_cs1.Gravity == a_cs2.Gravity
                && a_cs1.Hit == a_cs2.Hit);
            if (isEqual)
            {
                return 0;
            }
            return -1;
        }
        public void Reset()
        {
            Collide = false;
            Object = null;
            Direction = ECollisionDirection.None;
            CollisionColor = Color.Transparent;
            ToParent = false;
            HandleGravity = true;
            Gravity = CollisionStruct.DefaultGravity;
            Hit = false;
        }
        /// <summary>
        /// Leaves ToParent, HandleGravity, Gravity and Hit as they were, so call Reset first when a
        /// clean record is needed.
        /// </summary>
        public void Set(bool a_collide,
                        Collidable a_collidable,
                        ECollisionDirection a_direction,
                        ref Color a_color)
        {
            Collide = a_collide;
            Object = a_collidable;
            Direction = a_direction;
            CollisionColor = a_color;
        }
        public void SetHit(bool a_hit)
        {
            Hit = a_hit;
        }
    }
    public class Collider : Collidable
    {
        public List<CollisionStruct> CollisionStructList
        {
            get { return collisionStructList; }
        }
        public bool IsColliding
        {
            get { return isColliding; }
            set { isColliding = value; }
        }
        public Point[] RowUp
        {
            get { return rowUp; }
            set { rowUp = value; }
        }
        public Point[] RowDown
        {
            get { return rowDown; }
            set { rowDown = value; }
        }
        public Point[] RowLeft
        {
            get { return rowLeft; }
            set { rowLeft = value; }
        }
        public Point[] RowRight
        {
            get { return rowRight; }
            set { rowRight = value; }
        }
        public List<Point> OutlinePixelList
        {
            get { return outlinePixelList; }
            set { outlinePixelList = value; }
        }
        public Texture2D ImpactTex
        {
            get { return impactTex; }
            set { impactTex = value; }
        }
        public Color[] ImpactTextureData
        {
            get { return impactTextureData; }
            set { impactTextureData = value; }
        }
        public static int NeutralZoneOffset_s
        {
            get { return ms_neutralZoneOffset; }
            set { ms_neutralZoneOffset = value; }
        }
        public float InputX
        {
            get { return inputX; }
            // Inputs within 0.1 of zero keep the previous horizontal facing, so a released stick
            // does not turn the character.
            set
            {
                inputX = value;
                if (inputX > 0.1f)
                {
                    m_hor = EHor.Right;
                }
                else if (inputX < -0.1f)
                {
                    m_hor = EHor.Left;
                }
            }
        }
        public float InputY
        {
            get { return inputY; }
            // Reads inputX, so InputX must be set first, as HandleEntry does. Up means Y exceeds
            // half the size of X, and Down means Y is below minus that. For example, X 1 with Y
            // 0.3 gives None because 0.5 > 0.3. X 0 with Y 0 matches no branch and keeps the
            // previous value, as does Y equal in size to half of X.
            set
            {
                inputY = value;
                if (inputY > Math.Abs(inputX * 0.5f))
                {
                    vert = EVert.Up;
                }
                else if (inputY < -Math.Abs(inputX) * 0.5f)
                {
                    vert = EVert.Down;
                }
                else if ((Math.Abs(inputX) * 0.5f) > Math.Abs(inputY))
                {
                    vert = EVert.None;
                }
            }
        }

        public EVert Vert { get { return vert; } }
        public EHor Hor { get { return m_hor; } }
        public Vector2 Direction
        {
            // Vertical facing wins over horizontal; down is +Y in screen space.
            get
            {
                if (Vert == EVert.Down)
                {
                    return vertBottom;
                }
                else if (Vert == EVert.Up)
                {
                    return vertTop;
                }
                else if (Hor == EHor.Left)
                {
                    return horiLeft;
                }
                else
                {
                    return horiRight;
                }
            }
        }
        public Collider(ContentManager content, string pictureName, string collisionName, string impactName)
            : base(content, pictureName, collisionName)
        {
            Init(content, impactName);
        }
        /// <summary>
        /// Init runs after the Collidable constructor, so the mask array already exists for the
        /// outline scan.
        /// </summary>
        public Collider(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, string a_impactName)
            : base(content, a_pictureTex, a_collisionTex, a_collisionColorArray)
        {
            Init(content, a_impactName);
        }

        protected EHor m_hor = EHor.Right;
        private static Vector2 vertBottom = new Vector2(0, 1);
        private static Vector2 vertTop = new Vector2(0, -1);
        private static Vector2 horiLeft = new Vector2(-1, 0);
        private static Vector2 horiRight = new Vector2(1, 0);

        /// <summary>
        /// The number of pixels at each end of an edge that are left out of the probe rows. It is
        /// static and shared by every Collider, and rows built earlier are not rebuilt when it
        /// changes.
        /// </summary>
        private static int ms_neutralZoneOffset = 3;

        private void Init(ContentManager content, string impactName)
        {
            collisionStructList = new List<CollisionStruct>();
            isColliding = false;

            InitCollisionRows();
            InitOutline();
            ImpactTex = null;
            if (impactName.Length != 0)
            {
                ImpactTex = content.Load<Texture2D>(impactName);
                ExtractImpactData();
            }
        }
        public void InitCollisionRows()
        {
            // Without a collision texture, the collision array was made from the picture.
            Texture2D collisionTex = CollisionTex != null ? CollisionTex : PictureTex;
            // For example, width 20 with offset 3 gives 14 probes, x 3 to 16. A texture exactly
            // twice the offset wide gives empty rows; a narrower one gives a negative size, and
            // the allocation throws.
            int effectiveWidth = collisionTex.Width - 2 * ms_neutralZoneOffset;
            int effectiveHeight = collisionTex.Height - 2 * ms_neutralZoneOffset;
            RowUp = new Point[effectiveWidth];
            for (int i = ms_neutralZoneOffset; i <= collisionTex.Width - 1 - ms_neutralZoneOffset; ++i)
            {
                RowUp[i - ms_neutralZoneOffset].X = i;
                // Y -1 is the row just above the mask. RowDown, RowLeft and RowRight likewise sit
                // one pixel beyond the other edges.
                RowUp[i - ms_neutralZoneOffset].Y = -1;
            }
            RowDown = new Point[effectiveWidth];
            for (int i = ms_neutralZoneOffset; i <= collisionTex.Width - 1 - ms_neutralZoneOffset; ++i)
            {
                RowDown[i - ms_neutralZoneOffset].X = i;
                RowDown[i - ms_neutralZoneOffset].Y = collisionTex.Height;
            }
            RowLeft = new Point[effectiveHeight];
            for (int i = ms_neutralZoneOffset; i <= collisionTex.Height - 1 - ms_neutralZoneOffset; ++i)
            {
                RowLeft[i - ms_neutralZoneOffset].X = -1;
                RowLeft[i - ms_neutralZoneOffset].Y = i;
            }
            RowRight = new Point[effectiveHeight];
            for (int i = ms_neutralZoneOffset; i <= collisionTex.Height - 1 - ms_neutralZoneOffset; ++i)
            {
                RowRight[i - ms_neutralZoneOffset].X = collisionTex.Width;
                RowRight[i - ms_neutralZoneOffset].Y = i;
            }
        }
        public void InitOutline()
        {
            OutlinePixelList = new List<Point>();
            Texture2D collisionTex = CollisionTex != null ? CollisionTex : PictureTex;
            Color[] array = CollisionColorArray;
            for (int x = 0; x < collisionTex.Width; ++x)
            {
                int yMin = -1;
                int yMax = -1;
                for (int y = 0; y < collisionTex.Height; ++y)
                {
                    // Indexing uses this texture's width, so the mask must have been built from
                    // the same texture.
                    Color color = array[(y * collisionTex.Width) + x];
                    if (color != Collidable.HitCollisionColor)
                    {
                        continue;
                    }
                    // The first solid pixel in the column becomes the top, and every later one
                    // overwrites the bottom, leaving the lowest. For example, solid pixels at y 2
                    // to 9 in column 5 add (5,2) and (5,9); a single solid pixel adds only the top
                    // point.
                    if (yMin == -1)
                    {
                        yMin = y;
                    }
                    else
                    {
                        yMax = y;
                    }
                }
                if (yMin != -1)
                {
                    OutlinePixelList.Add(new Point(x, yMin));
                }
                if (yMax != -1)
                {
                    OutlinePixelList.Add(new Point(x, yMax));
                }
            }
        }
        public void ClearCollisionStructList()
        {
            collisionStructList.Clear();
        }
        public void AddCollisionStruct(CollisionStruct a_collisionStruct)
        {
            // A linear search with field-wise comparison, so a contact equal to one already listed
            // is dropped even if it is a different instance.
            for (int i = 0; i < collisionStructList.Count; ++i)
            {
                if (0 == a_collisionStruct.Compare(a_collisionStruct, collisionStructList[i]))
                {
                    return;
                }
            }
            collisionStructList.Add(a_collisionStruct);
        }
        /// <summary>
        /// Needs impactTex loaded; Init calls this only when an impact name is given.
        /// </summary>
        public void ExtractImpactData()
        {
            ImpactTextureData = new Color[impactTex.Width * impactTex.Height];
            impactTex.GetData(ImpactTextureData);
        }
        /// <summary>
        /// By default every hit is accepted; returning false makes Collidable.HandleContact report
        /// failure.
        /// </summary>
        public virtual bool HandleHit(Collidable a_collidable)
        {
            return true;
        }
        public virtual bool TestAndHandleJump()
        {
            return false;
        }
        public virtual bool TestAndHandleBigJump(float a_injectedVerticalSpeed)
        {
            return false;
        }
        public virtual void HandleSpeedInjection(Vector2 a_injectedSpeed)
        {
        }
        public virtual bool ParentOnDownCollision()
        {
            return true;
        }
        /// <summary>
        /// Sets X before Y because the vertical facing test reads the horizontal input.
        /// </summary>
        public virtual void HandleEntry(float a_moveX, float a_moveY, float a_gameTimeDelta)
        {
            InputX = a_moveX;
            InputY = a_moveY;
        }

        List<CollisionStruct> collisionStructList;
        bool isColliding;
        Point[] rowUp;
        Point[] rowDown;
        Point[] rowLeft;
        Point[] rowRight;
        List<Point> outlinePixelList;
        Texture2D impactTex;
        Color[] impactTextureData;
        float inputX;
        float inputY;
        EVert vert;
    }
}
