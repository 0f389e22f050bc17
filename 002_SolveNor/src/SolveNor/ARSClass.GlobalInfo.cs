// ReportEx reaches the add-in's GlobalInfo through the namespace ARSClass.
namespace SolveNor.ARSClass
{
    public class GlobalInfo : SolveNor.GlobalInfo
    {
    }
}
