// Stand-in for DevExpress XtraEditors.Repository (not served here): repository items hold an
// editor's settings and events; editors and grid cells copy them with Assign. Written from the
// project's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum ExportMode { Default, Value, DisplayText }

    /// <summary>Settings and events of an editor, shared by a stand-alone editor (its Properties)
    /// and by the in-place editors a grid creates from it.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class RepositoryItem : Component, ISupportInitialize
    {
        static readonly object editValueChanged = new object(), formatEditValue = new object();

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            LookAndFeel = new UserLookAndFeel(this);
        }

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public bool AutoHeight { get; set; } = true;
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        bool readOnly; string nullText = "";
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
        public string NullText { get { return nullText; } set { nullText = value; OnPropertiesChanged(); } }
        public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;
        public bool AllowFocused { get; set; } = true;
        public bool AllowMouseWheel { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public int EditValueChangedDelay { get; set; }
        public ExportMode ExportMode { get; set; }
        public Padding Padding { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        /// <summary>The stand-alone editor this item belongs to, or null for a grid's repository item.</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        /// <summary>Name under which the editor/item pair is registered; TextEdit, ButtonEdit, ...</summary>
        public virtual string EditorTypeName
        {
            get { string n = EditorRegistrationInfo.BuiltInType(GetType()).Name; return n.StartsWith("RepositoryItem") ? n.Substring("RepositoryItem".Length) : n; }
        }

        public event EventHandler EditValueChanged { add { Events.AddHandler(editValueChanged, value); } remove { Events.RemoveHandler(editValueChanged, value); } }
        public event ConvertEditValueEventHandler FormatEditValue { add { Events.AddHandler(formatEditValue, value); } remove { Events.RemoveHandler(formatEditValue, value); } }

        internal T Handler<T>(object key) where T : class { return Events[key] as T; }
        internal void RaiseEditValueChanged(object sender) { Handler<EventHandler>(editValueChanged)?.Invoke(sender, EventArgs.Empty); }
        internal object RaiseFormatEditValue(object sender, object value)
        {
            var h = Handler<ConvertEditValueEventHandler>(formatEditValue);
            if (h == null) return value;
            var e = new ConvertEditValueEventArgs(value);
            h(sender, e);
            return e.Value;
        }

        /// <summary>Tells the owning editor to lay out and repaint.</summary>
        protected internal virtual void OnPropertiesChanged()
        {
            OwnerEdit?.OnPropertiesChanged();
        }

        /// <summary>Copies settings and event handlers from another item.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            Name = item.Name; Tag = item.Tag; AutoHeight = item.AutoHeight; AccessibleName = item.AccessibleName; AccessibleDescription = item.AccessibleDescription;
            ReadOnly = item.ReadOnly; NullText = item.NullText; AllowHtmlDraw = item.AllowHtmlDraw; BorderStyle = item.BorderStyle;
            EditValueChangedFiringMode = item.EditValueChangedFiringMode; EditValueChangedDelay = item.EditValueChangedDelay; ExportMode = item.ExportMode; Padding = item.Padding;
            Appearance.Assign(item.Appearance); AppearanceDisabled.Assign(item.AppearanceDisabled);
            DisplayFormat.FormatType = item.DisplayFormat.FormatType; DisplayFormat.FormatString = item.DisplayFormat.FormatString;
            EditFormat.FormatType = item.EditFormat.FormatType; EditFormat.FormatString = item.EditFormat.FormatString;
            LookAndFeel.Assign(item.LookAndFeel);
            if (!ReferenceEquals(item, this)) Events.AddHandlers(item.Events);
        }

        /// <summary>Text shown for a value when the editor is not active.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            return editValue == null || editValue == DBNull.Value ? NullText : DisplayFormat.GetDisplayText(editValue);
        }

        /// <summary>Makes the editor control for this item (as a grid does for a cell being edited).
        /// The editor's Tag is this item, as the project's grid handlers expect.</summary>
        public virtual BaseEdit CreateEditor()
        {
            BaseEdit edit = EditorRegistrationInfo.Default.CreateEditor(EditorTypeName);
            if (edit == null) return null;
            edit.Properties.Assign(this);
            edit.Tag = this;
            return edit;
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so setters such as ReadOnly and NullText
        /// notify the owning editor at once, even while a designer is still initializing the item;
        /// in DevExpress the item holds back that change handling until EndInit.
        /// </summary>
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
        public RepositoryItem this[string name] { get { foreach (RepositoryItem i in List) if (i.Name == name) return i; return null; } }
        public int Add(RepositoryItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
        public bool Contains(RepositoryItem item) { return List.Contains(item); }
        public int IndexOf(RepositoryItem item) { return List.IndexOf(item); }
        public void Remove(RepositoryItem item) { List.Remove(item); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { Mask = new MaskProperties(); }
        char passwordChar; int maxLength;
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public string NullValuePrompt { get; set; } = "";
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        public MaskProperties Mask { get; private set; }
        public virtual TextEditStyles TextEditStyle { get; set; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var t = item as RepositoryItemTextEdit;
            if (t == null) return;
            PasswordChar = t.PasswordChar; MaxLength = t.MaxLength;
            NullValuePrompt = t.NullValuePrompt; NullValuePromptShowForEmptyValue = t.NullValuePromptShowForEmptyValue; ValidateOnEnterKey = t.ValidateOnEnterKey;
            Mask.Assign(t.Mask); TextEditStyle = t.TextEditStyle;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public bool AcceptsTab { get; set; }
        public bool AcceptsReturn { get; set; } = true;
        public bool WordWrap { get; set; } = true;
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemMemoEdit m) { AcceptsTab = m.AcceptsTab; AcceptsReturn = m.AcceptsReturn; WordWrap = m.WordWrap; ScrollBars = m.ScrollBars; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        static readonly object buttonClick = new object(), buttonPressed = new object();
        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); Buttons.CollectionChanged += (s, e) => OnPropertiesChanged(); }
        public EditorButtonCollection Buttons { get; private set; }
        public event ButtonPressedEventHandler ButtonClick { add { Events.AddHandler(buttonClick, value); } remove { Events.RemoveHandler(buttonClick, value); } }
        public event ButtonPressedEventHandler ButtonPressed { add { Events.AddHandler(buttonPressed, value); } remove { Events.RemoveHandler(buttonPressed, value); } }
        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { Handler<ButtonPressedEventHandler>(buttonPressed)?.Invoke(sender, e); }
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { Handler<ButtonPressedEventHandler>(buttonClick)?.Invoke(sender, e); }
        /// <summary>Kind of the button shown when the designer added none.</summary>
        internal virtual ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Ellipsis; } }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemButtonEdit b && !ReferenceEquals(b, this)) Buttons.Assign(b.Buttons);
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        static readonly object queryPopUp = new object(), popup = new object();
        public Size PopupFormSize { get; set; }
        public event CancelEventHandler QueryPopUp { add { Events.AddHandler(queryPopUp, value); } remove { Events.RemoveHandler(queryPopUp, value); } }
        public event EventHandler Popup { add { Events.AddHandler(popup, value); } remove { Events.RemoveHandler(popup, value); } }
        internal bool RaiseQueryPopUp(object sender) { var e = new CancelEventArgs(); Handler<CancelEventHandler>(queryPopUp)?.Invoke(sender, e); return !e.Cancel; }
        internal void RaisePopup(object sender) { Handler<EventHandler>(popup)?.Invoke(sender, EventArgs.Empty); }
        internal override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Combo; } }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemPopupBase p) { PopupFormSize = p.PopupFormSize; }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(); }
        public ComboBoxItemCollection Items { get; protected set; }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public int DropDownRows { get; set; } = 7;
        public bool AutoComplete { get; set; } = true;
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemComboBox c && !ReferenceEquals(c, this)) { Items.Assign(c.Items); DropDownRows = c.DropDownRows; }
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox() { base.Items = new ImageComboBoxItemCollection(); }
        public new ImageComboBoxItemCollection Items { get { return (ImageComboBoxItemCollection)base.Items; } }
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public override string GetDisplayText(object editValue)
        {
            var i = Items.GetItem(editValue);
            return i != null ? i.Description : base.GetDisplayText(editValue);
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemImageComboBox c) { SmallImages = c.SmallImages; LargeImages = c.LargeImages; }
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public string EditMask { get { return Mask.EditMask; } set { Mask.EditMask = value; } }
        public override string EditorTypeName { get { return "TimeEdit"; } }
        internal override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.SpinUp; } }
        public override void Assign(RepositoryItem item) { base.Assign(item); if (item is RepositoryItemTimeEdit t) AllowNullInput = t.AllowNullInput; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;
        internal override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.SpinUp; } }
        public override void Assign(RepositoryItem item) { base.Assign(item); if (item is RepositoryItemSpinEdit s) { MinValue = s.MinValue; MaxValue = s.MaxValue; Increment = s.Increment; IsFloatValue = s.IsFloatValue; } }
    }

    /// <summary>
    /// Empty in this stub: the DevExpress calculator item adds its own settings, such as Precision,
    /// and none of them exist here, so this item has only the popup and button settings it
    /// inherits.
    /// </summary>
    public class RepositoryItemCalcEdit : RepositoryItemPopupBase
    {
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; } = "";
        public object DisplayValueChecked { get; set; }
        public object DisplayValueUnchecked { get; set; }
        public object DisplayValueGrayed { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
        public VertAlignment GlyphVerticalAlignment { get; set; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemCheckEdit c) { Caption = c.Caption; DisplayValueChecked = c.DisplayValueChecked; DisplayValueUnchecked = c.DisplayValueUnchecked; DisplayValueGrayed = c.DisplayValueGrayed; ValueChecked = c.ValueChecked; ValueUnchecked = c.ValueUnchecked; ValueGrayed = c.ValueGrayed; AllowGrayed = c.AllowGrayed; }
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(); Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
        public RadioGroupItemCollection Items { get; private set; }
        public int Columns { get; set; }
        public override string GetDisplayText(object editValue)
        {
            int i = Items.GetItemIndexByValue(editValue);
            return i >= 0 ? Items[i].Description : base.GetDisplayText(editValue);
        }
        public override void Assign(RepositoryItem item) { base.Assign(item); if (item is RepositoryItemRadioGroup r && !ReferenceEquals(r, this)) { Items.Assign(r.Items); Columns = r.Columns; } }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        static readonly object openLink = new object();
        public string Caption { get; set; } = "";
        public event OpenLinkEventHandler OpenLink { add { Events.AddHandler(openLink, value); } remove { Events.RemoveHandler(openLink, value); } }
        internal bool RaiseOpenLink(object sender, OpenLinkEventArgs e) { var h = Handler<OpenLinkEventHandler>(openLink); h?.Invoke(sender, e); return h != null; }
        public override string GetDisplayText(object editValue) { return string.IsNullOrEmpty(Caption) ? base.GetDisplayText(editValue) : Caption; }
    }

    public class RepositoryItemHypertextLabel : RepositoryItem
    {
    }

    /// <summary>
    /// There is no Assign override in this stub, so copying from another progress bar item leaves
    /// this item's Minimum, Maximum and Step unchanged; the DevExpress class copies them.
    /// </summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
    }

    /// <summary>
    /// There is no Assign override in this stub either, so Assign leaves Minimum and Maximum
    /// unchanged here and in the zoom track bar below, which also leaves Alignment and Middle
    /// unchanged; DevExpress copies these settings.
    /// </summary>
    public class RepositoryItemTrackBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
        public override string EditorTypeName { get { return "TrackBarControl"; } }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
        public override string EditorTypeName { get { return "ZoomTrackBarControl"; } }
        public VertAlignment Alignment { get; set; }
        public int Middle { get; set; }
    }

    /// <summary>Data-bound lookup settings shared by LookUpEdit, GridLookUpEdit and SearchLookUpEdit.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        static readonly object autoSearch = new object();
        object dataSource;
        public object DataSource { get { return dataSource; } set { dataSource = value; OnDataSourceChanged(); } }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public BestFitMode BestFitMode { get; set; }
        public SearchMode SearchMode { get; set; }
        public event LookUpEditAutoSearchEventHandler AutoSearch { add { Events.AddHandler(autoSearch, value); } remove { Events.RemoveHandler(autoSearch, value); } }
        internal bool RaiseAutoSearch(object sender, string text)
        {
            var h = Handler<LookUpEditAutoSearchEventHandler>(autoSearch);
            if (h == null) return false;
            var e = new LookUpEditAutoSearchEventArgs(text);
            h(sender, e);
            return e.Handled;
        }
        protected virtual void OnDataSourceChanged() { OnPropertiesChanged(); }

        /// <summary>The rows of DataSource, as a list.</summary>
        public IList GetDataList()
        {
            if (dataSource == null) return null;
            return ListBindingHelper.GetList(dataSource) as IList;
        }
        internal static object GetRowValue(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            if (row is System.Data.DataRowView drv) return drv.Row.Table.Columns.Contains(member) ? drv[member] : null;
            if (row is System.Data.DataRow dr) return dr.Table.Columns.Contains(member) ? dr[member] : null;
            var p = TypeDescriptor.GetProperties(row)[member];
            return p == null ? null : p.GetValue(row);
        }
        /// <summary>Row whose ValueMember equals the value, or null.</summary>
        public object GetRowByKeyValue(object keyValue)
        {
            IList list = GetDataList();
            if (list == null || keyValue == null || keyValue == DBNull.Value) return null;
            foreach (object row in list)
            {
                object v = GetRowValue(row, ValueMember);
                if (Equals(v, keyValue) || (v != null && v != DBNull.Value && v.ToString() == keyValue.ToString())) return row;
            }
            return null;
        }
        public override string GetDisplayText(object editValue)
        {
            object row = GetRowByKeyValue(editValue);
            if (row == null) return editValue == null || editValue == DBNull.Value ? NullText : (GetDataList() == null ? base.GetDisplayText(editValue) : NullText);
            object d = GetRowValue(row, string.IsNullOrEmpty(DisplayMember) ? ValueMember : DisplayMember);
            return DisplayFormat.GetDisplayText(d);
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemLookUpEditBase l) { dataSource = l.DataSource; DisplayMember = l.DisplayMember; ValueMember = l.ValueMember; BestFitMode = l.BestFitMode; SearchMode = l.SearchMode; }
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemLookUpEdit() { Columns = new LookUpColumnInfoCollection(); }
        public LookUpColumnInfoCollection Columns { get; private set; }
        public int AutoSearchColumnIndex { get; set; }
        /// <summary>Makes one column per field of the data source.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            IList list = GetDataList();
            if (list == null) return;
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(DataSource))
                Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemLookUpEdit l && !ReferenceEquals(l, this)) { Columns.Assign(l.Columns); AutoSearchColumnIndex = l.AutoSearchColumnIndex; }
        }
    }
}
