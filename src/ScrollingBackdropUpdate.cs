/*
 * Scrolling half of ScrollingBackdrop: the two tiles move left by m_speed pixels per millisecond,
 * side by side, and a tile that has left the screen on the left is put back right after the other
 * one, so the pair covers the width endlessly.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal sealed partial class ScrollingBackdrop
{
    public void Update(GameTime gameTime)
    {
        float iDistance = m_speed * (float)gameTime.ElapsedGameTime.TotalMilliseconds;
        m_scroll1 -= iDistance;
        m_scroll2 -= iDistance;

        if (m_scroll1 <= -m_rect1.Width)
        {
            m_scroll1 = m_scroll2 + m_rect2.Width;
        }
        if (m_scroll2 <= -m_rect2.Width)
        {
            m_scroll2 = m_scroll1 + m_rect1.Width;
        }

        m_rect1.X = (int)m_scroll1;
        m_rect2.X = (int)m_scroll2;
    }

    public Texture2D getSource1
    {
        get { return m_texture1; }
    }

    /// <summary>
    /// The one-texture constructor leaves m_texture2 unset: both tiles then show m_texture1.
    /// </summary>
    public Texture2D getSource2
    {
        get { return m_texture2 != null ? m_texture2 : m_texture1; }
    }

    public Rectangle Position1
    {
        get { return m_rect1; }
    }

    public Rectangle Position2
    {
        get { return m_rect2; }
    }
}
