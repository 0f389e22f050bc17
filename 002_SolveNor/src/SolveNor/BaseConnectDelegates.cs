/*
 * Delegate signatures only, with no behaviour of their own: ConnectEvent passes base IDs as one
 * string, three others pass an int baseID, and the OnPvs* callbacks pass an ID with a status, mode
 * and info, or an error number and text.
 */
namespace SolveNor
{
    public delegate void ConnectEvent(string baseIDs);
    public delegate void ReTryConnectEvt();
    public delegate void ConnectStatusEvent(int baseID);
    public delegate void ReadBaseInfoEvent(int baseID);
    public delegate void SysConfigBaseListEvent(int baseID, string key, int value);
    public delegate void ResponseStateEventHander(bool isResponse);
    public delegate void ActiveSlideWindowEventHander();

    public delegate void OnPvsBaseConnectEvent(int ID, int iStatus);
    public delegate void OnPvsBaseEvent(int ID, int iMode, string sInfo);
    public delegate void OnPvsCommErrEx(string ID, int ErrNo, string ErrInfo);
    public delegate void OnPvsCommErrSys(string ID, int ErrNo, string ErrInfo);
}
