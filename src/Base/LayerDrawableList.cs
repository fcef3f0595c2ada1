/*
 * Keeps drawables in a MultiMap keyed by each drawable's Layer, so callers can add and remove one
 * without passing its layer. Removal uses the layer the drawable reports at the moment of the
 * call.
 */
using Base;
using Base.Collections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    public class LayerDrawableList : MultiMap<Drawable>
    {
        public LayerDrawableList() 
        {
        }

        public void Add(Drawable a_drawable) 
        { 
            Add(a_drawable.Layer, a_drawable);
        }

        public void Remove(Drawable a_drawable) 
        { 
            Remove(a_drawable.Layer, a_drawable);
        }
    }
}
