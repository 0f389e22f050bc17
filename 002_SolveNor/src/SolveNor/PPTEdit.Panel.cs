using Microsoft.Office.Tools;

namespace SolveNor
{
    public partial class PPTEdit
    {
        CustomTaskPane paneEdit;

        // The edit slide changed: the task pane shows the panel of its type over its tags, read-only while it has responses.
        void ShowPanel()
        {
            if (Panel == null)
            {
                Panel = new PanelHost();
                paneEdit = Globals.TorteNixARSAddIn.CustomTaskPanes.Add(Panel, GlobalInfo.GetAppTitle());
                paneEdit.Visible = true;
            }
            TagSet.ReadOnlyPPT = TagSet.GetValue(TagKey.Responsed).ToInt == 1;
            Panel.ShowPanel(ResponseTypeSlideEdit, TagSet);
        }
    }
}
