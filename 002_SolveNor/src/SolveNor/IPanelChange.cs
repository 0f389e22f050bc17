namespace SolveNor
{
    // A panel told when one of its slide's tags changes from outside the panel.
    public interface IPanelChange
    {
        void ChangeData(TagKey tagKey, object value);
    }
}
