namespace SolveNor
{
    // In-process keyboard hook used during a show when PowerPoint is older than 15 (PPTShow turns it on on a vote
    // slide, where PowerPoint 15 and later get "StartHotKey" sent to HotKeyServer). Only its on/off state is kept here:
    // which keys it takes is HotKeyServer's, which is not part of this code.
    public class HotKey
    {
        public bool EnabledKeyHook { get; set; }
    }
}
