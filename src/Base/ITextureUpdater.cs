using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Owns the texture of a Drawable; Update returns true when the texture has to be read again.
    /// </summary>
    public interface ITextureUpdater : IUpdatable
    {
        Texture2D GetTexture();

        void SetTexture(Texture2D a_texture);
    }
}
