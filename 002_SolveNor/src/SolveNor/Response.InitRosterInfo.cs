namespace SolveNor
{
    public partial class Response
    {
        // The roster was turned on: reload it and what the current slide takes from it.
        private void InitRosterInfo()
        {
            RosterNow.LoadRoster();
            if (CurrentSlide == null) return;
            InitRosterVoteRate(CurrentSlide);
            InitRosterSignInCode(CurrentSlide);
            LoadAuthorKeypadList();
        }
    }
}
