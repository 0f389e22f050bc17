// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint: the enums the add-in uses, with Office's values.
namespace Microsoft.Office.Core
{
    /// <summary>
    /// Each enum here holds only some of Office's members, so any other Office value has no name in
    /// this stub.
    /// </summary>
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoTriStateMixed = -2 }
    public enum MsoShapeType { msoAutoShape = 1, msoPicture = 13, msoPlaceholder = 14, msoTextBox = 17, msoTable = 19 }
    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }
    public enum MsoAutoSize { msoAutoSizeTextToFitShape = 2 }
    public enum MsoVerticalAnchor { msoAnchorMiddle = 3 }
    public enum MsoHorizontalAnchor { msoAnchorCenter = 2 }
    public enum MsoZOrderCmd { msoBringToFront = 0, msoSendToBack = 1, msoBringForward = 2 }
    public enum MsoAutoShapeType { msoShapeRectangle = 1, msoShapeRoundedRectangle = 5 }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpParagraphAlignment { ppAlignLeft = 1 }
    public enum PpBulletType { ppBulletNone = 0, ppBulletNumbered = 2 }
    public enum PpNumberedBulletStyle { ppBulletAlphaUCPeriod = 1, ppBulletArabicPeriod = 3 }
    public enum PpSaveAsFileType { ppSaveAsDefault = 11 }
    public enum PpSlideLayout { ppLayoutTitleOnly = 11, ppLayoutBlank = 12 }
}
