// Stand-in for the PVS SDK wrapper (PVSServer.MyPVS, W52/W00/W40 bases): no base station exists here. The machine has
// the bases of PluggedIn (one, base 1); BaseConnectOpen opens them (only the first with IsOneBase) and raises
// BaseConnectEvent(ID, 1) for each, BaseConnectClose closes them and raises BaseConnectEvent(0, 0) (every base), on the
// caller's thread.
using System.Linq;

namespace PVSServer
{
    public delegate void BaseConnectEventHandler(int ID, int iStatus);

    public class MyPVS
    {
        public static readonly int[] PluggedIn = { 1 };

        public event BaseConnectEventHandler BaseConnectEvent;

        public bool IsOneBase { get; set; }

        public void BaseConnectOpen()
        {
            foreach (int id in IsOneBase ? PluggedIn.Take(1) : PluggedIn)
                Raise(id, 1);
        }

        public void BaseConnectClose()
        {
            Raise(0, 0);
        }

        private void Raise(int id, int status)
        {
            if (BaseConnectEvent != null)
                BaseConnectEvent(id, status);
        }
    }
}
