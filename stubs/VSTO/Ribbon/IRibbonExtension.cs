// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
namespace Microsoft.Office.Tools.Ribbon
{
    public interface IRibbonExtension { }
}
