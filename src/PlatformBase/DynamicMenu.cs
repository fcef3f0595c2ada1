/*
 * A context menu that binds up to four actions to the Y, X, B and A gamepad buttons, each with a
 * keyboard key as well, and acts on an object and a hero that the manager assigns. HandleInput
 * tests the slots in the order Y, X, B, A. It fires only the first slot whose button or key was
 * newly pressed, and passes that action the controlling player, the bound Object and the Hero.
 * Draw stacks the labels upward from Position and shows a pulsing button icon beside each one.
 * Before the rows it calls DrawDescription, which subclasses may use. The fonts and button
 * textures are set through properties and must be in place before Draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;

namespace PlatformBase
{
	public class DynamicMenu
	{
		/// <summary>
		/// Provides the SpriteBatch that Draw uses. The manager's AddMenu fills Object, Hero and
		/// Position before the menu is drawn or given input.
		/// </summary>
		protected DynamicMenuManager m_dynamicMenuManager;
		IDescriptible m_object;
		HeroBase m_hero;
		Vector2 m_position;
		
		/// <summary>
		/// Labels drawn next to each button. A null label hides that row in Draw but does not
		/// disable its action.
		/// </summary>
		protected string m_yString;
		protected string m_xString;
		protected string m_bString;
		protected string m_aString;
		
		/// <summary>
		/// Callbacks for the four buttons. A null action makes HandleInput ignore both that button
		/// and its keyboard key.
		/// </summary>
		protected MenuAction m_yMenuAction;
		protected MenuAction m_xMenuAction;
		protected MenuAction m_bMenuAction;
		protected MenuAction m_aMenuAction;

		SpriteFont m_textSpriteFont;
		SpriteFont m_titleSpriteFont;
		
		Texture2D m_buttonA_tex;
		Texture2D m_buttonB_tex;
		Texture2D m_buttonX_tex;
		Texture2D m_buttonY_tex;
		
		/// <summary>
		/// Keyboard equivalents of the four buttons. They are protected so subclasses can change
		/// the defaults the constructor sets.
		/// </summary>
		protected Keys m_yMenuKeyboard;
		protected Keys m_xMenuKeyboard;
		protected Keys m_bMenuKeyboard;
		protected Keys m_aMenuKeyboard;
		
		public	DynamicMenu(DynamicMenuManager a_dynamicMenuManager,
							string a_yString,
							string a_xString,
							string a_bString,
							string a_aString,
							MenuAction a_yMenuAction,
							MenuAction a_xMenuAction,
							MenuAction a_bMenuAction,
							MenuAction a_aMenuAction)
		{
			m_dynamicMenuManager = a_dynamicMenuManager;
			m_yString = a_yString;
			m_xString = a_xString;
			m_bString = a_bString;
			m_aString = a_aString;
			m_yMenuAction = a_yMenuAction;
			m_xMenuAction = a_xMenuAction;
			m_bMenuAction = a_bMenuAction;
			m_aMenuAction = a_aMenuAction;
			
			m_yMenuKeyboard = Keys.M;
			m_xMenuKeyboard = Keys.Enter;
			m_bMenuKeyboard = Keys.Delete;
			m_aMenuKeyboard = Keys.Space;
		}
		
		
		
		/// <summary>
		/// Returns true as soon as one action fires, so the caller can treat the input as used. It
		/// returns false when no slot fired. The player index from the out parameter is discarded.
		/// The action receives the controlling player, or PlayerIndex 0 when none is given.
		/// </summary>
		public virtual bool				HandleInput(PlayerIndex? a_controllingPlayer, InputState a_input)
		{
			PlayerIndex l_playerIndex;
			
			if(m_yMenuAction != null)
			{
				if(a_input.IsNewButtonPress(Buttons.Y, a_controllingPlayer, out l_playerIndex) == true
				   || a_input.IsNewKeyPress(m_yMenuKeyboard, a_controllingPlayer,out l_playerIndex) == true)
				{
					m_yMenuAction((a_controllingPlayer != null ? (PlayerIndex)a_controllingPlayer : 0),m_object,m_hero);
					return true;
				}
			}
			if(m_xMenuAction != null)
			{
				if(a_input.IsNewButtonPress(Buttons.X, a_controllingPlayer, out l_playerIndex) == true
				   || a_input.IsNewKeyPress(m_xMenuKeyboard, a_controllingPlayer,out l_playerIndex) == true)
				{
					m_xMenuAction((a_controllingPlayer != null ? (PlayerIndex)a_controllingPlayer : 0),m_object,m_hero);
					return true;
				}
			}
			if(m_bMenuAction != null)
			{
				if(a_input.IsNewButtonPress(Buttons.B, a_controllingPlayer, out l_playerIndex) == true
				   || a_input.IsNewKeyPress(m_bMenuKeyboard, a_controllingPlayer,out l_playerIndex) == true)
				{
					m_bMenuAction((a_controllingPlayer != null ? (PlayerIndex)a_controllingPlayer : 0),m_object,m_hero);
					return true;
				}
			}
			if(m_aMenuAction != null)
			{
				if(a_input.IsNewButtonPress(Buttons.A, a_controllingPlayer, out l_playerIndex) == true
				   || a_input.IsNewKeyPress(m_aMenuKeyboard, a_controllingPlayer,out l_playerIndex) == true)
				{
					m_aMenuAction((a_controllingPlayer != null ? (PlayerIndex)a_controllingPlayer : 0),m_object,m_hero);
					return true;
				}
			}
			
			return false;
		}
	
		/// <summary>
		/// Opens and closes its own SpriteBatch pass, so it must not be called inside another
		/// Begin/End pair. A is the lowest row, then B, X and Y, each 28 pixels above the last row
		/// drawn. Missing labels leave no gap. With l_textShiftX at 0, all labels and icons line up
		/// in one column.
		/// </summary>
		public	void					Draw(GameTime a_gameTime,DisplayWindow a_displayWindow)
		{
			SpriteBatch	l_spriteBatch;
			Vector2	l_pos;
			Color l_color;
			int l_buttonSizeX = 28;
			int l_buttonShiftX = -30;
			int l_buttonShiftY = 2;
			float	l_textScale = 1f;
			int l_textShiftX = 0;
			int l_amplitudeButtonZoom = 5;
			int l_periodButtonZoom = 750;
			// Integer sawtooth for the icon pulse. 5 * (ms % 750) / 750 climbs from 0 to 4 and
			// falls back every 750 ms. For example, 600 ms gives 3000 / 750 = 4, and 1500 ms gives
			// 0.
			int l_elapsedTimeZoomOsc = ( l_amplitudeButtonZoom * ( (int)(a_gameTime.TotalGameTime.TotalMilliseconds) % l_periodButtonZoom ) ) / l_periodButtonZoom;
			Rectangle	l_rect;
			
			l_spriteBatch = m_dynamicMenuManager.ScreenManager.SpriteBatch;
			l_pos = Position;
			
			l_spriteBatch.Begin();
			
			// Runs inside the open batch before the rows are drawn. A subclass can move l_pos
			// through ref to shift the button rows.
			DrawDescription(ref l_pos,a_displayWindow,l_spriteBatch);
			
			l_color = Color.White;
			
			if(m_aString != null)
			{
				// The icon sits 30 pixels left of its label and 2 pixels lower, at its texture's
				// size. Inflate grows every side by the pulse value, so a 24-pixel icon is 32 wide
				// at the peak.
				l_rect = new Rectangle((int)l_pos.X + l_buttonShiftX + l_textShiftX, (int)l_pos.Y + l_buttonShiftY, m_buttonA_tex.Width, m_buttonA_tex.Height);
				l_rect.Inflate(l_elapsedTimeZoomOsc,l_elapsedTimeZoomOsc);
				l_spriteBatch.DrawString(m_titleSpriteFont, m_aString,new Vector2(l_pos.X + l_textShiftX, l_pos.Y), l_color, 0f, Vector2.Zero, l_textScale, SpriteEffects.None, 0f);
				l_spriteBatch.Draw(m_buttonA_tex, l_rect, l_color);
				l_pos.Y -= l_buttonSizeX;
			}
			if(m_bString != null)
			{
				l_rect = new Rectangle((int)l_pos.X + l_buttonShiftX + 2 * l_textShiftX, (int)l_pos.Y + l_buttonShiftY, m_buttonB_tex.Width, m_buttonB_tex.Height);
				l_rect.Inflate(l_elapsedTimeZoomOsc,l_elapsedTimeZoomOsc);
				l_spriteBatch.DrawString(m_titleSpriteFont, m_bString,new Vector2(l_pos.X + 2 * l_textShiftX, l_pos.Y), l_color, 0f, Vector2.Zero, l_textScale, SpriteEffects.None, 0f);
				l_spriteBatch.Draw(m_buttonB_tex, l_rect, l_color);
				l_pos.Y -= l_buttonSizeX;
			}
			if(m_xString != null)
			{
				l_rect = new Rectangle((int)l_pos.X + l_buttonShiftX, (int)l_pos.Y + l_buttonShiftY, m_buttonX_tex.Width, m_buttonX_tex.Height);
				l_rect.Inflate(l_elapsedTimeZoomOsc,l_elapsedTimeZoomOsc);
				l_spriteBatch.DrawString(m_titleSpriteFont, m_xString,l_pos, l_color, 0f, Vector2.Zero, l_textScale, SpriteEffects.None, 0f);
				l_spriteBatch.Draw(m_buttonX_tex, l_rect, l_color);
				l_pos.Y -= l_buttonSizeX;
			}
			if(m_yString != null)
			{
				l_rect = new Rectangle((int)l_pos.X + l_buttonShiftX + l_textShiftX, (int)l_pos.Y + l_buttonShiftY, m_buttonY_tex.Width, m_buttonY_tex.Height);
				l_rect.Inflate(l_elapsedTimeZoomOsc,l_elapsedTimeZoomOsc);
				l_spriteBatch.DrawString(m_titleSpriteFont, m_yString,new Vector2(l_pos.X + l_textShiftX, l_pos.Y), l_color, 0f, Vector2.Zero, l_textScale, SpriteEffects.None, 0f);
				l_spriteBatch.Draw(m_buttonY_tex, l_rect, l_color);
				l_pos.Y -= l_buttonSizeX;
			}

			l_spriteBatch.End();
		}
		
		/// <summary>
		/// Hook for subclasses to draw text about the bound Object. The base version draws nothing
		/// and leaves the position unchanged.
		/// </summary>
		public	virtual	void			DrawDescription(ref Vector2 a_pos,DisplayWindow a_displayWindow,SpriteBatch a_spriteBatch)
		{
		}
		
		public IDescriptible 		Object{get{return m_object;} set{m_object = value;}}		
		public HeroBase 			Hero{get{return m_hero;} set{m_hero = value;}}		
		public SpriteFont 			TextSpriteFont{get{return m_textSpriteFont;} set{m_textSpriteFont = value;}}
		public SpriteFont 			TitleSpriteFont{get{return m_titleSpriteFont;} set{m_titleSpriteFont = value;}}
		public Texture2D 			ButtonA_tex{get{return m_buttonA_tex;} set{m_buttonA_tex = value;}}
		public Texture2D 			ButtonB_tex{get{return m_buttonB_tex;} set{m_buttonB_tex = value;}}
		public Texture2D 			ButtonX_tex{get{return m_buttonX_tex;} set{m_buttonX_tex = value;}}
		public Texture2D 			ButtonY_tex{get{return m_buttonY_tex;} set{m_buttonY_tex = value;}}
		public Vector2 				Position{get{return m_position;} set{m_position = value;}}		
	}
}
