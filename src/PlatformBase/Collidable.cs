/*
 * Gives a movable sprite a per-pixel collision mask, lets impacts carve it and tests it against a
 * Collider. The mask is a colour array loaded from a separate collision texture or derived from
 * the picture's alpha. Collide hands the collider to the attached collision updater and runs it
 * once with a placeholder game time. On a collision, the resulting CollisionStruct goes through
 * HandleContact and into the collider's list. HandleContact fires the optional contact trigger,
 * then lets the collider refuse a hit.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace PlatformBase
{
    public class Collidable : Movable
    {
        /// <summary>
        /// HitCollisionColor, blue, marks solid pixels, the same colour the picture-derived mask
        /// uses.
        /// </summary>
        public static Color NormalCollisionColor = Color.White;
        public static Color HitCollisionColor = Color.Blue;
        public static Color WaterColor = Color.Lime;
        public static Color AnchorColor = Color.Yellow;

        public Texture2D CollisionTex
        {
            get { return collisionTex; }
            set { collisionTex = value; }
        }
        public Color[] CollisionColorArray
        {
            get { return collisionColorArray; }
            set { collisionColorArray = value; }
        }
        public ICollisionUpdater CollisionUpdater
        {
            get { return collisionUpdater; }
            set { collisionUpdater = value; }
        }
        public ContactTrigger CurrentContactTrigger
        {
            get { return mCurrentContactTrigger; }
            set { mCurrentContactTrigger = value; }
        }

        public Collidable(ContentManager content, string pictureName, string collisionName)
            : base(content, pictureName)
        {
            // An empty name means no collision texture, so the mask is then built from the
            // picture.
            if (collisionName != string.Empty)
            {
                CollisionTex = content.Load<Texture2D>(collisionName);
            }
            ExtractCollisionColorArrayFromTexture();
        }
        public Collidable(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex)
            : base(content, a_pictureTex)
        {
            CollisionTex = a_collisionTex;
            ExtractCollisionColorArrayFromTexture();
        }
        /// <summary>
        /// The caller supplies a ready mask, so no extraction is done. The array must match the
        /// collision texture in size, or the picture when that texture is null.
        /// </summary>
        public Collidable(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray)
            : base(content, a_pictureTex)
        {
            CollisionTex = a_collisionTex;
            CollisionColorArray = a_collisionColorArray;
        }
        public virtual void ExtractCollisionColorArrayFromTexture()
        {
            if (CollisionTex != null)
            {
                CollisionColorArray = new Color[CollisionTex.Width * CollisionTex.Height];
                CollisionTex.GetData(CollisionColorArray);
            }
            else
            {
                // Alpha 0 maps to Transparent; any other pixel becomes blue, that is, solid.
                int size = PictureTex.Width * PictureTex.Height;
                Color[] colorArraySrc = new Color[size];
                PictureTex.GetData(colorArraySrc);
                
                CollisionColorArray = new Color[size];
                for (int i = 0; i < size; ++i)
                {
                    Color color = colorArraySrc[i];
                    if (color.A == 0)
                    {
                        CollisionColorArray[i] = Color.Transparent;
                    }
                    else
                    {
                        CollisionColorArray[i] = Color.Blue;
                    }
                }
            }
        }
        public virtual bool HandleContact(Collider a_collider, ref CollisionStruct a_collisionStruct)
        {
            if (CurrentContactTrigger != null)
            {
                CurrentContactTrigger.TryDo(a_collider, a_collisionStruct);
            }
            // A hit that the collider refuses makes this return false; a contact without a hit
            // returns true.
            if (a_collisionStruct.Hit && (false == a_collider.HandleHit(this)))
            {
                return false;
            }
            return true;
        }
        public override void Damage(Texture2D a_tex, Color[] a_impactTextureData, Point a_position)
        {
            base.Damage(a_tex, a_impactTextureData, a_position);

            int collisionWidth;
            int collisionHeight;
            // The mask has the size of the collision texture, or of the picture when there is
            // none.
            if (CollisionTex == null)
            {
                collisionWidth = PictureTex.Width;
                collisionHeight = PictureTex.Height;
            }
            else
            {
                collisionWidth = CollisionTex.Width;
                collisionHeight = CollisionTex.Height;
            }
            for (int xImpact = 0; xImpact < a_tex.Width; ++xImpact)
            {
                for (int yImpact = 0; yImpact < a_tex.Height; ++yImpact)
                {
                    // Transparent pixels of the impact texture are the ones that cut the mask.
                    // Each becomes black, which no longer matches the solid blue.
                    if ((a_impactTextureData[(yImpact * a_tex.Width) + xImpact]).A == 0)
                    {
                        int x = a_position.X + xImpact;
                        int y = a_position.Y + yImpact;
    
                        // For example, an impact at (10,5) with impact pixel (2,3) on a mask 64
                        // wide gives x 12, y 8 and pos 8*64+12 = 524. The x test stops pixels
                        // spilling into the next row, and the pos test drops rows above or below.
                        int pos = y * collisionWidth + x;
                        if (x >= 0 && x < collisionWidth && pos >= 0 && pos < CollisionColorArray.Length)
                        {
                            CollisionColorArray[pos] = Color.Black;
                        }
                    }
                }
            }
        }
        public virtual CollisionStruct Collide(Collider a_collider)
        {
            bool collide = false;
            // The updater must be a BaseCollisionUpdater, since the collider is passed in through
            // that type before Update runs.
            BaseCollisionUpdater bcu = collisionUpdater as BaseCollisionUpdater;
            bcu.CurrentCollider = a_collider;
            collide = CollisionUpdater.Update(Helper.ms_fakeGameTime);
            if (collide)
            {
                CollisionStruct cs;
                CollisionUpdater.GrabCollisionStruct(out cs);
                // The contact result is not used here. The struct returned is the updater's
                // current one, whether or not a collision happened.
                HandleContact(a_collider, ref cs);
                a_collider.AddCollisionStruct(CollisionUpdater.GetCollisionStruct());
            }
            return CollisionUpdater.GetCollisionStruct();
        }

        private Texture2D collisionTex;
        private Color[] collisionColorArray;
        private ICollisionUpdater collisionUpdater;
        private ContactTrigger mCurrentContactTrigger;
    }
}
