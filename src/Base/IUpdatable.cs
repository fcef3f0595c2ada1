using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Object updated once per frame.
    /// </summary>
    public interface IUpdatable
    {
        /// <summary>
        /// Returns true when the update changed something the caller must react to.
        /// </summary>
        bool Update(GameTime gameTime);
    }
}
