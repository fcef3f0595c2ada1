/*
 * Animates a fixed pool of copies of one texture, each moving between a start and an end point
 * picked at random from the given ranges over a random duration. The constructor builds every
 * animation through UpdateContent, Update advances them each frame and restarts any that end with
 * a fresh random path, and Draw renders each copy centred on its current point. All randomness
 * flows from m_seed, which each new path advances, so the same seed and settings replay the same
 * motion.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    public class TextureEmitorFX
    {
		//--------------------------------------------------------------------
        AnimationVector2[] m_animation;
		Texture2D m_texture;
		/// <summary>
		/// Shared seed state: NewMovement adds 77 and wraps above 100000, and a scattered start
		/// adds 1 per instance, so successive paths differ while staying reproducible.
		/// </summary>
		int m_seed;
		Vector2 m_animStartRangeStart;
		Vector2 m_animStartRangeEnd;
		Vector2 m_animEndRangeStart;
		Vector2 m_animEndRangeEnd;
		int m_animDurationRangeStart;
		int m_animDurationRangeEnd;
        int m_NumInstances;
        Animation.PlayMode m_animPlaymode;
		Animation.Interpolation m_animInterpMode;
		bool m_keepXstartValue;
		bool m_keepYstartValue;
		bool m_scatteredStart;

		//--------------------------------------------------------------------
        public TextureEmitorFX(Texture2D a_texture, int a_instancesNumber,
                              Animation.PlayMode a_animPlaymode,
                              Animation.Interpolation a_animInterpMode,
                              Vector2 a_animStartRangeStart, Vector2 a_animStartRangeEnd,
                              Vector2 a_animEndRangeStart, Vector2 a_animEndRangeEnd,
                              int a_animDurationRangeStart, int a_animDurationRangeEnd,
                              bool a_keepXstartValue, bool a_keepYstartValue,
                              bool a_scatteredStart,
                              int a_seed)
        {
			m_texture = a_texture;
            m_NumInstances = a_instancesNumber;
            m_seed = a_seed;
            m_animStartRangeStart = a_animStartRangeStart;
            m_animStartRangeEnd = a_animStartRangeEnd;
            m_animEndRangeStart = a_animEndRangeStart;
            m_animEndRangeEnd = a_animEndRangeEnd;
            m_animDurationRangeStart = a_animDurationRangeStart;
            m_animDurationRangeEnd = a_animDurationRangeEnd;
            m_animPlaymode = a_animPlaymode;
			m_animInterpMode = a_animInterpMode;
			m_keepXstartValue = a_keepXstartValue;
			m_keepYstartValue = a_keepYstartValue;
			m_scatteredStart =  a_scatteredStart;
			
            m_animation = new AnimationVector2[m_NumInstances];
			UpdateContent();
        }
		//--------------------------------------------------------------------
		private void UpdateContent()
		{
			int i;
			for (i = 0; i < m_NumInstances; ++i)
			{
				NewMovement(i);

				if(m_scatteredStart)
				{
					// Starting each clock at a random point in its duration puts the instances out
					// of phase, so they don't all begin at the start value together.
					Random rand = new Random(m_seed++);
					m_animation[i].clock = rand.Next(0, m_animation[i].TotalTime);
				}
			}
		}
		//--------------------------------------------------------------------
		private void NewMovement(int i)
		{
			// A new Random is seeded from m_seed for every path, so each path depends only on the
			// seed value at this call.
			Random rand = new Random(m_seed);
			
			Vector2 startValue;
			// Random.Next excludes its upper bound and throws if the lower bound exceeds it, so
			// each range end must be at least its start; the float bounds are truncated to int
			// first.
			startValue.X = rand.Next((int)m_animStartRangeStart.X, (int)m_animStartRangeEnd.X);
			startValue.Y = rand.Next((int)m_animStartRangeStart.Y, (int)m_animStartRangeEnd.Y);

			Vector2 endValue;
			endValue.X = rand.Next((int)m_animEndRangeStart.X, (int)m_animEndRangeEnd.X);
			endValue.Y = rand.Next((int)m_animEndRangeStart.Y, (int)m_animEndRangeEnd.Y);
			
			// Keeping a start coordinate holds that axis still, e.g. keeping X gives vertical-only
			// drift.
			if(m_keepXstartValue)
				endValue.X = startValue.X;
			if(m_keepYstartValue)
				endValue.Y = startValue.Y;

			m_animation[i] = new AnimationVector2(startValue, endValue, rand.Next(m_animDurationRangeStart, m_animDurationRangeEnd));
			m_animation[i].PlayingMode = m_animPlaymode;
			m_animation[i].InterpolationType = m_animInterpMode;

            m_animation[i].Play();
			// Example: seed 99950 becomes 100027, then wraps to 27.
			m_seed+=77;
			if(m_seed > 100000)
				m_seed -= 100000;
		}
		//--------------------------------------------------------------------
		public void Update(GameTime gameTime)
		{
			int i = 0;
            foreach (AnimationVector2 element in m_animation)
            {
                element.update(gameTime.ElapsedGameTime.Milliseconds);
                // An ended animation is replaced by a fresh random path at the same index, so the
                // pool never empties.
                if (element.Status == Animation.State.Ended)
                    NewMovement(i);

                ++i;
            }
		}
		//--------------------------------------------------------------------
		public void Draw(Color a_color, SmartSpriteBatch spriteBatch)
		{
			foreach(AnimationVector2 element in m_animation)
			{
				// The origin at the texture centre makes each current value the point where the
				// copy's centre is drawn; the scale is fixed at one.
				spriteBatch.ScaledDraw(
					m_texture,
					element.GetCurrentValue(),
					null,
					a_color,
					0.0f,
					new Vector2(m_texture.Width * 0.5f, m_texture.Height * 0.5f),
					new Vector2(1.0f, 1.0f),
					SpriteEffects.None,
					0.0f);
			}
		}
    }
}
