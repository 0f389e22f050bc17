// Stand-in for the ARS SDK's network base connection (TorteNix.BaseConnection): no base station exists here. The bases
// on the network are the addresses of this machine (loopback or one of its interfaces); a base answers with the last
// number of its address as its ID (127.0.0.1 is base 1). Setting BaseIP connects the bases at the addresses given and
// drops the ones connected before that are not among them, raising baseOnLine(ID, 1) or (ID, 0) on the caller's thread;
// an address that is not this machine's answers nothing.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace TorteNix
{
    public delegate void BaseOnLineEventHandler(int BaseID, int BaseState);

    public class BaseConnection
    {
        public event BaseOnLineEventHandler baseOnLine;

        private List<int> connected = new List<int>();

        /// <summary>Comma list of the bases' IP addresses, one per base ID scanned (repeats and empty items allowed).</summary>
        public string BaseIP
        {
            set
            {
                List<int> found = new List<int>();
                foreach (string s in (value ?? "").Split(','))
                {
                    IPAddress a;
                    if (!IPAddress.TryParse(s.Trim(), out a) || !IsThisMachine(a))
                        continue;
                    int id = a.GetAddressBytes().Last();
                    if (!found.Contains(id))
                        found.Add(id);
                }
                List<int> before;
                lock (connected)
                {
                    before = connected;
                    connected = found;
                }
                foreach (int id in before.Except(found))
                    Raise(id, 0);
                foreach (int id in found.Except(before))
                    Raise(id, 1);
            }
        }

        /// <summary>The program holding a base this one could not get (state 5); no other program runs bases here.</summary>
        public string BaseUsedByApp
        {
            get { return ""; }
        }

        private static bool IsThisMachine(IPAddress a)
        {
            return IPAddress.IsLoopback(a) || NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(n => n.GetIPProperties().UnicastAddresses).Any(u => u.Address.Equals(a));
        }

        private void Raise(int id, int state)
        {
            if (baseOnLine != null)
                baseOnLine(id, state);
        }
    }
}
