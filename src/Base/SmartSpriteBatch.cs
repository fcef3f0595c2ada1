/*
 * Adds drawing calls that rescale their inputs to the current viewport. Each multiplies the
 * position, and the scale or destination rectangle, by the width and height ratios Helper reports
 * for the viewport, then calls the ordinary SpriteBatch method. They can be mixed with normal Draw
 * calls inside the same Begin and End pair.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    public class SmartSpriteBatch : SpriteBatch
    {
        public SmartSpriteBatch(GraphicsDevice graphicsDevice)
            : base(graphicsDevice)
        {
        }

        public void ScaledDraw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            base.Draw(texture, Helper.ScaleRectangleToScreen(destinationRectangle, base.GraphicsDevice.Viewport), color);
        }

        public void ScaledDraw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            float x = Helper.GetWidthResolutionRatio(base.GraphicsDevice.Viewport);
            float y = Helper.GetHeightResolutionRatio(base.GraphicsDevice.Viewport);

            // Example with ratios 1.5 and 1.25: position (100, 40) becomes (150, 50) and scale (1,
            // 1) becomes (1.5, 1.25).
            position.X = position.X * x;
            position.Y = position.Y * y;
            scale.X = scale.X * x;
            scale.Y = scale.Y * y;

            base.Draw(texture, position, sourceRectangle, color, rotation, origin, scale, effects, layerDepth);
        }

        public void ScaledDrawString(SpriteFont spriteFont, String text, Vector2 position, Color color)
        {
            float x = Helper.GetWidthResolutionRatio(base.GraphicsDevice.Viewport);
            float y = Helper.GetHeightResolutionRatio(base.GraphicsDevice.Viewport);

            // Text positions are cut to whole pixels: with a ratio of 1.5, X 101 becomes 151.5 and
            // is truncated to 151.
            position.X = (int)(position.X * x);
            position.Y = (int)(position.Y * y);

            base.DrawString(spriteFont, text, position, color, 0f, Vector2.Zero, new Vector2(x, y), SpriteEffects.None, 0);
        }

        public void ScaledDrawString(SpriteFont spriteFont, String text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            float x = Helper.GetWidthResolutionRatio(base.GraphicsDevice.Viewport);
            float y = Helper.GetHeightResolutionRatio(base.GraphicsDevice.Viewport);

            position.X = (int)(position.X * x);
            position.Y = (int)(position.Y * y);
            // The origin is in the text's own space, where the scale below applies to it too.

            base.DrawString(spriteFont, text, position, color, rotation, origin, new Vector2(scale * x, scale * y), effects, layerDepth);
        }
    }
}
