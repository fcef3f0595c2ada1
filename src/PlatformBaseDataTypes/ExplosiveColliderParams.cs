/*
 * Holds settings for a collidable that plays an explosion: texture names, per-frame duration and
 * frame count.
 */
using BaseDataTypes;
using Microsoft.Xna.Framework;

namespace PlatformBaseDataTypes
{
    public class ExplosiveColliderParams : CollidableParams
    {
        public string[] ExplosionTexNameList;
        public int      FrameLengthMs;
        public uint     NbFrames;
    }
}
