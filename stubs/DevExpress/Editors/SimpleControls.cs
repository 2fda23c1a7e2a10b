// Stand-in for DevExpress XtraEditors simple controls (not served here): buttons, labels, panels,
// list boxes and the split container, each the matching WinForms control with the settings the
// project's callers set.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum FilterEditorViewMode { Visual, Text, VisualAndText, TextAndVisual }
    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    /// <summary>Push button with appearance, image and look-and-feel options.</summary>
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
            ImageOptions = new ImageOptions();
            UseVisualStyleBackColor = true;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserLookAndFeel LookAndFeel { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new ImageOptions ImageOptions { get; private set; }
        public DefaultBoolean ShowFocusRectangle { get; set; } = DefaultBoolean.Default;
        protected override bool ShowFocusCues { get { return ShowFocusRectangle != DefaultBoolean.False && base.ShowFocusCues; } }
        /// <summary>
        /// Appearance and ImageOptions are applied only once, when the control is created, so later
        /// changes to them never reach the button; in DevExpress they take effect whenever they
        /// change.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Appearance.Options.UseFont) Font = Appearance.Font;
            if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
            if (ImageOptions.Image != null && Image == null) Image = ImageOptions.Image;
            if (ImageOptions.ImageIndex >= 0 && ImageList != null) ImageIndex = ImageOptions.ImageIndex;
        }
    }

    /// <summary>Label; DevExpress-style markup tags in the text are shown as plain text.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject(); AppearanceHovered = new AppearanceObject(); AppearancePressed = new AppearanceObject();
            AutoSize = true;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserLookAndFeel LookAndFeel { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceHovered { get; private set; }
        public AppearanceObject AppearancePressed { get; private set; }
        public string ToolTip { get; set; }
        /// <summary>
        /// Every tag is always removed before painting, so the text shows no HTML formatting; a
        /// DevExpress label shows the tags as literal text unless HTML drawing is switched on, and
        /// then it renders them as formatting.
        /// </summary>
        internal static string StripTags(string s) { return s == null ? null : Regex.Replace(s, "<[^>]*>", ""); }
        protected override void OnPaint(PaintEventArgs e)
        {
            string raw = base.Text;
            string shown = StripTags(raw);
            if (shown == raw) { base.OnPaint(e); return; }
            TextRenderer.DrawText(e.Graphics, shown, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.WordBreak);
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Appearance.Options.UseFont) Font = Appearance.Font;
            if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
            if (Appearance.Image != null && Image == null) Image = Appearance.Image;
        }
    }

    /// <summary>Label with a link: a click raises HyperlinkClick.</summary>
    public class HyperlinkLabelControl : LabelControl
    {
        public event HyperlinkClickEventHandler HyperlinkClick;
        public HyperlinkLabelControl() { ForeColor = Color.Blue; Cursor = Cursors.Hand; }
        /// <summary>
        /// A click anywhere on the control raises HyperlinkClick in this stub. Link is the first
        /// href target, or the tag-free text when there is none. DevExpress raises the event only
        /// for a click on the link itself.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            string text = StripTags(Text);
            Match m = Regex.Match(Text ?? "", "<href\\s*=?\\s*\"?([^\">]*)\"?>", RegexOptions.IgnoreCase);
            HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = m.Success ? m.Groups[1].Value : text, Text = text });
        }
    }

    /// <summary>Panel with a border.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { LookAndFeel = new UserLookAndFeel(this); Appearance = new AppearanceObject(); }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// Only two values come back here: NoBorder maps to no border, and any other style maps to
        /// a single line that reads back as Default. The DevExpress panel keeps the style it was
        /// given, for example Simple.
        /// </summary>
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default; }
            set { base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>List box. DataSource fills Items from the given list (a copy: set it again after the
    /// list changed) rather than binding, which under Mono fails when a changed list is bound again.</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        object dataSource;
        public ListBoxControl() { LookAndFeel = new UserLookAndFeel(this); Appearance = new AppearanceObject(); IntegralHeight = false; }
        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                BeginUpdate();
                try
                {
                    Items.Clear();
                    if (value != null && ListBindingHelper.GetList(value) is IEnumerable list) foreach (object o in list) Items.Add(o);
                }
                finally { EndUpdate(); }
            }
        }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Split container: Horizontal=true puts the panels side by side; PanelVisibility hides one.</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        SplitPanelVisibility panelVisibility;
        public SplitContainerControl() { LookAndFeel = new UserLookAndFeel(this); }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }
        public int SplitterPosition
        {
            get { return SplitterDistance; }
            set { try { SplitterDistance = value; } catch (InvalidOperationException) { } catch (ArgumentOutOfRangeException) { } }
        }
        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set { panelVisibility = value; Panel1Collapsed = value == SplitPanelVisibility.Panel2; Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A button of a data navigator.</summary>
    public class NavigatorButton
    {
        public NavigatorButton(NavigatorButtonType type) { ButtonType = type; }
        public NavigatorButtonType ButtonType { get; private set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public string Hint { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
    }
    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Error provider: SetError shows an error icon beside a control, ClearErrors removes all.</summary>
    public class DXErrorProvider : ErrorProvider
    {
        readonly System.Collections.Generic.HashSet<Control> withErrors = new System.Collections.Generic.HashSet<Control>();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : base(container) { }
        public DXErrorProvider(ContainerControl parentControl) : base(parentControl) { }
        public new void SetError(Control control, string errorText)
        {
            base.SetError(control, errorText);
            if (string.IsNullOrEmpty(errorText)) withErrors.Remove(control); else withErrors.Add(control);
        }
        public bool HasErrors { get { return withErrors.Count > 0; } }
        public void ClearErrors()
        {
            foreach (Control c in new System.Collections.Generic.List<Control>(withErrors)) base.SetError(c, "");
            withErrors.Clear();
        }
    }
}
