/*
 * Provides static WinForms helpers: collecting all nested child controls, centering a form on its
 * current or second screen, checking named radio buttons or check boxes, finding the checked radio
 * button in a group, and picking the second screen.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GeneralLib
{
    public static class ControlOper
    {
        /// <summary>
        /// parent 下所有层级的子控件，加到 list 后返回（list 为 null 时新建）
        /// </summary>
        public static List<Control> GetControls(Control parent, List<Control> list)
        {
            if (list == null) list = new List<Control>();
            foreach (Control c in parent.Controls)
            {
                // Each parent is added before its children (depth-first pre-order), so a Panel p
                // holding a Button b gives [p, b].
                list.Add(c);
                GetControls(c, list);
            }
            return list;
        }

        /// <summary>
        /// 窗体居中：secondScreen 为 true 时放到第二屏（放映屏）上，否则在窗体当前所在屏居中
        /// </summary>
        public static void CenterForm(Form f, bool secondScreen)
        {
            Screen sc = secondScreen ? GetSecondScreen() : Screen.FromControl(f);
            // The second screen uses its full Bounds, while the current screen uses WorkingArea,
            // which excludes the taskbar. For example, an 800x600 form on a 1920x1080 area
            // starting at (0,0) goes to (560,240).
            Rectangle r = secondScreen ? sc.Bounds : sc.WorkingArea;
            f.Location = new Point(r.Left + (r.Width - f.Width) / 2, r.Top + (r.Height - f.Height) / 2);
        }

        /// <summary>
        /// 按名称找到 root 下的单选/复选框并选中；空名称跳过
        /// </summary>
        public static void SetControlCheck(Control root, List<string> controlNames)
        {
            foreach (string name in controlNames)
            {
                if (string.IsNullOrEmpty(name)) continue;
                // Find with true searches all depths, and controls that are neither RadioButton
                // nor CheckBox are ignored.
                foreach (Control c in root.Controls.Find(name, true))
                {
                    if (c is RadioButton) ((RadioButton)c).Checked = true;
                    else if (c is CheckBox) ((CheckBox)c).Checked = true;
                }
            }
        }

        /// <summary>
        /// 与 rbt 同组（同一父控件）中被选中的单选框；都没选中时返回 rbt
        /// </summary>
        public static RadioButton GetChecked(RadioButton rbt)
        {
            if (rbt.Parent == null) return rbt;
            // Returns the first checked radio button in the parent's Controls order, and returns
            // rbt itself when it has no parent.
            return rbt.Parent.Controls.OfType<RadioButton>().FirstOrDefault(o => o.Checked) ?? rbt;
        }

        /// <summary>
        /// 第二屏（非主屏），没有时返回主屏
        /// </summary>
        public static Screen GetSecondScreen()
        {
            // Returns the first non-primary screen in AllScreens order.
            return Screen.AllScreens.FirstOrDefault(o => !o.Primary) ?? Screen.PrimaryScreen;
        }
    }
}
