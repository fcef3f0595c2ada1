/*
 * Loads songs and rate-limited sound effects through a content manager and plays them. Initialize
 * must run first, because the arrays are null until then. Each sound effect has a minimum interval
 * measured in DateTime ticks. Music goes through MediaPlayer with an empty failure handler.
 * CheckPlayRandomMusics is meant to be polled, and it starts a random song whenever the player is
 * idle.
 */
using System;
using Microsoft.Xna;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

using System.Timers;

namespace Base
{
    /// <summary>
    /// Contains all the music and delay sounds
    /// </summary>
    public class AudioInst
    {
        DelaySound[] m_delaySounds;
        Song[] m_songs;

        /// <summary>
        /// Seeded from the millisecond component of the current time, which ranges from 0 to 999.
        /// </summary>
        Random random = new Random(DateTime.Now.Millisecond);

        bool m_isRandomSelectingMusic = false;

        public AudioInst()
        {
             
        }

        public void Initialize(ContentManager a_content, string[] a_musicNames, DelaySoundName[] a_delaySoundNames)
        {
            if (a_musicNames != null)
            {
                m_songs = new Song[a_musicNames.Length];

                for (int i = 0; i < a_musicNames.Length; i++)
                {
                    m_songs[i] = a_content.Load<Song>(a_musicNames[i]);
                }
            }

            if (a_delaySoundNames != null)
            {
                m_delaySounds = new DelaySound[a_delaySoundNames.Length];

                for (int i = 0; i < a_delaySoundNames.Length; i++)
                {
                    // A tick is 100 ns, so milliseconds times 10,000 gives ticks: 250 ms becomes
                    // 2,500,000.
                    m_delaySounds[i] = new DelaySound(a_delaySoundNames[i].DelayMs * 10000L,
                        a_content.Load<SoundEffect>(a_delaySoundNames[i].SoundName));
                }
            }
        }

        public void PlaySoundEffect(int a_soundIndex)
        {
            long timeInTicks = DateTime.Now.Ticks;

            // Requests arriving within the delay are dropped, not queued, and the timestamp only
            // advances when a sound actually plays.
            if ((timeInTicks - m_delaySounds[a_soundIndex].LastTimeTicksPlayed) > m_delaySounds[a_soundIndex].DelayTicks)
            {
                m_delaySounds[a_soundIndex].LastTimeTicksPlayed = timeInTicks;
                m_delaySounds[a_soundIndex].Sound.Play();
            }
        }

        public void PlayMusic(int a_songIndex)
        {
             // The failure delegate is empty, so nothing is done when playing fails.
             ExceptionHandler.TRY_CATCH(delegate()
            {
                MediaPlayer.Play(m_songs[a_songIndex]);
             }, delegate(Exception a_ex)
            {
            }
            ,string.Empty);
        }

        public void CheckPlayRandomMusics(int a_minIndex, int a_exclusiveMaxIndex)
        {
            if (!BaseAudio.MediaPlayerIsPlaying() && !m_isRandomSelectingMusic)
            {
                // The flag stops the next calls from picking yet another song before the player
                // reports that it is playing.
                m_isRandomSelectingMusic = true;

                // The upper bound is exclusive, so indexes run from a_minIndex to
                // a_exclusiveMaxIndex minus one.
                int randomIndex = random.Next(a_minIndex, a_exclusiveMaxIndex);
                ExceptionHandler.TRY_CATCH(delegate()
                {
                    MediaPlayer.Play(m_songs[randomIndex]);
                }, delegate(Exception a_ex)
                {
                }, string.Empty);
            }

            if (BaseAudio.MediaPlayerIsPlaying())
            {
                // Cleared once playback is confirmed, so the next idle period can pick again.
                m_isRandomSelectingMusic = false;

            }
        }

        public void StopMusic()
        {
            MediaPlayer.Stop();
        }

        public void ResumeMusic()
        {
            MediaPlayer.Resume();
        }

        public void PauseMusic()
        {
            MediaPlayer.Pause();
        }

        public Song[] Musics
        {
            get { return m_songs; }
        }

    }
}
