/*
 * A bank bound to a DynamicLevel. It copies the manager's current level when it is built, then
 * adds itself to that level on Load and removes itself on Unload, in each case before the base
 * bank logic runs.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Base;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class LevelBank : Bank
    {
        private DynamicLevel m_currentLevel;

        public LevelBank(LevelBankManager a_bankManager)
            : base(a_bankManager)
        {
            // The level is read once here, so the bank keeps this reference until CurrentLevel is
            // set on the bank itself.
            m_currentLevel = a_bankManager.CurrentLevel;
        }

        public override void Unload()
        {
            m_currentLevel.Remove(this);
            base.Unload();
        }

        public override void Load()
        {
            m_currentLevel.Add(this);
            base.Load();
        }

        public DynamicLevel CurrentLevel
        {
            get { return m_currentLevel; }
            set { m_currentLevel = value; }
        }
    }
}
