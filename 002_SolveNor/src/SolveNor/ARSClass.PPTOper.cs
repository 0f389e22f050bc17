// ReportEx reaches the add-in's PPTOper through the namespace ARSClass.
namespace SolveNor.ARSClass
{
    public class PPTOper : SolveNor.PPTOper
    {
    }
}
