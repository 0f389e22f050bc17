namespace SolveNor
{
    // Order slide: an option's rank score and how often it was picked at each rank.
    public class OrderItem
    {
        public int No { get; set; }
        public double Score { get; set; }
        public int[] Count { get; set; }

        public OrderItem(int no, double score, int[] count)
        {
            No = no;
            Score = score;
            Count = count;
        }
    }
}
