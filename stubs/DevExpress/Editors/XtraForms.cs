// Stand-in for DevExpress XtraEditors (not served here): forms, user controls, message box and
// style controller, built on the plain WinForms Form/UserControl.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class FormIconOptions
    {
        readonly Form owner;
        internal FormIconOptions(Form owner) { this.owner = owner; }
        public Icon Icon { get { return owner.Icon; } set { if (value != null) owner.Icon = value; } }
        /// <summary>
        /// SvgImage is only stored in this stub and is never set as the form icon. DevExpress shows
        /// it in the title bar.
        /// </summary>
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public bool ShowIcon { get { return owner.ShowIcon; } set { owner.ShowIcon = value; } }
    }

    /// <summary>Form with look-and-feel, icon and appearance options.</summary>
    public class XtraForm : Form
    {
        public XtraForm()
        {
            LookAndFeel = new UserLookAndFeel(this);
            IconOptions = new FormIconOptions(this);
            Appearance = new AppearanceObject();
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserLookAndFeel LookAndFeel { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormIconOptions IconOptions { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; private set; }

        /// <summary>
        /// This stub applies the appearance once, at load, so later changes to Appearance do not
        /// reach the form. DevExpress applies appearance changes as they are made.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseBackColor && Appearance.BackColor.A == 255) BackColor = Appearance.BackColor;
            if (Appearance.Options.UseFont) Font = Appearance.Font;
            base.OnLoad(e);
        }
    }

    /// <summary>User control with look-and-feel settings.</summary>
    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { LookAndFeel = new UserLookAndFeel(this); Appearance = new AppearanceObject(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserLookAndFeel LookAndFeel { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>Shared style settings for editors.</summary>
    public class StyleController : Component, ISupportInitialize
    {
        public StyleController() { LookAndFeel = new UserLookAndFeel(this); Appearance = new AppearanceObject(); }
        public StyleController(IContainer container) : this() { container?.Add(this); }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
