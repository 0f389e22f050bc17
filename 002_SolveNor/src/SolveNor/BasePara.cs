/*
 * One base's settings: its ID, IP address, match mode and connection status, which starts as
 * csDisconnect with an empty address.
 */
namespace SolveNor
{
    public class BasePara
    {
        public enum ConnectStatus { csDisconnect, csSuccess, csConnWayErr, csBaseErr, csPortErr, csUserUsed }

        public int BaseID { get; set; }
        public ConnectStatus BaseConnectStatus { get; set; } = ConnectStatus.csDisconnect;
        public string BaseIPAddress { get; set; } = "";
        public int BaseMatchMode { get; set; }
    }
}
