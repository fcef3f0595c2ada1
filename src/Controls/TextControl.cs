/*
 * Control that draws one string with a font, colour and scale at the context's draw offset, and
 * reports its measured size for layout. The Text and Font setters invalidate the auto size only
 * when the value actually changes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Controls
{
	#region Text Control Class
	/// <summary>
    /// Control which renders some text with positioning and alignment
    /// </summary>
    public class TextControl : Control
    {
        #region Private members
        SpriteFont font;
        string text;
        #endregion

        #region Public members
        public Color Color;
		/// <summary>
		/// Multiplies both the drawn size and the measured size, so layout matches what is drawn.
		/// </summary>
		public float FontScale;
        #endregion

		#region Init
		/// <summary>
        /// Constructs a new TextControl with no text or positioning information
        /// </summary>
        public TextControl() : this(string.Empty, null, Color.White, Vector2.Zero) { }
        /// <summary>
        /// Constructs a new TextControl with the given text
        /// </summary>
        public TextControl( string text, SpriteFont font) : this(text, font, Color.White, Vector2.Zero) { }
        /// <summary>
        /// Constructs a new TextControl with the given text and  color of rendering
        /// </summary>
        public TextControl( string text, SpriteFont font, Color color) : this(text, font, color, Vector2.Zero) { }
        /// <summary>
        /// Constructs a new TextControl with the given text, positioned on the screen
        /// </summary>
        public TextControl( string text, SpriteFont font, Color color, Vector2 position)
        {
            this.text = text;
            this.font = font;
            this.Position = position;
            this.Color = color;
            this.FontScale = 1.0f;
        }
        /// <summary>
        /// Constructs a new TextControl with the given text, positioned on the screen
        /// </summary>
        public TextControl( string text, SpriteFont font, Color color, Vector2 position, float fontScale)
        {
            this.text = text;
            this.font = font;
            this.Position = position;
            this.Color = color;
			this.FontScale = fontScale;
        }
		#endregion

		#region Properties
        /// <summary>
        /// Gets or sets the text contained in this TextControl
        /// </summary>
        public string Text
        {
            get { return text; }
            set 
            {
                // Comparing first means reassigning the same string leaves the auto size
                // untouched.
                if (this.text != value)
                {
                    this.text = value;
                    InvalidateAutoSize();
                }
            }
        }
        /// <summary>
        /// Gets or sets the font used to render the textontrol
        /// </summary>
        public SpriteFont Font
        {
            get { return font; }
			set { 
				if (this.font != value) { 
					this.font= value;
					InvalidateAutoSize(); 
				}
			}
        }
		#endregion
        #region Draw
        /// <summary>
        /// Draws the TextControl
        /// </summary>
        public override void Draw(DrawContext context)
        {
            base.Draw(context);
            // base.Draw runs first, then the string is drawn at DrawOffset with no rotation and a
            // top-left origin.
            context.SpriteBatch.ScaledDrawString(font, Text, context.DrawOffset,
                Color, 0, Vector2.Zero, FontScale, SpriteEffects.None, 0);
        }
        #endregion
		
		#region Auto Size
        /// <summary>
        /// Computes the size the control would like to be
        /// </summary>
        /// <returns>The size of the text</returns>
        public override Vector2 ComputeSize()
        {
			// Font must be set by now; e.g. text measuring 100×20 at scale 0.5 gives 50×10.
			return font.MeasureString(Text) * FontScale;
        }
		#endregion
    }
	#endregion
}
