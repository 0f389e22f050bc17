using System;

namespace SolveNor
{
    public partial class Response
    {
        private void InitRosterInfo()
        {
            throw new NotImplementedException();
        }
    }
}
