/*
 * Installs a Highscores2.Network subclass, tied to the game's ScreenManager, as the shared network
 * instance. Attach finds the Highscores2.Storage component among the game's components, stores it
 * and the new instance in Network's static fields, and returns the instance. The screen manager
 * then answers whether session creation is allowed.
 */
using System;
using Microsoft.Xna.Framework;
using Highscores2;

namespace Base
{
    public class NetworkEx : Highscores2.Network
    {
        protected ScreenManager m_screenManager;
        protected NetworkEx(Microsoft.Xna.Framework.Game game, ScreenManager a_screenManager)
            : base(game)
        {
            m_screenManager = a_screenManager;
        }

        public static Highscores2.Network Attach(Microsoft.Xna.Framework.Game game, ScreenManager a_screenManager)
        {
            if (game == null)
                throw new ArgumentNullException("game");
            // Look through the game's components to see if it contains
            // a component that inherits from Highscores2.Storage
            Highscores2.Storage highscoreStorage = null;
            // The loop does not stop at a match, so if there are several storage components, the
            // last one in the collection is used.
            foreach (var component in game.Components)
            {
                if (typeof(Highscores2.Storage)
                         .IsAssignableFrom(component.GetType()))
                {
                    highscoreStorage = (Highscores2.Storage)component;
                }
            }

            // If we couldn't find a Highscores2.Storage component,
            if (highscoreStorage == null)
            {
                // throw an exception. All of the Highscores2.Network functions
                // assume Highscores2.Storage is running.
                throw new InvalidOperationException(
                    "Could not find an instance of Highscores2.Storage class in " +
                    "your game's collection of components. Please add an instance " +
                    "of the Highscores2.Storage class to your game's Components " +
                    "collection.");
            }

            // Both statics are overwritten on every call, so calling Attach again replaces the
            // previous instance.
            Network.storage = highscoreStorage;
            Network.Instance = new NetworkEx(game,a_screenManager);
            return Network.Instance;
        }

        /// <summary>
        /// Passes the decision to the screen manager on each call.
        /// </summary>
        protected override bool NetworkSessionCreationIsAllowed()
        {
            return m_screenManager.NetworkSessionCreationIsAllowed();
        }
    }
}
