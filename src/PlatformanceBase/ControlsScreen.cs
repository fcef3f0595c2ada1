/*
 * A menu screen that draws a fixed controls background under the base menu entries and fades it
 * with the screen transition.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;



namespace PlatformanceBase
{
	public class ControlsScreen : MenuScreen
	{
		#region Fields
		Texture2D m_texMenuBackground;
		#endregion

		#region Initialization

		/// <summary>
		/// Constructor.
		/// </summary>
		public ControlsScreen(IMenuEntriesLayouter a_layouter)
			: base(a_layouter)
		{

		}


		/// <summary>
		/// Load graphics content for the screen.
		/// </summary>
		public override void LoadContent()
		{
			base.LoadContent();

			m_texMenuBackground = Content.Load<Texture2D>("Textures\\Menus\\ControlsScreenBg");
		}
		#endregion


		#region Draw

		public override void Draw(GameTime gameTime)
		{

			// Draw the background
			SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
			// TransitionAlpha is used for all three colour channels, so the background tints from
			// black to full brightness as the screen transitions in.
			byte channel = TransitionAlpha;
			Color color = new Color(channel, channel, channel);



			spriteBatch.Begin();
			// The texture is drawn at its own size with its top-left at 445,260.
			spriteBatch.ScaledDraw(m_texMenuBackground, new Rectangle(445, 260,
				m_texMenuBackground.Width, m_texMenuBackground.Height),
			   color);
			spriteBatch.End();

			// The base screen draws after the background, so menu entries appear on top of it.
			base.Draw(gameTime);
		}
		#endregion
	}
}
