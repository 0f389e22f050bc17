/*
 * Declares the handler signature for events that pass a ResponsePar.
 */
namespace SolveNor
{
    public delegate void ResponseEventHander(ResponsePar par);
}
