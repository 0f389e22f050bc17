// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Excel's own enums have many more members than these.
    /// </summary>
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131 }
    public enum XlVAlign { xlVAlignCenter = -4108 }
    public enum XlBordersIndex { xlEdgeTop = 8, xlEdgeBottom = 9, xlInsideHorizontal = 12 }
    public enum XlPageOrientation { xlLandscape = 2 }
    public enum XlLineStyle { xlContinuous = 1 }
}
