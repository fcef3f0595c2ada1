/*
 * Defines plain data types: two status enums and a chain of parameter classes in which
 * CollidableParams extends MovableParams, which extends DrawableParams, so a collidable object
 * carries a texture name, a position and a collision texture name.
 */
using Microsoft.Xna.Framework;

namespace BaseDataTypes
{
    public enum EMarketStatus
    {
        Uninit = 0,
        Trial = 1,
        Game = 2
    }

    public enum VolumeStates
    {
        Off = 0,
        On = 1
    }

    public class DrawableParams
    {
        public string TexName;
    }

    public class ITextureUpdaterParams
    {
        public ITextureUpdaterParams() { }
    }

    /// <summary>
    /// Being a class, an instance is passed by reference, so every holder of the same instance sees
    /// changes to MyBool.
    /// </summary>
    public class BoolClass
    {
        public BoolClass() { }
        public bool MyBool;
    }

    public class IntClass
    {
        public IntClass() { }
        public int MyInt;
    }

    public class MovableParams : DrawableParams
    {
        public MovableParams() { }
        public Vector2 MyPosition;
    }

    public class CollidableParams : MovableParams
    {
        public CollidableParams() { }
        public string ColTexName;
    }
}
