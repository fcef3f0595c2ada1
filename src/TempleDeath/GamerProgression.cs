/*
 * Keeps the gamer's progression (rewards, flopwards, options) in one TempleDeathData and persists
 * it as XML through Serializer, in the isolated store file Progression\progression.xml. It is read
 * when the game starts (a new TempleDeathData with its defaults when there is no file or the file
 * cannot be read) and written on every new reward or flopward, on every option change and on exit.
 */
using System;
using Base;

namespace TempleDeath
{
    public static class GamerProgression
    {
        private const string ms_directoryName = "Progression";
        private const string ms_fileName = "progression.xml";

        private static Serializer ms_serializer = new Serializer();

        /// <summary>
        /// The reward managers keep references to its BoolClass / IntClass members, so it is only
        /// replaced in OnEnteringGame, before the managers are built.
        /// </summary>
        public static TempleDeathData ms_gamerProgression = CreateDefaultProgression();

        private static TempleDeathData CreateDefaultProgression()
        {
            TempleDeathData data = new TempleDeathData();
            data.ResetGameAndGamerParams();
            return data;
        }

        /// <summary>
        /// Loads the saved progression.
        /// </summary>
        public static void OnEnteringGame()
        {
            TempleDeathData loaded = null;

            // Serializer already deletes an unreadable file and returns null; this also covers an
            // isolated store that cannot be opened at all.
            ExceptionHandler.TRY_CATCH(delegate()
            {
                loaded = ms_serializer.XmlDeserialize(typeof(TempleDeathData), ms_directoryName, ms_fileName) as TempleDeathData;
            },
            delegate(Exception e)
            {
                loaded = null;
            },
            "Read local data");

            if (loaded == null)
            {
                loaded = CreateDefaultProgression();
            }

            ms_gamerProgression = loaded;
        }

        public static void OnExitingGame()
        {
            Save();
        }

        /// <summary>
        /// Applies the saved options (sound on or off).
        /// </summary>
        public static void SetOptionsParams()
        {
            BaseAudio.SetMediaPlayerVolume((int)ms_gamerProgression.Options.Volume * BaseAudio.MediaPlayerVolumeRecord);
        }

        /// <summary>
        /// Called once the media player volume was changed from the settings menu: records the new
        /// volume state and saves.
        /// </summary>
        public static void OnOptionsChanged()
        {
            ms_gamerProgression.Options.Volume = MusicMenuEntry.CurrentVolume;
            Save();
        }

        public static void Save()
        {
            ExceptionHandler.TRY_CATCH(delegate()
            {
                ms_serializer.XmlSerialize(ms_gamerProgression, ms_directoryName, ms_fileName);
            },
            delegate(Exception e)
            {
            },
            "Write local data");
        }
    }
}
