/*
 * Reports a gamer and whether they joined, for gamer events.
 */
using System;
using Microsoft.Xna.Framework.GamerServices;

namespace Highscores2
{
    public class GamerEventArgs : EventArgs
    {
        public Gamer Gamer;
        public bool Joined;
    }
}
