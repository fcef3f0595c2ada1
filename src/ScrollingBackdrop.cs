/*
 * Sets up two side-by-side tiles at one vertical position, with the second placed one
 * first-texture width to the right. The scroll offsets start at those same x positions, alongside
 * a speed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal sealed partial class ScrollingBackdrop
{
    private Texture2D m_texture1;
    private Texture2D m_texture2;
    private float m_scroll1;
    private float m_scroll2;
    private float m_speed;
    private Rectangle m_rect1;
    private Rectangle m_rect2;

    /// <summary>
    /// Single-texture form: both rectangles use the one texture's size, and m_texture2 is left
    /// unset.
    /// </summary>
    public ScrollingBackdrop(Texture2D a_texture, float a_speed, int a_y)
    {
        m_texture1 = a_texture;
        m_rect1 = new Rectangle(0, a_y, m_texture1.Width, m_texture1.Height);
        m_rect2 = new Rectangle(m_texture1.Width, a_y, m_texture1.Width, m_texture1.Height);
        m_speed = a_speed;
        m_scroll1 = 0f;
        m_scroll2 = m_texture1.Width;
    }

    public ScrollingBackdrop(Texture2D a_texture1, Texture2D a_texture2, float a_speed, int a_y)
    {
        m_texture1 = a_texture1;
        m_texture2 = a_texture2;
        m_rect1 = new Rectangle(0, a_y, m_texture1.Width, m_texture1.Height);
        // The second rectangle takes its own texture's size, but its x position comes from the
        // first texture's width.
        m_rect2 = new Rectangle(m_texture1.Width, a_y, m_texture2.Width, m_texture2.Height);
        m_speed = a_speed;
        m_scroll1 = 0f;
        m_scroll2 = m_texture1.Width;
    }
}
