/*
 * Keeps a bank manager's drawables in a layered list. Load and Unload with a drawable add and
 * remove single items, and Unload with no argument clears the list. The parameterless Load and
 * IsBankToUnload are virtual hooks that do nothing and return false here.
 */
using System.Collections.Generic;

namespace Base
{
    public class Bank
    {
        BankManager m_bankManager;

        LayerDrawableList m_list;

        public Bank(BankManager a_bankManager)
        {
            m_bankManager = a_bankManager;
            m_list = new LayerDrawableList();
        }

        public virtual void Unload()
        {
            m_list.Clear();
        }

        public virtual bool IsBankToUnload()
        {
            return false;
        }

        public virtual void Load()
        {

        }

        /// <summary>
        /// Passes the trait straight to the layer list.
        /// </summary>
        protected void TreatValues(Base.Collections.MultiMap<Drawable>.Trait a_trait)
        {
            LayerObjectsList.TreatValues(a_trait);

        }

        public virtual void Unload(Drawable a_drawable)
        {
            LayerObjectsList.Remove(a_drawable);
        }

        public void Load(Drawable a_drawable)
        {
            LayerObjectsList.Add(a_drawable);
        }


        public BankManager CurrentBankManager
        {
            get { return m_bankManager; }
        }

        public LayerDrawableList LayerObjectsList
        {
            get { return m_list; }
            set { m_list = value; }
        }
        
    }
}
