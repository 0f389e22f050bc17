using System;

namespace SolveNor
{
    // In-process keyboard hook used during a show when PowerPoint is older than 15.
    public class HotKey
    {
        public bool EnabledKeyHook
        {
            set { throw new NotImplementedException(); }
        }
    }
}
