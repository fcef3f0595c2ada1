/*
 * A chaser whose pooled items are plain Movable sprites, all built from one picture name. It
 * stores the content manager and picture name so that AllocateItem can build each item. Create
 * constructs the chaser and then calls Initialize on it.
 */
using Base;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    public class MovableChaser : IChaser
    {
        ContentManager m_content;
        
        string m_pictureName;

        //NOTE : this constructor has to stay protected as we want the initialization to be performed, in Chaser.Create function
        protected MovableChaser(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater, string a_pictureName)
            : base(a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems, a_textureUpdater)
        {
            m_content = a_content;
            
            m_pictureName = a_pictureName;
        }

        //Function that allocates the chaser (static constructor)
        static public MovableChaser Create(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater, string a_pictureName)
        {
            MovableChaser chaser = new MovableChaser(a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems, a_textureUpdater, a_pictureName);
            chaser.Initialize();

            return chaser;
        }


        public override Movable AllocateItem()
        {
            // Each call builds a new Movable from the stored content manager and picture name.
            return new Movable(m_content, m_pictureName);
        }
    }
}
