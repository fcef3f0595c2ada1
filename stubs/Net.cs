/*
 * Stand-in for XNA 4.0's Microsoft.Xna.Framework.Net, which MonoGame does not have. LIVE sessions
 * are not rebuilt: no session is ever created or found here.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public class NetworkSession
    {
        private NetworkSession()
        {
        }

        public List<LocalNetworkGamer> LocalGamers { get; private set; }

        public List<NetworkGamer> RemoteGamers { get; private set; }

        public NetworkGamer Host { get; private set; }
    }

    public class NetworkGamer : Gamer
    {
        public NetworkSession Session { get; protected set; }
    }

    public class LocalNetworkGamer : NetworkGamer
    {
    }
}
