namespace SolveNor
{
    // One row of the group-MVP ranking table (PPTOper.ShowTable...MVP).
    public class RankGroupMVPData
    {
        public int rank;
        public string group;
        public string name;
        public double score;
    }
}
