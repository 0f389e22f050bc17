// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
// The pane is a plain window holding the UserControl docked; closing the window hides the pane, as in Office.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Office.Tools
{
    public class CustomTaskPane : IDisposable
    {
        Form window;
        int width;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
            width = control.Width;
        }

        public UserControl Control { get; }
        public string Title { get; }

        public int Width
        {
            get => width;
            set { width = value; if (window != null) window.ClientSize = new Size(value, window.ClientSize.Height); }
        }

        public bool Visible
        {
            get => window != null && window.Visible;
            set
            {
                if (value && window == null)
                {
                    window = new Form { Text = Title, ClientSize = new Size(width, Math.Max(Control.Height, 400)) };
                    Control.Dock = DockStyle.Fill;
                    window.Controls.Add(Control);
                    window.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; window.Hide(); } };
                }
                if (value) window.Show(); else window?.Hide();
            }
        }

        public void Dispose()
        {
            window?.Dispose();
            window = null;
        }
    }
}
