// Stand-in for DevExpress XtraSplashScreen and XtraWaitForm (not served here): the wait form is
// shown modeless on top of its parent on the calling thread (repainted after each caption or
// description change); ParentFormState.Locked disables the parent until CloseForm.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWaitForm
{
    /// <summary>Base of wait forms: caption and description set through SplashScreenManager.</summary>
    public class WaitForm : Form
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
        }
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    using DevExpress.XtraWaitForm;

    public enum ParentFormState { Unlocked, Locked }

    public class SplashScreenManager
    {
        static SplashScreenManager current;
        readonly Form form;
        readonly Form parent;
        readonly bool locked;

        SplashScreenManager(Form form, Form parent, bool locked) { this.form = form; this.parent = parent; this.locked = locked; }

        /// <summary>The manager of the form on screen, or null when none is shown.</summary>
        public static SplashScreenManager Default { get { return current; } }

        public static void ShowForm(Type type) { ShowForm(null, type, true, true, ParentFormState.Unlocked); }
        public static void ShowForm(Form parentForm, Type type) { ShowForm(parentForm, type, true, true, ParentFormState.Unlocked); }
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut) { ShowForm(parentForm, type, useFadeIn, useFadeOut, ParentFormState.Unlocked); }
        /// <summary>
        /// useFadeIn and useFadeOut are ignored in this stub, so the form appears at once.
        /// DevExpress fades the form in when useFadeIn is true.
        /// </summary>
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, ParentFormState parentFormState)
        {
            if (current != null) CloseForm(false);
            var f = (Form)Activator.CreateInstance(type);
            bool locked = parentFormState == ParentFormState.Locked && parentForm != null;
            if (f is WaitForm) f.StartPosition = FormStartPosition.Manual;
            Rectangle area = parentForm != null && parentForm.Visible ? parentForm.Bounds : Screen.PrimaryScreen.WorkingArea;
            f.Location = new Point(area.Left + (area.Width - f.Width) / 2, area.Top + (area.Height - f.Height) / 2);
            current = new SplashScreenManager(f, parentForm, locked);
            if (locked) parentForm.Enabled = false;
            f.Show();
            f.Refresh();
        }

        public static void CloseForm() { CloseForm(false); }
        public static void CloseForm(bool throwExceptionIfAlreadyClosed) { CloseForm(throwExceptionIfAlreadyClosed, 0, null); }
        /// <summary>
        /// closingDelay is ignored in this stub, so the form closes at once. DevExpress waits that
        /// many milliseconds before closing it.
        /// </summary>
        public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form parentForm)
        {
            SplashScreenManager m = current;
            if (m == null)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash Form has already been closed.");
                return;
            }
            current = null;
            if (m.locked && m.parent != null && !m.parent.IsDisposed) m.parent.Enabled = true;
            if (!m.form.IsDisposed) { m.form.Close(); m.form.Dispose(); }
            Form p = parentForm ?? m.parent;
            if (p != null && !p.IsDisposed && p.Visible) p.Activate();
        }

        public void SetWaitFormCaption(string caption)
        {
            if (form is WaitForm w && !w.IsDisposed) { w.SetCaption(caption); w.Refresh(); }
        }
        public void SetWaitFormDescription(string description)
        {
            if (form is WaitForm w && !w.IsDisposed) { w.SetDescription(description); w.Refresh(); }
        }
    }
}
