namespace SolveNor
{
    // A poll candidate, from the slide tags Poll_CandidatesID_n and Poll_CandidatesName_n.
    public class CandidateInfo
    {
        public string CandidateID { get; set; }
        public string CandidateName { get; set; }
    }
}
