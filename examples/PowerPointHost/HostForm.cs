/*
 * Builds a window around an AddInHost that Start has already run, because the constructor reads
 * host.Application and host.Ribbons. Each ribbon button or check box becomes a WinForms control,
 * and the controls map remembers its source. Every user action goes through Run, which reports
 * exceptions in a message box and then calls RefreshView. RefreshView also runs every 500 ms, so
 * label, enabled and checked changes that the add-in makes on its own show up. The slide list and
 * the task-pane boxes are rebuilt only when what they show has changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using PPT = Microsoft.Office.Interop.PowerPoint;

namespace PowerPointHost
{
    // PowerPoint's window: the ribbon's controls, the slide list (the selected slide is the edit slide),
    // the slide-show buttons and the task panes. Closing it shuts the add-in down.
    public class HostForm : Form
    {
        readonly AddInHost host;
        readonly FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = true };
        readonly ListBox slides = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        readonly FlowLayoutPanel show = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
        readonly FlowLayoutPanel panes = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 180, FlowDirection = FlowDirection.TopDown };
        /// <summary>
        /// Keys are the mirrored WinForms controls and values are their ribbon controls;
        /// RefreshView copies Label, Enabled, Visible and Checked across.
        /// </summary>
        readonly Dictionary<Control, RibbonControl> controls = new Dictionary<Control, RibbonControl>();
        readonly Timer tmrRefresh = new Timer { Interval = 500 };
        /// <summary>
        /// Presentation name plus the slide IDs last put in the list, such as
        /// "Presentation1:256,257,258"; null forces the first fill.
        /// </summary>
        string shownSlides = null;

        public HostForm(AddInHost host)
        {
            this.host = host;
            Text = "PowerPoint (stand-in)";
            // PowerPoint's frame window: the add-in finds it by its class, brings it forward and sends it F5 / Shift+F5.
            User32.Windows.SetClassName(this, "PPTFrameClass");
            host.Application.Activated += () => User32.Windows.SetForegroundWindow(this);
            KeyPreview = true;
            // KeyPreview lets the form see F5 before the focused control does; Shift decides the
            // starting slide.
            KeyDown += (s, e) => { if (e.KeyCode == Keys.F5) Run(() => StartShow(e.Shift)); };
            ClientSize = new Size(760, 480);
            // Ribbon items are mirrored once, here; items added to a group later get no control.
            foreach (RibbonBase r in host.Ribbons)
                foreach (RibbonTab t in r.Tabs)
                    foreach (RibbonGroup g in t.Groups)
                        foreach (RibbonControl c in g.Items) AddRibbonControl(c);
            // With no presentation these buttons do nothing, and with no show running
            // SlideShowWindow is null, so Previous, Next and End do nothing.
            AddButton(show, "Start show", () => Pres?.SlideShowSettings.Run());
            AddButton(show, "Previous", () => Pres?.SlideShowWindow?.View.Previous());
            AddButton(show, "Next", () => Pres?.SlideShowWindow?.View.Next());
            AddButton(show, "End show", () => Pres?.SlideShowWindow?.View.Exit());
            // Setting SelectedItem in RefreshView also fires this handler, which sets the same
            // slide again.
            slides.SelectedIndexChanged += (s, e) => { if (slides.SelectedItem is SlideItem i) host.SelectSlide(i.Slide); };
            // The Fill list is added first because WinForms docks the last-added control first, so
            // the ribbon, show bar and panes claim their edges before the list fills the rest.
            Controls.Add(slides);
            Controls.Add(panes);
            Controls.Add(show);
            Controls.Add(ribbon);
            tmrRefresh.Tick += (s, e) => RefreshView();
            Load += (s, e) => { RefreshView(); tmrRefresh.Start(); };
            // The timer is stopped before host.Stop so that no tick refreshes against a stopped
            // add-in.
            FormClosed += (s, e) => { tmrRefresh.Stop(); host.Stop(); };
        }

        // F5 shows from the first slide, Shift+F5 from the current one.
        void StartShow(bool fromCurrent)
        {
            if (Pres == null || Pres.Slides.Count == 0) return;
            Pres.SlideShowSettings.StartingSlide = fromCurrent ? host.AddIn.PPTEdit.SlideEdit.SlideIndex : 1;
            Pres.SlideShowSettings.Run();
            // StartingSlide is reset so that the plain "Start show" button, which does not set it,
            // starts from slide 1.
            Pres.SlideShowSettings.StartingSlide = 1;
        }

        PPT.Presentation Pres
        {
            // With no presentation open this gives null instead of reading ActivePresentation.
            get { return host.Application.Presentations.Count > 0 ? host.Application.ActivePresentation : null; }
        }

        void AddRibbonControl(RibbonControl c)
        {
            Control ctl;
            if (c is RibbonCheckBox chk)
            {
                // AutoCheck is off, so the box does not toggle itself; its state comes from the
                // RibbonCheckBox after PerformClick, through RefreshView.
                CheckBox box = new CheckBox { AutoSize = true, AutoCheck = false };
                box.Click += (s, e) => Run(chk.PerformClick);
                ctl = box;
            }
            else if (c is RibbonButton btn)
                ctl = AddButton(null, "", btn.PerformClick);
            else return;
            controls[ctl] = c;
            ribbon.Controls.Add(ctl);
        }

        Button AddButton(Control parent, string text, Action click)
        {
            Button b = new Button { Text = text, AutoSize = true };
            b.Click += (s, e) => Run(click);
            parent?.Controls.Add(b);
            return b;
        }

        void Run(Action a)
        {
            try { a(); }
            catch (Exception ex) { MessageBox.Show(this, ex.Message, Text); }
            // The refresh runs even after a failure, so any partial change made before the
            // exception is shown.
            RefreshView();
        }

        // Ribbon labels and states, the slides of the active presentation and the task panes, as they are now.
        void RefreshView()
        {
            foreach (KeyValuePair<Control, RibbonControl> kp in controls)
            {
                kp.Key.Text = kp.Value.Label;
                kp.Key.Enabled = kp.Value.Enabled;
                kp.Key.Visible = kp.Value.Visible;
                // Only RibbonCheckBox entries are mapped to a CheckBox, so this cast holds.
                if (kp.Key is CheckBox box) box.Checked = ((RibbonCheckBox)kp.Value).Checked;
            }
            PPT.Presentation p = Pres;
            List<SlideItem> items = p == null ? new List<SlideItem>() : p.Slides.Select(s => new SlideItem(s)).ToList();
            string key = (p == null ? "" : p.Name) + ":" + string.Join(",", items.Select(i => i.Slide.SlideID));
            // Rebuilding only on a key change keeps the selection and avoids firing
            // SelectedIndexChanged on every tick; deleting slide 257 changes the key to
            // "Presentation1:256,258".
            if (key != shownSlides)
            {
                shownSlides = key;
                slides.Items.Clear();
                slides.Items.AddRange(items.ToArray());
                // The edit slide stays selected; in another presentation, or once it is gone, the first slide is.
                slides.SelectedItem = items.FirstOrDefault(i => i.Slide == host.AddIn?.PPTEdit.SlideEdit) ?? items.FirstOrDefault();
            }
            CustomTaskPaneCollection coll = host.Factory?.CustomTaskPanes;
            List<CustomTaskPane> list = coll == null ? new List<CustomTaskPane>() : coll.ToList();
            // Boxes are rebuilt only when the pane count changes; otherwise the existing boxes
            // stay and only their checks are updated below.
            if (panes.Controls.Count != list.Count)
            {
                panes.Controls.Clear();
                foreach (CustomTaskPane pane in list)
                {
                    CheckBox box = new CheckBox { Text = pane.Title, AutoSize = true, Tag = pane };
                    box.Click += (s, e) => Run(() => pane.Visible = !pane.Visible);
                    panes.Controls.Add(box);
                }
            }
            foreach (CheckBox box in panes.Controls) box.Checked = ((CustomTaskPane)box.Tag).Visible;
        }

        class SlideItem
        {
            public SlideItem(PPT.Slide s) { Slide = s; }
            public PPT.Slide Slide { get; }
            /// <summary>
            /// The ListBox shows this text, such as "2. Slide 257" for slide index 2 with ID 257.
            /// </summary>
            public override string ToString() { return Slide.SlideIndex + ". Slide " + Slide.SlideID; }
        }
    }
}
