/*
 * A level whose content can change at run time: banks of layered drawables are merged into, or
 * removed from, the level's own layer map. Each update first runs the bank manager, then the
 * normal level update.
 */
using System.Collections.Generic;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;


namespace PlatformBase
{
    public class DynamicLevel : LevelBase
    {
        public DynamicLevel(ContentManager content, string pictureName, string collisionName,
            HeroBase a_hero, int a_clusterSetCellWidth, int a_clusterSetCellHeight, int a_clusterSetWidth, int a_clusterSetHeight,
            bool a_clusterSetPooledStruct, LevelBankManager a_bankManager)
            : base(content, pictureName, collisionName, a_hero,
                    a_clusterSetCellWidth, a_clusterSetCellHeight, a_clusterSetWidth, a_clusterSetHeight, a_clusterSetPooledStruct)
        {
            m_bankManager = a_bankManager;
        }
        public LevelBankManager CurrentBankManager { get { return this.m_bankManager; } set { m_bankManager = value; } }
        
        /// <summary>
        /// Both layer lists must be Base.Collections.MultiMap&lt;Base.Drawable&gt;, since each is
        /// cast to that type; Remove does the same.
        /// </summary>
        public void Add(LevelBank a_bank)
        {
            ((Base.Collections.MultiMap<Base.Drawable>)LayerObjectsList).Merge((Base.Collections.MultiMap<Base.Drawable>)a_bank.LayerObjectsList);
        }
        public void Remove(LevelBank a_bank)
        {
            ((Base.Collections.MultiMap<Base.Drawable>)LayerObjectsList).Remove((Base.Collections.MultiMap<Base.Drawable>)a_bank.LayerObjectsList);
        }

        public override bool Update(GameTime gameTime)
        {
            // The bank manager runs before the base update. The base result is ignored, and true
            // is always returned.
            m_bankManager.Update(gameTime);
            base.Update(gameTime);
            return true;
        }

        LevelBankManager m_bankManager;
    }
}
