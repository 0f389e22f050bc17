namespace SolveNor
{
    // A slide-parameter panel shown in the edit task pane; bound to the edited slide's tags.
    public interface IPanel
    {
        TagSet TagSet { get; set; }
        void LoadData();
    }
}
