namespace SolveNor
{
    public partial class BaseConnect
    {
        // 0: bases matched by ID; ByMacAddress and later: by SN/MAC address.
        public enum BaseMatchMode
        {
            ByMacAddress = 1,
        }
    }
}
