/*
 * Menu entry that switches music between on and off. It reads the current state from the media
 * player volume and rewrites its own label after each switch.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Base;

namespace TempleDeath
{
    public class MusicMenuEntry : MenuEntryText
    {
        public MusicMenuEntry(SpriteFont a_font, int a_entryPadding)
            : base(GetText(), a_font, a_entryPadding)
        {
            Selected += MusicMenuEntrySelected;
        }

        /// <summary>
        /// Must be static because it is called in the base constructor argument, before the
        /// instance exists.
        /// </summary>
        private static String GetText()
        {
            return "Sound: " + CurrentVolume;
        }

        static public VolumeStates CurrentVolume
        {
            get
            {
                if (MediaPlayer.Volume >= 0
                              && MediaPlayer.Volume <= 0.000001f)
                    return VolumeStates.Off;
                return VolumeStates.On;
            }
            set
            {
                // Multiplies the recorded volume by the enum's integer value, then tells the
                // progression code that the options changed.
                BaseAudio.SetMediaPlayerVolume((int)value * BaseAudio.MediaPlayerVolumeRecord);
                GamerProgression.OnOptionsChanged();
            }
        }

        void MusicMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (CurrentVolume == VolumeStates.Off)
                CurrentVolume = VolumeStates.On;
            else
                CurrentVolume = VolumeStates.Off;
            Text = GetText();
        }
    }
}
