using System;

namespace SolveNor
{
    public class ARSSequence : IResponse
    {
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
