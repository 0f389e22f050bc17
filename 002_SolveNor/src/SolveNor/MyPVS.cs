using System;

namespace PVSServer
{
    // Wrapper of the PVS SDK (W52/W00/W40 bases).
    public class MyPVS
    {
        public bool IsOneBase { get; set; }

        public void BaseConnectOpen()
        {
            throw new NotImplementedException();
        }

        public void BaseConnectClose()
        {
            throw new NotImplementedException();
        }
    }
}
