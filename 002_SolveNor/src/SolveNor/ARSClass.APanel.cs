using System;

namespace SolveNor.ARSClass
{
    public static class APanel
    {
        // The operator's name as entered on the presentation's OperatorSlide (OEM OptionMaker report headers).
        public static string GetPptOperatorName()
        {
            throw new NotImplementedException();
        }
    }
}
