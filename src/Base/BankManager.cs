/*
 * Keeps track of the banks that are loaded and, once per frame, unloads the ones that ask for it
 * through IsBankToUnload, so a bank's drawables leave the level without the level checking them.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;

namespace Base
{
    public class BankManager
    {
        /// <summary>
        /// Banks loaded through this manager and not unloaded yet.
        /// </summary>
        private List<Bank> m_loadedBanks = new List<Bank>();

        public BankManager()
        {
        }

        /// <summary>
        /// Loads the bank and keeps it until it asks to be unloaded.
        /// </summary>
        public void Load(Bank a_bank)
        {
            a_bank.Load();
            m_loadedBanks.Add(a_bank);
        }

        public void Update(GameTime gameTime)
        {
            // Walks backwards so unloaded banks can be removed on the way.
            for (int i = m_loadedBanks.Count - 1; i >= 0; --i)
            {
                Bank iBank = m_loadedBanks[i];
                if (iBank.IsBankToUnload())
                {
                    iBank.Unload();
                    m_loadedBanks.RemoveAt(i);
                }
            }
        }
    }
}
