/*
 * A mutable record for one chaser entry: a time in milliseconds, a visibility flag and the movable
 * it currently refers to, with each exposed through a read-write property.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformBase
{
	public class ChaserInfo
	{
		int m_timeMs;
		bool m_visible;
		Movable m_movable;

		public ChaserInfo(int a_timeMs, bool a_visible, Movable a_movable )
		{
			m_timeMs = a_timeMs;
			m_visible = a_visible;
			m_movable = a_movable;
		}

		public int TimeMs
		{
			get { return m_timeMs; }

			set { m_timeMs = value; }
		}
		public bool Visible
		{
			get { return m_visible; }

			set { m_visible = value; }
		}

		public Movable CurrentMovable
		{
			get { return m_movable; }

			set { m_movable = value; }
		}

	};
};
