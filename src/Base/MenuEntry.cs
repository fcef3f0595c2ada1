/*
 * Base for one menu item. It tracks a selection fade, a position set by a layouter, colours chosen
 * by selection state and an optional sine pulse, while drawing and sizing are left to subclasses.
 * Update moves SelectionFade toward 1 or 0 at four units per second. Draw chooses the colour and,
 * when pulsing, recomputes Pulsate from total game time, so a subclass should call base.Draw
 * before reading Color or Pulsate. OnSelectEntry raises Selected and then plays the confirm sound.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Base
{
    /// <summary>
    /// Helper class represents a single entry in a MenuScreen. By default this
    /// just draws the entry text string, but it can be customized to display menu
    /// entries in different ways. This also provides an event that will be raised
    /// when the menu entry is selected.
    /// </summary>
    public class MenuEntry
    {
        #region Fields

        /// <summary>
        /// Tracks a fading selection effect on the entry.
        ///
        /// The entries transition out of the selection effect when they are deselected.
        /// </summary>
        float selectionFade;

        /// <summary>
        /// Entry position
        /// </summary>
        Vector2 position;

        /// <summary>
        /// Ranges from 0 to 2, because it is a sine plus one.
        /// </summary>
        float pulsate;

        bool pulse = false;

        /// <summary>
        /// Seconds added to the game time before the sine, so entries with different offsets pulse
        /// out of phase.
        /// </summary>
        float pulseOffset;

        bool m_isScaledDrawing = true;

        /// <summary>
        /// Total game seconds at the last pulsing Draw. It is not updated while IsPulsing is false.
        /// </summary>
        double time;
        /// <summary>
        /// Draw overwrites this on every call, so a value set through the Color property lasts only
        /// until the next Draw.
        /// </summary>
        Color m_color;
        #endregion
        Color m_colorSelected = Color.Yellow;
        Color m_colorNonSelected = Color.White;
        #region Properties

        public Vector2 Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public float SelectionFade
        {
            get
            {
                return selectionFade;
            }
            set
            {
                selectionFade = value;
            }
        }

        public float Pulsate
        {
            get
            { return pulsate; }
            set
            { pulsate = value; }
        }

        public float PulseOffset
        {
            get
            { return pulseOffset; }
            set
            { pulseOffset = value; }
        }

        public bool IsPulsing
        {
            get
            { return pulse; }
            set
            { pulse = value; }
        }

        public bool IsScaledDrawing
        {
            get
            {
                return m_isScaledDrawing;
            }
            set
            {
                m_isScaledDrawing = value;
            }
        }
        public Color Color
        {
            get
            {
                return m_color;
            }
            set
            {
                m_color = value;
            }
        }
        public Color SelectedColor
        {
            get
            {
                return m_colorSelected;
            }
            set
            {
                m_colorSelected = value;
            }
        }
        public Color UnselectedColor
        {
            get
            {
                return m_colorNonSelected;
            }
            set
            {
                m_colorNonSelected = value;
            }
        }
        public double Time
        {
            get { return time; }
            set { time = value; }
        }
        #endregion

        #region Events

        /// <summary>
        /// Event raised when the menu entry is selected.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Selected;

        /// <summary>
        /// Method for raising the Selected event.
        /// </summary>
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            // Handlers run before the sound, and the sound plays even when nothing is subscribed.
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));

            PlaySelectionSound();
        }

        #endregion

        #region Virtuals

        /// <summary>
        /// Sounds to be played upon selecting
        /// </summary>
        protected virtual void PlaySelectionSound()
        {
            BaseAudio.Instance.PlaySoundEffect(Enums.MenuSoundEffects.Confirm);
        }

        /// <summary>
        /// Gets the bounds of this menu entry, in screen space. The hit bounds
        /// can be used to perform mouse hit tests against menu entries, and may
        /// differ from the sum of the previously set bounds and position if
        /// additional padding has been applied in order to increase accessibility.
        /// </summary>
        public virtual Rectangle GetMenuEntryHitBounds(ScreenManager screenManager)
        {
            // The default entry has an empty hit area, so mouse hit tests match only in subclasses
            // that override this.
            return Rectangle.Empty;
        }
        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            // When the menu selection changes, entries gradually fade between
            // their selected and deselected appearance, rather than instantly
            // popping to the new state.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            // Example: at 60 frames per second the elapsed time is about 0.0167 s, so fadeSpeed is
            // about 0.067. A full fade from 0 to 1 takes about 15 frames, or a quarter of a
            // second.
            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
        }

        public virtual void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            m_color = isSelected ? m_colorSelected : m_colorNonSelected;

            if (IsPulsing)
            {
                time = gameTime.TotalGameTime.TotalSeconds;
                // Multiplying by 5 rad/s gives a period of about 1.26 s. An offset of 0.3 s shifts
                // the phase by 1.5 rad.
                pulsate = (float)Math.Sin((time + pulseOffset) * 5) + 1;
            }
        }

        public virtual int GetHeight(ScreenManager a_screenManager)
        {
            // The default height is zero, and layout code that reads it sees a zero-height entry
            // unless a subclass overrides this.
            return 0;
        }

        public virtual int GetWidth(ScreenManager a_screenManager)
        {
            // The default width is zero, so any subclass that layout or hit tests depend on must
            // supply a real width.
            return 0;
        }

        #endregion
    }
}
