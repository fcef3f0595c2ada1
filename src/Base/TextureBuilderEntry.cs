/*
 * Holds one draw entry: a texture index, a source rectangle, an offset from a destination point, a
 * scale and a tint colour.
 */
using Microsoft.Xna.Framework;
namespace Base
{
public struct TextureBuilderEntry
{
	public int TexIndex;
	public Rectangle SourceRectangle;
	public Vector2 DestOffset;
	public Color TexColor;
	public float Scale;

	#region Constructor
	public TextureBuilderEntry(int a_texIndex, Rectangle a_sourceRectangle, Vector2 a_destOffset, float a_scale, Color a_texColor)
	{
		TexIndex = a_texIndex;
		SourceRectangle = a_sourceRectangle;
		DestOffset = a_destOffset;
		TexColor = a_texColor;
		Scale = a_scale;
	}
	#endregion
}
}
