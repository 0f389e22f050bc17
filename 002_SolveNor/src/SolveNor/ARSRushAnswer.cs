/*
 * A response handler that only holds the slide's tags, base connection and slide type; it never
 * raises its own event.
 */
using System;

namespace SolveNor
{
    public class ARSRushAnswer : IResponse
    {
        public TagSet TagSet { get; set; }
        public TorteNix.BaseConnection BaseConnection { get; set; }
        public ResponseType ResponseType { get; set; }
        public event ResponseEventHander ResponseEventHander;

        // Presses come through Response.GetKeyPress; nothing runs here.
        public void Stop()
        {
        }
    }
}
