/*
 * Keeps at most one active DynamicMenu and forwards input and drawing to it. EnterFrame clears the
 * slot, and each AddMenu call then competes by the layer of its object. Only a strictly higher
 * layer replaces the current menu, so on a tie the menu added first stays. The winner gets its
 * object, its hero and the fixed screen position s_pos (110, 240).
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
	public class DynamicMenuManager
	{
		private	GraphicsDevice	m_graphicsDevice;
		private ContentManager	m_content;
		private DynamicMenu		m_activeMenu;
		private ScreenManager	m_screenManager;
		
		public DynamicMenuManager(GraphicsDevice a_graphicsDevice,ScreenManager a_screenManager,ContentManager a_content)
		{
			m_graphicsDevice = a_graphicsDevice;
			m_content = a_content;
			m_screenManager = a_screenManager;
		}
		
		static Vector2 s_pos = new Vector2(110,240);
		
		public void				EnterFrame()
		{
			m_activeMenu = null;
		}
		
		public void				AddMenu(DynamicMenu a_menu,IDescriptible a_object,HeroBase a_hero)
		{
			if(m_activeMenu != null && a_object.GetLayer() <= m_activeMenu.Object.GetLayer())
			{
				return;
			}
			a_menu.Object = a_object;
			a_menu.Hero = a_hero;
			m_activeMenu = a_menu;
			m_activeMenu.Position = s_pos;
		}
		
		public void				EndFrame(GameTime a_gameTime)
		{
		}
		
		public bool				HandleInput(PlayerIndex? a_controllingPlayer,InputState a_input)
		{
			// Returns false when no menu is active, so the input passes on to other handlers.
			return m_activeMenu != null && m_activeMenu.HandleInput(a_controllingPlayer,a_input);
		}
		
		public void				Draw(GameTime a_gameTime,DisplayWindow a_displayWindow)
		{
			if(m_activeMenu != null)
			{
				m_activeMenu.Draw(a_gameTime,a_displayWindow);
			}
		}
		
		public ScreenManager 	ScreenManager{get{return m_screenManager;}}
	}
}
