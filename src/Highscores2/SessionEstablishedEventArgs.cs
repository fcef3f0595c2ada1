namespace Highscores2 {    
    // Event arguments containing the network session object
    public class SessionEstablishedEventArgs : System.EventArgs {
        public Microsoft.Xna.Framework.Net.NetworkSession Session;
    }
}
