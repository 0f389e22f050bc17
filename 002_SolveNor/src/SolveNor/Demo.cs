using System;
using System.Collections.Generic;

namespace SolveNor
{
    // Demo mode (System.ini DemoEnable): presses of its own keypads, shaped to the slide's type.
    public class Demo : IResponse
    {
        public static string[] Keypads;
        public static Dictionary<string, string> PollList;

        public TagSet TagSet { get; set; }
        public TorteNix.BaseConnection BaseConnection { get; set; }
        public ResponseType ResponseType { get; set; }
        public event ResponseEventHander ResponseEventHander;

        public void Stop()
        {
            throw new NotImplementedException();
        }
    }
}
