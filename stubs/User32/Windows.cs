// Stand-in for Windows' user32.dll under Mono (with user32.c): the window functions that the add-in and GeneralLib
// declare, answered from this process's Windows Forms windows. A window's class is the one its program gives it here
// (the host gives its window PowerPoint's), else the class of Windows Forms' windows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace User32
{
    public static class Windows
    {
        delegate IntPtr ForegroundFn();
        delegate IntPtr FindFn(string cls, string title);
        delegate IntPtr SetParentFn(IntPtr child, IntPtr parent);
        delegate int WindowsFn([Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] IntPtr[] handles, int max);
        delegate int VisibleFn(IntPtr h);
        delegate int ClassNameFn(IntPtr h, IntPtr buf, int max);
        delegate int ReleaseCaptureFn();
        delegate IntPtr SendFn(IntPtr h, int msg, IntPtr w, IntPtr l);

        [DllImport("libuser32stub.so")]
        static extern void User32Install(ForegroundFn foreground, FindFn find, SetParentFn setParent, WindowsFn windows, VisibleFn visible, ClassNameFn className, ReleaseCaptureFn releaseCapture, SendFn send);

        [DllImport("libX11")]
        static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")]
        static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")]
        static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11")]
        static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int count);
        [DllImport("libX11")]
        static extern int XFlush(IntPtr display);

        static IntPtr Display;
        static readonly Dictionary<Control, string> Classes = new Dictionary<Control, string>();
        // Held here: the native side keeps only their entry points.
        static readonly ForegroundFn Foreground = () => Form.ActiveForm == null ? IntPtr.Zero : Form.ActiveForm.Handle;
        static readonly FindFn Find = (cls, title) => TopLevel().Where(f => (cls == null || ClassOf(f) == cls) && (title == null || f.Text == title)).Select(f => f.Handle).FirstOrDefault();
        static readonly SetParentFn SetParentAnswer = SetParent;
        static readonly WindowsFn TopLevelHandles = (handles, max) => { IntPtr[] all = TopLevel().Select(f => f.Handle).Take(max).ToArray(); all.CopyTo(handles, 0); return all.Length; };
        static readonly VisibleFn Visible = h => Control.FromHandle(h) != null && Control.FromHandle(h).Visible ? 1 : 0;
        static readonly ClassNameFn ClassNameAnswer = ClassName;
        static readonly ReleaseCaptureFn ReleaseCaptureAnswer = ReleaseCapture;
        static readonly SendFn SendAnswer = SendMessage;

        // Mono's SendKeys finds no X key for the F keys (F5 arrives as T): its table gets their keysyms (XK_F1 on).
        public static void Install()
        {
            Type keyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.X11Keyboard");
            int[] vkeyToKeysym = (int[])keyboard?.GetField("nonchar_vkey_key", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            for (int k = 0; vkeyToKeysym != null && k < 12; k++) vkeyToKeysym[(int)Keys.F1 + k] = 0xFFBE + k;
            User32Install(Foreground, Find, SetParentAnswer, TopLevelHandles, Visible, ClassNameAnswer, ReleaseCaptureAnswer, SendAnswer);
        }

        // Brings the window to the front and makes it the active one, with the keyboard focus, before it returns, as
        // Windows does: with no window manager on the X display, its part (the root window's _NET_ACTIVE_WINDOW, which
        // Mono follows) is done here. It is cleared first: Mono activates a window only when the value changes, and a
        // window that it still holds active may have lost the focus to a window since closed. Mono reads the value back
        // at once but activates the window only once it has handled the change.
        public static void SetForegroundWindow(Form window)
        {
            if (Display == IntPtr.Zero) Display = XOpenDisplay(IntPtr.Zero);
            window.BringToFront();
            if (Form.ActiveForm == window && window.ContainsFocus) return;
            bool activated = false;
            EventHandler onActivated = (s, e) => activated = true;
            window.Activated += onActivated;
            foreach (IntPtr active in new[] { IntPtr.Zero, window.Handle })
                XChangeProperty(Display, XDefaultRootWindow(Display), XInternAtom(Display, "_NET_ACTIVE_WINDOW", false), (IntPtr)33, 32, 0, new[] { active }, 1);
            XFlush(Display);
            for (int i = 0; i < 100 && !(activated && window.ContainsFocus); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            window.Activated -= onActivated;
        }

        public static void SetClassName(Control window, string className)
        {
            Classes[window] = className;
        }

        static IEnumerable<Form> TopLevel()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.TopLevel).ToList();
        }

        static string ClassOf(Control c)
        {
            string name;
            return Classes.TryGetValue(c, out name) ? name : "WindowsForms10.Window.8.app.0";
        }

        // The class name with its ending zero, cut to the buffer; its length.
        static int ClassName(IntPtr h, IntPtr buf, int max)
        {
            Control c = Control.FromHandle(h);
            if (c == null || max <= 0) return 0;
            byte[] name = Encoding.UTF8.GetBytes(ClassOf(c));
            int n = Math.Min(name.Length, max - 1);
            Marshal.Copy(name, 0, buf, n);
            Marshal.WriteByte(buf, n, 0);
            return n;
        }

        // The window becomes a child of the other; the old parent (0 for a top-level window) is returned, 0 on failure.
        static IntPtr SetParent(IntPtr child, IntPtr parent)
        {
            Control c = Control.FromHandle(child), p = Control.FromHandle(parent);
            if (c == null || p == null) return IntPtr.Zero;
            IntPtr old = c.Parent == null ? IntPtr.Zero : c.Parent.Handle;
            if (c is Form) ((Form)c).TopLevel = false;
            c.Parent = p;
            return old;
        }

        static int ReleaseCapture()
        {
            foreach (Control c in TopLevel().SelectMany(All).Where(o => o.Capture)) c.Capture = false;
            return 1;
        }

        static IEnumerable<Control> All(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
        }

        // Handed to the window's own message handling, as Windows does; 0 for a window of no control here.
        static IntPtr SendMessage(IntPtr h, int msg, IntPtr w, IntPtr l)
        {
            Control c = Control.FromHandle(h);
            if (c == null) return IntPtr.Zero;
            object[] m = { Message.Create(h, msg, w, l) };
            typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(c, m);
            return ((Message)m[0]).Result;
        }
    }
}
