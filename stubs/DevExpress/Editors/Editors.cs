// Stand-in for DevExpress XtraEditors editors (not served here): BaseEdit and the text, button,
// popup and lookup editors, each a plain Control hosting a WinForms TextBox (plus buttons for the
// button editors). EditValue, EditValueChanged, Properties and the button/popup events behave as
// the project's callers expect.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>Control with look-and-feel and a tool tip.</summary>
    public class BaseControl : Control
    {
        public BaseControl() { LookAndFeel = new UserLookAndFeel(this); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserLookAndFeel LookAndFeel { get; private set; }
        /// <summary>
        /// ToolTip and StyleController are only stored in this stub: no tool tip appears on hover
        /// and no style is applied, whereas DevExpress shows the tool tip and applies the style
        /// controller's appearance to the editor.
        /// </summary>
        public string ToolTip { get; set; }
        public StyleController StyleController { get; set; }
        /// <summary>Shows the control's menus (a BarManager).</summary>
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
    }

    /// <summary>Editor with an EditValue and a repository item (Properties) holding its settings.
    /// The item is the one registered under EditorTypeName.</summary>
    public class BaseEdit : BaseControl
    {
        readonly RepositoryItem properties;
        object editValue;
        public event EventHandler EditValueChanged;

        public BaseEdit()
        {
            properties = EditorRegistrationInfo.Default.CreateRepositoryItem(EditorTypeName) ?? new RepositoryItem();
            properties.OwnerEdit = this;
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>Name under which the editor's repository item is registered: the name of the
        /// nearest built-in editor class (a project subclass keeps its base's name unless it overrides).</summary>
        public virtual string EditorTypeName { get { return EditorRegistrationInfo.BuiltInType(GetType()).Name; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return properties; } }

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanged()
        {
            UpdateDisplay();
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this);
        }

        /// <summary>Text shown for the current value.</summary>
        public virtual string DisplayText { get { return properties.GetDisplayText(properties.RaiseFormatEditValue(this, editValue)); } }
        /// <summary>Shows the current value in the control.</summary>
        protected virtual void UpdateDisplay() { Invalidate(); }
        /// <summary>Called when a setting of Properties changed.</summary>
        protected internal virtual void OnPropertiesChanged() { UpdateDisplay(); }
        protected override void OnCreateControl() { base.OnCreateControl(); OnPropertiesChanged(); }

        public virtual void Reset() { EditValue = null; }
        public virtual void SelectAll() { }
    }

    /// <summary>Single-line text editor on a WinForms TextBox.</summary>
    public class TextEdit : BaseEdit
    {
        protected readonly TextBox MaskBox;
        bool updating;

        public TextEdit()
        {
            MaskBox = CreateTextBox();
            MaskBox.Dock = DockStyle.Fill;
            MaskBox.TextChanged += (s, e) => { if (!updating) OnTextBoxTextChanged(); };
            MaskBox.KeyDown += (s, e) => OnKeyDown(e);
            MaskBox.KeyPress += (s, e) => OnKeyPress(e);
            MaskBox.KeyUp += (s, e) => OnKeyUp(e);
            MaskBox.Click += (s, e) => OnClick(e);
            MaskBox.DoubleClick += (s, e) => OnDoubleClick(e);
            MaskBox.MouseDown += (s, e) => OnMouseDown(e);
            MaskBox.MouseUp += (s, e) => OnMouseUp(e);
            MaskBox.Validating += (s, e) => { CommitText(); OnValidating(e); };
            MaskBox.Leave += (s, e) => CommitText();
            Controls.Add(MaskBox);
            Size = new Size(100, MaskBox.PreferredHeight);
            ApplyProperties();
        }

        protected virtual TextBox CreateTextBox() { return new TextBox(); }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTextEdit Properties { get { return base.Properties as RepositoryItemTextEdit; } }

        public override string Text
        {
            get { return MaskBox == null ? base.Text : MaskBox.Text; }
            set { if (MaskBox == null) base.Text = value; else { MaskBox.Text = value; CommitText(); } }
        }
        public string SelectedText { get { return MaskBox.SelectedText; } set { MaskBox.SelectedText = value; } }
        public int SelectionStart { get { return MaskBox.SelectionStart; } set { MaskBox.SelectionStart = value; } }
        public int SelectionLength { get { return MaskBox.SelectionLength; } set { MaskBox.SelectionLength = value; } }
        public override void SelectAll() { MaskBox.SelectAll(); }
        public new bool Focus() { return MaskBox.Visible ? MaskBox.Focus() : base.Focus(); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (MaskBox.Visible && MaskBox.CanFocus) MaskBox.Focus(); }
        public override bool Focused { get { return base.Focused || MaskBox.Focused; } }

        /// <summary>Whether typing in the text box edits the value.</summary>
        protected virtual bool TextEditable
        {
            get { var p = Properties; return p == null || (p.TextEditStyle == TextEditStyles.Standard && !p.ReadOnly); }
        }

        void OnTextBoxTextChanged()
        {
            base.OnTextChanged(EventArgs.Empty);
            if (TextEditable && MaskBox.Focused) CommitText();
        }

        /// <summary>Turns the typed text into EditValue (keeping the value's type where it parses).</summary>
        protected virtual void CommitText()
        {
            if (!TextEditable || updating) return;
            string text = MaskBox.Text;
            if (text == (EditValue == null ? "" : Convert.ToString(EditValue, CultureInfo.CurrentCulture))) return;
            EditValue = ParseText(text);
        }
        protected virtual object ParseText(string text)
        {
            object old = EditValue;
            // Cleared text: a DBNull value stays DBNull, a typed (non-text) value becomes null.
            if (text.Length == 0 && old != null && !(old is string)) return old == DBNull.Value ? (object)DBNull.Value : null;
            if (old != null && old != DBNull.Value && !(old is string))
            {
                try { return Convert.ChangeType(text, old.GetType(), CultureInfo.CurrentCulture); } catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { }
            }
            return text;
        }

        protected override void UpdateDisplay()
        {
            if (MaskBox == null) return;
            string text = MaskBox.Focused && TextEditable ? (EditValue == null || EditValue == DBNull.Value ? "" : Convert.ToString(EditValue, CultureInfo.CurrentCulture)) : DisplayText;
            if (MaskBox.Text != text)
            {
                updating = true;
                try { MaskBox.Text = text; base.OnTextChanged(EventArgs.Empty); } finally { updating = false; }
            }
            base.UpdateDisplay();
        }

        protected internal override void OnPropertiesChanged() { ApplyProperties(); base.OnPropertiesChanged(); }

        protected virtual void ApplyProperties()
        {
            var p = Properties;
            if (p == null || MaskBox == null) return;
            MaskBox.PasswordChar = p.PasswordChar;
            if (p.MaxLength > 0) MaskBox.MaxLength = p.MaxLength;
            MaskBox.ReadOnly = !TextEditable;
            MaskBox.Visible = p.TextEditStyle != TextEditStyles.HideTextEditor;
            if (p.Appearance.Options.UseBackColor && p.Appearance.BackColor.A == 255) MaskBox.BackColor = p.Appearance.BackColor;
            if (p.Appearance.Options.UseForeColor && !p.Appearance.ForeColor.IsEmpty) MaskBox.ForeColor = p.Appearance.ForeColor;
            if (p.Appearance.Options.UseFont) MaskBox.Font = p.Appearance.Font;
            if (!string.IsNullOrEmpty(p.AccessibleName)) MaskBox.AccessibleName = p.AccessibleName;
            if (!string.IsNullOrEmpty(p.AccessibleDescription)) MaskBox.AccessibleDescription = p.AccessibleDescription;
        }

        protected override void OnEnter(EventArgs e) { base.OnEnter(e); UpdateDisplay(); }
        protected override void OnLeave(EventArgs e) { CommitText(); base.OnLeave(e); UpdateDisplay(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); MaskBox.Enabled = Enabled; }
        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (Properties != null && Properties.AutoHeight && MaskBox.Visible && !MaskBox.Multiline && Dock != DockStyle.Fill && Height != MaskBox.PreferredHeight)
                Height = MaskBox.PreferredHeight;
            base.OnLayout(levent);
        }
    }

    /// <summary>Multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit() { MaskBox.Multiline = true; MaskBox.AcceptsReturn = true; MaskBox.ScrollBars = ScrollBars.Vertical; Size = new Size(100, 96); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMemoEdit Properties { get { return base.Properties as RepositoryItemMemoEdit; } }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var p = Properties;
            if (p == null) return;
            MaskBox.AcceptsTab = p.AcceptsTab; MaskBox.AcceptsReturn = p.AcceptsReturn; MaskBox.WordWrap = p.WordWrap; MaskBox.ScrollBars = p.ScrollBars;
        }
        public override void Reset() { Text = ""; base.Reset(); }
    }

    /// <summary>Text editor with buttons on its right; a click raises ButtonPressed and ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel;
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public ButtonEdit()
        {
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(buttonPanel);
            MaskBox.BringToFront();
            BuildButtons();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonEdit Properties { get { return base.Properties as RepositoryItemButtonEdit; } }

        /// <summary>Buttons shown: the Properties' buttons, or one default button when none were added.</summary>
        protected virtual EditorButton[] GetShownButtons()
        {
            var p = Properties;
            if (p == null) return new EditorButton[0];
            if (p.Buttons.Count == 0) return new[] { new EditorButton(p.DefaultButtonKind) };
            var list = new System.Collections.Generic.List<EditorButton>();
            foreach (EditorButton b in p.Buttons) if (b.Visible) list.Add(b);
            return list.ToArray();
        }

        protected void BuildButtons()
        {
            if (buttonPanel == null) return;
            buttonPanel.Controls.Clear();
            foreach (EditorButton eb in GetShownButtons())
            {
                var b = new GlyphButton { Caption = eb.DisplayCaption, Width = eb.Width > 0 ? eb.Width : 22, Height = MaskBox.PreferredHeight, Margin = Padding.Empty, Enabled = eb.Enabled, Image = eb.Image ?? eb.ImageOptions.Image, Tag = eb, TabStop = false };
                if (b.Image != null && string.IsNullOrEmpty(eb.Caption)) b.Caption = "";
                b.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) OnPressButton(new EditorButtonObjectInfoArgs((EditorButton)((Button)s).Tag)); };
                b.Click += (s, e) => OnClickButton(new EditorButtonObjectInfoArgs((EditorButton)((Button)s).Tag));
                buttonPanel.Controls.Add(b);
            }
            buttonPanel.Visible = buttonPanel.Controls.Count > 0;
        }

        /// <summary>A small button drawing its caption itself (a plain Button leaves no room for text at this size).</summary>
        sealed class GlyphButton : Button
        {
            public string Caption = "";
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                TextRenderer.DrawText(e.Graphics, Caption, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }

        /// <summary>The user pressed a button (mouse down).</summary>
        protected virtual void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            if (!Enabled) return;
            var e = new ButtonPressedEventArgs(buttonInfo.Button);
            ButtonPressed?.Invoke(this, e);
            Properties?.RaiseButtonPressed(this, e);
        }

        /// <summary>The user clicked a button.</summary>
        protected virtual void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            if (!Enabled) return;
            var e = new ButtonPressedEventArgs(buttonInfo.Button);
            ButtonClick?.Invoke(this, e);
            Properties?.RaiseButtonClick(this, e);
        }

        protected internal override void OnPropertiesChanged() { base.OnPropertiesChanged(); BuildButtons(); }

        /// <summary>When the text box is hidden, the registered painter draws the value.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (MaskBox.Visible) return;
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            BaseEditViewInfo vi = info != null ? info.CreateViewInfo(Properties) : new ButtonEditViewInfo(Properties);
            vi.EditValue = EditValue;
            vi.Bounds = ClientRectangle;
            if (vi is ButtonEditViewInfo bvi) bvi.ButtonsWidth = buttonPanel.Visible ? buttonPanel.Width : 0;
            vi.CalcViewInfo(e.Graphics);
            using (var cache = new GraphicsCache(e.Graphics))
                (info?.Painter ?? new ButtonEditPainter()).Draw(new ControlGraphicsInfoArgs(vi, cache, ClientRectangle));
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!MaskBox.Visible) Focus();
        }
    }

    /// <summary>Button editor with a drop-down window (CreatePopupForm).</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        PopupBaseForm popupForm;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPopupBase Properties { get { return base.Properties as RepositoryItemPopupBase; } }
        public bool IsPopupOpen { get { return popupForm != null && popupForm.Visible; } }
        protected PopupBaseForm PopupForm { get { return popupForm; } }

        protected virtual PopupBaseForm CreatePopupForm() { return new PopupBaseForm(this); }

        /// <summary>Opens the drop-down (or reloads it when open). The window is made once (before
        /// QueryPopUp, so handlers find it set up) and reused.</summary>
        public virtual void ShowPopup()
        {
            if (IsPopupOpen) { popupForm.LoadValue(); return; }   // called again while open: show the current data
            if (!Enabled || Properties == null) return;
            if (popupForm == null || popupForm.IsDisposed) popupForm = CreatePopupForm();
            if (!Properties.RaiseQueryPopUp(this)) return;
            popupForm.ResetResult();
            popupForm.SetupButtons();
            popupForm.LoadValue();
            Size size = Properties.PopupFormSize.IsEmpty ? popupForm.DefaultPopupSize : Properties.PopupFormSize;
            popupForm.Size = new Size(Math.Max(size.Width, Width), size.Height);
            popupForm.Location = Parent != null ? PointToScreen(new Point(0, Height)) : Point.Empty;
            Form owner = FindForm();
            if (owner != null && popupForm.Owner == null) popupForm.Owner = owner;
            popupForm.Show();
            Properties.RaisePopup(this);
        }

        /// <summary>Closes the drop-down and keeps the value it holds.</summary>
        public void ClosePopup() { ClosePopup(true); }
        internal void ClosePopup(bool accept)
        {
            PopupBaseForm f = popupForm;
            if (f == null || !f.Visible) return;
            f.Hide();
            closedAt = Environment.TickCount;
            if (accept && f.HasResult) EditValue = f.ResultValue;
            if (CanFocus) Focus();
        }

        int closedAt = Environment.TickCount - 10000;
        /// <summary>Pressing the drop-down button opens the popup, or closes it when open (a
        /// ButtonPressed handler that opens it itself is left alone).</summary>
        protected override void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            bool wasOpen = IsPopupOpen;
            bool justClosed = unchecked(Environment.TickCount - closedAt) < 300;
            base.OnPressButton(buttonInfo);
            ButtonPredefines k = buttonInfo.Button.Kind;
            if (k != ButtonPredefines.Combo && k != ButtonPredefines.DropDown && k != ButtonPredefines.Down) return;
            if (wasOpen) ClosePopup(false);
            else if (!IsPopupOpen && !justClosed) ShowPopup();
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if ((e.KeyCode == Keys.Down && e.Alt) || e.KeyCode == Keys.F4) { ShowPopup(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape && IsPopupOpen) { ClosePopup(false); e.Handled = true; }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && popupForm != null) { popupForm.Dispose(); popupForm = null; }
            base.Dispose(disposing);
        }
    }

    /// <summary>Text editor with a drop-down list of Properties.Items.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public event EventHandler SelectedValueChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemComboBox Properties { get { return base.Properties as RepositoryItemComboBox; } }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        protected override PopupBaseForm CreatePopupForm() { return new PopupListBoxForm(this, Properties.Items); }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || IsPopupOpen || e.Alt || Properties.Items.Count == 0) return;
            if (e.KeyCode == Keys.Down) { SelectedIndex = Math.Min(Properties.Items.Count - 1, SelectedIndex + 1); e.Handled = true; }
            else if (e.KeyCode == Keys.Up) { SelectedIndex = Math.Max(0, SelectedIndex - 1); e.Handled = true; }
        }
    }

    /// <summary>Combo box of ImageComboBoxItems: shows the description, edits the value.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemImageComboBox Properties { get { return base.Properties as RepositoryItemImageComboBox; } }
        protected override bool TextEditable { get { return false; } }
        protected override PopupBaseForm CreatePopupForm() { return new PopupListBoxForm(this, Properties.Items, true); }
    }

    /// <summary>Time editor; spin buttons move the hour.</summary>
    public class TimeEdit : ButtonEdit
    {
        public event ConvertEditValueEventHandler FormatEditValue { add { Properties.FormatEditValue += value; } remove { Properties.FormatEditValue -= value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTimeEdit Properties { get { return base.Properties as RepositoryItemTimeEdit; } }
        protected override object ParseText(string text)
        {
            if (text.Length == 0) return Properties.AllowNullInput == DefaultBoolean.False ? EditValue : null;
            return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d) ? d : EditValue;
        }
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnClickButton(buttonInfo);
            DateTime t = EditValue is DateTime d ? d : DateTime.Now;
            if (buttonInfo.Button.Kind == ButtonPredefines.SpinUp) EditValue = t.AddHours(1);
            else if (buttonInfo.Button.Kind == ButtonPredefines.SpinDown) EditValue = t.AddHours(-1);
        }
    }

    /// <summary>Numeric editor with up/down buttons.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() { base.EditValue = 0m; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSpinEdit Properties { get { return base.Properties as RepositoryItemSpinEdit; } }
        public decimal Value { get { try { return Convert.ToDecimal(EditValue ?? 0m); } catch (FormatException) { return 0m; } } set { EditValue = value; } }
        /// <summary>
        /// This ignores Properties.Buttons and always shows two new SpinUp and SpinDown buttons; in
        /// DevExpress the spin buttons come from Properties.Buttons.
        /// </summary>
        protected override EditorButton[] GetShownButtons() { return new[] { new EditorButton(ButtonPredefines.SpinUp), new EditorButton(ButtonPredefines.SpinDown) }; }
        protected override object ParseText(string text)
        {
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out var d) ? Clamp(d) : EditValue;
        }
        decimal Clamp(decimal v)
        {
            var p = Properties;
            if (p.MaxValue > p.MinValue) v = Math.Min(p.MaxValue, Math.Max(p.MinValue, v));
            return p.IsFloatValue ? v : Math.Round(v);
        }
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnClickButton(buttonInfo);
            if (buttonInfo.Button.Kind == ButtonPredefines.SpinUp) Value = Clamp(Value + Properties.Increment);
            else if (buttonInfo.Button.Kind == ButtonPredefines.SpinDown) Value = Clamp(Value - Properties.Increment);
        }
    }

    /// <summary>Numeric editor (the calculator drop-down is left out).</summary>
    public class CalcEdit : PopupBaseEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCalcEdit Properties { get { return base.Properties as RepositoryItemCalcEdit; } }
        protected override object ParseText(string text) { return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out var d) ? d : EditValue; }
        /// <summary>
        /// An empty body, so the drop-down button, Alt+Down and F4 open nothing in this stub, while
        /// DevExpress opens a calculator there.
        /// </summary>
        public override void ShowPopup() { }
    }

    /// <summary>Editor of a hyperlink: shows Caption or the value, opens the link on a click.</summary>
    public class HyperLinkEdit : ButtonEdit
    {
        public event OpenLinkEventHandler OpenLink { add { Properties.OpenLink += value; } remove { Properties.OpenLink -= value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemHyperLinkEdit Properties { get { return base.Properties as RepositoryItemHyperLinkEdit; } }
        protected override bool TextEditable { get { return false; } }
        protected override EditorButton[] GetShownButtons() { return Properties.Buttons.Count == 0 ? new EditorButton[0] : base.GetShownButtons(); }
        protected override TextBox CreateTextBox() { var t = new TextBox { ReadOnly = true, BorderStyle = BorderStyle.None, ForeColor = Color.Blue, Cursor = Cursors.Hand }; return t; }
        protected override void OnClick(EventArgs e) { base.OnClick(e); OpenLinkTarget(); }
        void OpenLinkTarget()
        {
            var e = new OpenLinkEventArgs(EditValue);
            Properties.RaiseOpenLink(this, e);
            if (!e.Handled && e.EditValue != null && e.EditValue.ToString().Length > 0)
            {
                try { System.Diagnostics.Process.Start(e.EditValue.ToString()); } catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException || ex is System.IO.FileNotFoundException) { }
            }
        }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Properties != null && Properties.BorderStyle == BorderStyles.NoBorder) MaskBox.BorderStyle = BorderStyle.None;
        }
    }

    /// <summary>Lookup editors: EditValue is the ValueMember of the chosen DataSource row, the text its DisplayMember.</summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLookUpEditBase Properties { get { return base.Properties as RepositoryItemLookUpEditBase; } }
        protected override bool TextEditable { get { return false; } }
        /// <summary>The DataSource row of the current value.</summary>
        internal object GetSelectedDataRow() { return Properties.GetRowByKeyValue(EditValue); }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || Properties.ReadOnly) return;
            if (!Properties.RaiseAutoSearch(this, e.KeyChar.ToString())) ShowPopup();
            if (PopupForm is PopupLookUpGridForm g) g.SetSearchText(e.KeyChar.ToString());
            e.Handled = true;
        }
        protected override PopupBaseForm CreatePopupForm() { return new PopupLookUpGridForm(this); }
    }

    /// <summary>Lookup editor with a drop-down list of the DataSource rows (Properties.Columns).</summary>
    public class LookUpEdit : LookUpEditBase
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLookUpEdit Properties { get { return base.Properties as RepositoryItemLookUpEdit; } }
        /// <summary>Value of a field of the row of the current value.</summary>
        public object GetColumnValue(string fieldName) { return RepositoryItemLookUpEditBase.GetRowValue(GetSelectedDataRow(), fieldName); }
    }

    /// <summary>Check box editor; EditValue follows Checked through ValueChecked/ValueUnchecked.</summary>
    public class CheckEdit : CheckBox
    {
        /// <summary>
        /// CheckEdit here is a WinForms CheckBox and not a BaseEdit, so code that handles editors
        /// as BaseEdit does not reach it; in DevExpress CheckEdit derives from BaseEdit.
        /// </summary>
        readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();
        public event EventHandler EditValueChanged;
        public CheckEdit() { AutoSize = false; Size = new Size(75, 20); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemCheckEdit Properties { get { return properties; } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public object EditValue
        {
            get { return CheckState == CheckState.Indeterminate ? properties.ValueGrayed : Checked ? properties.ValueChecked : properties.ValueUnchecked; }
            set
            {
                if (Equals(value, properties.ValueChecked) || (value is bool b && b)) CheckState = CheckState.Checked;
                else if (Equals(value, properties.ValueUnchecked) || value is bool) CheckState = CheckState.Unchecked;
                else CheckState = properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
            }
        }
        protected override void OnCreateControl() { base.OnCreateControl(); if (!string.IsNullOrEmpty(properties.Caption)) Text = properties.Caption; ThreeState = properties.AllowGrayed; }
        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this);
        }
    }

    /// <summary>Group of radio buttons for Properties.Items; EditValue is the chosen item's value.</summary>
    public class RadioGroup : BaseEdit
    {
        readonly TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
        bool building;
        public RadioGroup() { Controls.Add(panel); Size = new Size(100, 96); BuildItems(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemRadioGroup Properties { get { return base.Properties as RepositoryItemRadioGroup; } }
        public int SelectedIndex { get { return Properties.Items.GetItemIndexByValue(EditValue); } set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; } }
        void BuildItems()
        {
            if (Properties == null) return;
            building = true;
            panel.Controls.Clear();
            int cols = Properties.Columns > 0 ? Properties.Columns : 1;
            panel.ColumnCount = cols;
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                var item = Properties.Items[i];
                var rb = new RadioButton { Text = item.Description, Tag = item, AutoSize = true, Enabled = item.Enabled, Checked = i == SelectedIndex };
                rb.CheckedChanged += (s, e) => { var r = (RadioButton)s; if (r.Checked && !building) EditValue = ((RadioGroupItem)r.Tag).Value; };
                panel.Controls.Add(rb);
            }
            building = false;
        }
        protected internal override void OnPropertiesChanged() { base.OnPropertiesChanged(); BuildItems(); }
        protected override void UpdateDisplay()
        {
            building = true;
            int sel = SelectedIndex;
            foreach (Control c in panel.Controls) if (c is RadioButton r) r.Checked = Properties.Items.GetItemIndexByValue(((RadioGroupItem)r.Tag).Value) == sel && sel >= 0;
            building = false;
            base.UpdateDisplay();
        }
    }

    /// <summary>Progress bar.</summary>
    public class ProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill };
        public ProgressBarControl() { Controls.Add(bar); Size = new Size(150, 18); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemProgressBar Properties { get { return base.Properties as RepositoryItemProgressBar; } }
        public int Position { get { return bar.Value; } set { EditValue = value; } }
        public void Increment(int step) { Position = Math.Min(bar.Maximum, bar.Value + step); }
        protected override void UpdateDisplay()
        {
            bar.Minimum = Properties.Minimum; bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            int v = 0;
            try { v = Convert.ToInt32(EditValue ?? 0); } catch (FormatException) { }
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, v));
        }
    }
}
