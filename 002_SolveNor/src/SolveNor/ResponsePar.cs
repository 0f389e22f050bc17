using System;

namespace SolveNor
{
    // One keypad answer: the latest per keypad in Response.ResponseDataList, every press in LstResponseData.
    public class ResponsePar
    {
        public string KeyID { get; set; }
        public string KeyValue { get; set; }
        public double Speed { get; set; }
        public DateTime Time { get; set; }
        public int Correct { get; set; }
        public double Score { get; set; }
        public string BaseTag { get; set; }
    }
}
