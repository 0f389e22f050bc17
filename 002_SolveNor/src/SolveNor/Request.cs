namespace SolveNor
{
    // Receiver of keypad requests (Response.ARSRequest).
    public class Request
    {
    }
}
