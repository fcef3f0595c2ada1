namespace Base
{
    /// <summary>
    /// A cheat that a gameplay screen has switched on; it acts on the scene it enters.
    /// </summary>
    public class CheatManager
    {
        public virtual void EnterScene(GameplayScreen a_screen)
        {
        }
    }
}
