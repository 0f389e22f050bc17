using System;

namespace TorteNix
{
    // Wrapper of the ARS SDK's base connection.
    public class BaseConnection
    {
        public string BaseIP
        {
            set { throw new NotImplementedException(); }
        }

        public string BaseUsedByApp
        {
            get { throw new NotImplementedException(); }
        }
    }
}
