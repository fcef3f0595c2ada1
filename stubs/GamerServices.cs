/*
 * Stand-in for XNA 4.0's Microsoft.Xna.Framework.GamerServices, which MonoGame does not have.
 * Store and sign-in services are not rebuilt: the game is always in trial (unpaid), the store
 * opens nothing and buys nothing, and nobody is signed in. SimulateTrialMode is a plain flag read
 * by the game's own simulated-store path (GameStateManagementGame.SetRealMarketPlace(false)).
 */
using System;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsTrialMode
        {
            get { return true; }
        }

        public static bool SimulateTrialMode { get; set; }

        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public abstract class Gamer
    {
        private static readonly SignedInGamerCollection ms_signedInGamers = new SignedInGamerCollection();

        public string Gamertag { get; protected set; }

        public static SignedInGamerCollection SignedInGamers
        {
            get { return ms_signedInGamers; }
        }
    }

    public class SignedInGamer : Gamer
    {
        public SignedInGamer(PlayerIndex a_playerIndex, string a_gamertag)
        {
            PlayerIndex = a_playerIndex;
            Gamertag = a_gamertag;
        }

        public PlayerIndex PlayerIndex { get; private set; }
    }

    public class SignedInGamerCollection
    {
        /// <summary>
        /// The gamer signed in on that pad: nobody ever signs in here.
        /// </summary>
        public SignedInGamer this[PlayerIndex a_index]
        {
            get { return null; }
        }
    }

    public class GamerPrivilegeException : Exception
    {
        public GamerPrivilegeException(string a_message) : base(a_message)
        {
        }
    }
}
