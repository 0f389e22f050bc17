namespace SolveNor
{
    // Business object of a vote (Response.Busines), made by Response.InitBusines for the slide's response type.
    public interface IResponse
    {
        TagSet TagSet { get; set; }
        TorteNix.BaseConnection BaseConnection { get; set; }
        ResponseType ResponseType { get; set; }
        event ResponseEventHander ResponseEventHander;
        void Stop();
    }
}
