/*
 * A bank manager that holds a DynamicLevel for LevelBank to read at construction; replacing it
 * later does not change banks already built.
 */
using Microsoft.Xna.Framework.Content;
using Base;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class LevelBankManager : BankManager
    {
        private DynamicLevel m_currentLevel;

        public LevelBankManager(DynamicLevel a_level)
            : base()
        {
            m_currentLevel = a_level;
        }

        public DynamicLevel CurrentLevel
        {
            get { return m_currentLevel; }
            set { m_currentLevel = value; }
        }
    }
}
