using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolveNor
{
    // The edit task pane's content (PPTEdit.Panel): the panel of the edited slide with the chart parameters below it.
    public partial class PanelHost : UserControl
    {
        // One panel of each class, made when first needed (their constructors subscribe to static events).
        readonly Dictionary<Type, UserControl> panels = new Dictionary<Type, UserControl>();

        public UserControl PanelNow { get; private set; }

        public PanelHost()
        {
            InitializeComponent();
        }

        // Shows the panel of the slide type over ts (the edit slide's tags) and loads it; none for a plain slide.
        public void ShowPanel(ResponseType type, TagSet ts)
        {
            Type t = type == ResponseType.None ? null : type == ResponseType.Vote ? typeof(PanelVote) : type == ResponseType.SignIn ? typeof(PanelSignIn)
                : type == ResponseType.OperatorSlide ? typeof(PanelOperator) : type == ResponseType.SlideCompChart ? typeof(PanelSlideCompChart)
                : type == ResponseType.SlideCompGroup ? typeof(PanelSlideCompGroup) : type == ResponseType.CompVote ? typeof(PanelSlideCompVote) : typeof(PanelSlide);
            UserControl p = null;
            if (t != null && !panels.TryGetValue(t, out p))
            {
                panels[t] = p = (UserControl)Activator.CreateInstance(t);
                p.Location = new System.Drawing.Point(0, 0);
                Controls.Add(p);
            }
            foreach (UserControl o in panels.Values) o.Visible = o == p;
            PanelNow = p;
            ucChartPara.Visible = p != null;
            if (p == null) return;
            ucChartPara.InitChartRateVote(type);
            ((IPanel)p).TagSet = ts;
            ((IPanel)p).LoadData();
            SetUcChartPos();
        }

        // A tag of the edit slide changed outside its panel.
        public void ChangeData(TagKey tagKey, object value)
        {
            if (PanelNow is IPanelChange) ((IPanelChange)PanelNow).ChangeData(tagKey, value);
        }

        // Puts the chart-parameter block below the shown panel, after a panel changed its height.
        public void SetUcChartPos()
        {
            ucChartPara.Top = (PanelNow == null ? 0 : PanelNow.Bottom) + 6;
        }
    }
}
