// Stand-in for DevExpress LookAndFeel (not served here): skin and style settings are kept as plain
// properties; the stand-in paints with the ordinary WinForms look.
using System;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        public UserLookAndFeel() { }
        public UserLookAndFeel(object owner) { Owner = owner; }
        public object Owner { get; private set; }
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel(null);
        public string SkinName { get; set; } = "DevExpress Style";
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public float TouchScaleFactor { get; set; } = 1f;
        public void Assign(UserLookAndFeel source) { if (source == null) return; SkinName = source.SkinName; Style = source.Style; UseDefaultLookAndFeel = source.UseDefaultLookAndFeel; UseWindowsXPTheme = source.UseWindowsXPTheme; }
    }
}
