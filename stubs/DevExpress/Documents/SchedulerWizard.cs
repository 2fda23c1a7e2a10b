// Stand-in for DevExpress XtraScheduler and XtraWizard (not served here), written from this project's callers
// (MyAppointmentFormController, AssitantBase). The scheduler is a plain control holding appointments with
// custom fields, and AppointmentFormController edits a copy of one appointment and applies it back. The wizard
// is a control hosting pages one at a time, with Back/Next/Finish/Cancel buttons that raise its events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    /// <summary>Custom field values of an appointment by name (null when not set).</summary>
    public class CustomFieldCollection
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public object this[string name]
        {
            get { object v; return values.TryGetValue(name, out v) ? v : null; }
            set { values[name] = value; }
        }
        public int Count { get { return values.Count; } }
        public IEnumerable<string> Names { get { return values.Keys; } }
        internal void CopyFrom(CustomFieldCollection source)
        {
            values.Clear();
            foreach (var kv in source.values) values[kv.Key] = kv.Value;
        }
    }

    public class Appointment
    {
        public Appointment() { CustomFields = new CustomFieldCollection(); }
        public string Subject { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool AllDay { get; set; }
        public CustomFieldCollection CustomFields { get; private set; }

        public Appointment Copy()
        {
            var a = new Appointment();
            a.Assign(this);
            return a;
        }
        public void Assign(Appointment source)
        {
            Subject = source.Subject; Description = source.Description; Location = source.Location;
            Start = source.Start; End = source.End; AllDay = source.AllDay;
            CustomFields.CopyFrom(source.CustomFields);
        }
    }

    /// <summary>A plain control listing its appointments (start, end, subject).</summary>
    public class SchedulerControl : Control
    {
        readonly ListBox list;
        public SchedulerControl()
        {
            Appointments = new ObservableCollection<Appointment>();
            Appointments.CollectionChanged += (s, e) => RefreshData();
            list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            list.DoubleClick += (s, e) => { if (list.SelectedIndex >= 0) ShowEditAppointmentForm(Appointments[list.SelectedIndex]); };
            Controls.Add(list);
        }
        public ObservableCollection<Appointment> Appointments { get; private set; }
        /// <summary>Raised before the edit form opens; set Handled to show your own form.</summary>
        public event AppointmentFormEventHandler EditAppointmentFormShowing;

        public void RefreshData()
        {
            list.Items.Clear();
            foreach (var a in Appointments.OrderBy(a => a.Start)) list.Items.Add(string.Format("{0:g} - {1:g}  {2}", a.Start, a.End, a.Subject));
        }
        /// <summary>Opens the edit form for an appointment (what a double click does).</summary>
        public void ShowEditAppointmentForm(Appointment apt)
        {
            var e = new AppointmentFormEventArgs(apt);
            EditAppointmentFormShowing?.Invoke(this, e);
            if (!e.Handled)
                using (var f = new DevExpress.XtraScheduler.UI.AppointmentForm(this, apt)) f.ShowDialog(this);
            RefreshData();
        }
    }
    public class AppointmentFormEventArgs : EventArgs
    {
        public AppointmentFormEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);
}

namespace DevExpress.XtraScheduler.UI
{
    /// <summary>Edits a copy of an appointment; ApplyChanges writes it back to the source.</summary>
    public class AppointmentFormController
    {
        public AppointmentFormController(SchedulerControl control, Appointment apt)
        {
            Control = control;
            SourceAppointment = apt;
            EditedAppointmentCopy = apt.Copy();
        }
        public SchedulerControl Control { get; private set; }
        public Appointment SourceAppointment { get; private set; }
        public Appointment EditedAppointmentCopy { get; private set; }

        public string Subject { get { return EditedAppointmentCopy.Subject; } set { EditedAppointmentCopy.Subject = value; } }
        public string Description { get { return EditedAppointmentCopy.Description; } set { EditedAppointmentCopy.Description = value; } }
        public string Location { get { return EditedAppointmentCopy.Location; } set { EditedAppointmentCopy.Location = value; } }
        public DateTime Start { get { return EditedAppointmentCopy.Start; } set { EditedAppointmentCopy.Start = value; } }
        public DateTime End { get { return EditedAppointmentCopy.End; } set { EditedAppointmentCopy.End = value; } }
        public bool AllDay { get { return EditedAppointmentCopy.AllDay; } set { EditedAppointmentCopy.AllDay = value; } }

        /// <summary>True when the copy differs from the source in its standard fields.</summary>
        public virtual bool IsAppointmentChanged()
        {
            var a = EditedAppointmentCopy; var s = SourceAppointment;
            return a.Subject != s.Subject || a.Description != s.Description || a.Location != s.Location || a.Start != s.Start || a.End != s.End || a.AllDay != s.AllDay;
        }
        /// <summary>Writes the copy's standard fields to the source, then the custom fields.</summary>
        public virtual void ApplyChanges()
        {
            var a = EditedAppointmentCopy; var s = SourceAppointment;
            s.Subject = a.Subject; s.Description = a.Description; s.Location = a.Location; s.Start = a.Start; s.End = a.End; s.AllDay = a.AllDay;
            ApplyCustomFieldsValues();
        }
        /// <summary>Copies custom fields to the source; derived controllers set their own fields first.</summary>
        protected virtual void ApplyCustomFieldsValues() { }
    }

    /// <summary>A plain edit form for an appointment's subject, times, location and description.</summary>
    public class AppointmentForm : Form
    {
        public AppointmentForm(SchedulerControl control, Appointment apt) : this(new AppointmentFormController(control, apt)) { }
        public AppointmentForm(AppointmentFormController controller)
        {
            Controller = controller;
            Text = "Appointment";
            Width = 420; Height = 300; StartPosition = FormStartPosition.CenterParent;
            var subject = new TextBox { Text = controller.Subject, Left = 100, Top = 10, Width = 290 };
            var start = new DateTimePicker { Value = Clamp(controller.Start), Left = 100, Top = 40, Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };
            var end = new DateTimePicker { Value = Clamp(controller.End), Left = 100, Top = 70, Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };
            var location = new TextBox { Text = controller.Location, Left = 100, Top = 100, Width = 290 };
            var desc = new TextBox { Text = controller.Description, Left = 100, Top = 130, Width = 290, Height = 70, Multiline = true };
            var ok = new Button { Text = "OK", Left = 230, Top = 215, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Left = 315, Top = 215, DialogResult = DialogResult.Cancel };
            foreach (var l in new[] { Tuple.Create("Subject", 10), Tuple.Create("Start", 40), Tuple.Create("End", 70), Tuple.Create("Location", 100), Tuple.Create("Description", 130) })
                Controls.Add(new Label { Text = l.Item1, Left = 10, Top = l.Item2 + 3, Width = 85 });
            Controls.AddRange(new Control[] { subject, start, end, location, desc, ok, cancel });
            AcceptButton = ok; CancelButton = cancel;
            ok.Click += (s, e) =>
            {
                controller.Subject = subject.Text; controller.Start = start.Value; controller.End = end.Value;
                controller.Location = location.Text; controller.Description = desc.Text;
                if (controller.IsAppointmentChanged()) controller.ApplyChanges();
            };
        }
        public AppointmentFormController Controller { get; private set; }
        static DateTime Clamp(DateTime d) { return d < DateTimePicker.MinimumDateTime ? DateTime.Now : d; }
    }
}

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }
    public enum Direction { Forward, Backward }

    /// <summary>A page of the wizard: a panel of controls with a title (Text) and a description.</summary>
    public class BaseWizardPage : Panel
    {
        string description;
        public BaseWizardPage() { Visible = false; }
        public string DescriptionText { get { return description; } set { description = value; (Parent as WizardControl)?.ShowHeader(); } }
        /// <summary>
        /// Changing AllowBack, AllowNext, AllowCancel or AllowFinish does not refresh the buttons
        /// in this stub; they follow the new value only on the next page change or header refresh,
        /// while in DevExpress the buttons follow these flags at once.
        /// </summary>
        public bool AllowBack { get; set; } = true;
        public bool AllowNext { get; set; } = true;
        public bool AllowCancel { get; set; } = true;
        public bool AllowFinish { get; set; } = true;
    }
    public class WizardPage : BaseWizardPage { }
    public class WelcomeWizardPage : BaseWizardPage
    {
        /// <summary>
        /// These texts are only stored in this stub and never drawn on the page, unlike DevExpress,
        /// which shows them on the welcome page.
        /// </summary>
        public string IntroductionText { get; set; }
        public string ProceedText { get; set; }
    }
    public class CompletionWizardPage : BaseWizardPage
    {
        /// <summary>
        /// These texts are only stored in this stub and never drawn on the page, unlike DevExpress,
        /// which shows them on the completion page.
        /// </summary>
        public string FinishText { get; set; }
        public string ProceedText { get; set; }
    }

    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        readonly WizardControl owner;
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }
        public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, BaseWizardPage item) { base.InsertItem(index, item); owner.OnPagesChanged(item); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.OnPagesChanged(null); }
    }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; private set; }
        public Direction Direction { get; private set; }
    }
    public class WizardPageChangingEventArgs : WizardPageChangedEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) : base(prevPage, page, direction) { }
        public bool Cancel { get; set; }
    }
    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    /// <summary>Hosts its pages one at a time under a header (title, description, image), with Back/Next/Finish/Cancel buttons.</summary>
    public class WizardControl : Control, ISupportInitialize
    {
        readonly Panel header, buttons;
        readonly Label title, description;
        readonly PictureBox image;
        readonly Button back, next, cancel;
        BaseWizardPage selected;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this);
            header = new Panel { Dock = DockStyle.Top, Height = 64, BackColor = SystemColors.Window };
            title = new Label { Left = 12, Top = 8, AutoSize = true, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            description = new Label { Left = 12, Top = 34, Width = 600, Height = 28 };
            image = new PictureBox { Dock = DockStyle.Right, Width = 64, SizeMode = PictureBoxSizeMode.Zoom };
            header.Controls.AddRange(new Control[] { image, title, description });
            buttons = new Panel { Dock = DockStyle.Bottom, Height = 44 };
            back = new Button { Text = "< Back", Width = 80, Top = 10, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            next = new Button { Text = "Next >", Width = 80, Top = 10, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            cancel = new Button { Text = "Cancel", Width = 80, Top = 10, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttons.Controls.AddRange(new Control[] { back, next, cancel });
            buttons.Resize += (s, e) => { cancel.Left = buttons.Width - 92; next.Left = cancel.Left - 92; back.Left = next.Left - 86; };
            back.Click += (s, e) => OnBack();
            next.Click += (s, e) => OnNext();
            cancel.Click += (s, e) => OnCancel();
            Controls.Add(buttons);
            Controls.Add(header);
        }

        public WizardPageCollection Pages { get; private set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; private set; }
        /// <summary>
        /// The style is only stored in this stub and does not change the layout, unlike DevExpress,
        /// where it switches the wizard between the Wizard97 and Aero looks.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }
        public Image TitleImage { get { return image.Image; } set { image.Image = value; } }
        /// <summary>
        /// This image is kept but never shown in this stub; only TitleImage reaches the header.
        /// DevExpress draws it on the welcome and completion pages.
        /// </summary>
        public Image Image { get; set; }

        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event CancelEventHandler CancelClick;
        public event CancelEventHandler FinishClick;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;

        public BaseWizardPage SelectedPage
        {
            get { return selected; }
            set { if (value != null && value != selected) ChangePage(value, Pages.IndexOf(value) >= Pages.IndexOf(selected) ? Direction.Forward : Direction.Backward); }
        }
        public int SelectedPageIndex
        {
            get { return selected == null ? -1 : Pages.IndexOf(selected); }
            set { if (value >= 0 && value < Pages.Count) SelectedPage = Pages[value]; }
        }

        public void BeginInit() { }
        public void EndInit() { if (selected == null && Pages.Count > 0) ChangePage(Pages[0], Direction.Forward, false); }

        internal void OnPagesChanged(BaseWizardPage added)
        {
            if (added != null && !Controls.Contains(added)) Controls.Add(added);
            if (selected == null && Pages.Count > 0) ChangePage(Pages[0], Direction.Forward, false);
            else ShowHeader();
        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var page = e.Control as BaseWizardPage;
            if (page != null) { page.Dock = DockStyle.Fill; page.Visible = page == selected; page.BringToFront(); }
        }

        void ChangePage(BaseWizardPage page, Direction direction, bool raise = true)
        {
            var prev = selected;
            if (raise)
            {
                var changing = new WizardPageChangingEventArgs(prev, page, direction);
                SelectedPageChanging?.Invoke(this, changing);
                if (changing.Cancel) return;
            }
            selected = page;
            if (!Controls.Contains(page)) Controls.Add(page);
            foreach (var p in Pages) p.Visible = p == page;
            page.BringToFront();
            ShowHeader();
            if (raise) SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, page, direction));
        }
        internal void ShowHeader()
        {
            title.Text = selected == null ? Text : selected.Text;
            description.Text = selected == null ? string.Empty : selected.DescriptionText;
            int i = SelectedPageIndex;
            back.Enabled = i > 0 && selected.AllowBack;
            bool last = i == Pages.Count - 1 || selected is CompletionWizardPage;
            next.Text = last ? "Finish" : "Next >";
            next.Enabled = selected != null && (last ? selected.AllowFinish : selected.AllowNext);
            cancel.Enabled = selected == null || selected.AllowCancel;
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ShowHeader(); }

        void OnNext()
        {
            int i = SelectedPageIndex;
            if (i < 0) return;
            if (i == Pages.Count - 1 || selected is CompletionWizardPage)
            {
                var e = new CancelEventArgs();
                FinishClick?.Invoke(this, e);
                if (!e.Cancel) { var f = FindForm(); if (f != null && f.Modal) f.DialogResult = DialogResult.OK; }
                return;
            }
            var a = new WizardCommandButtonClickEventArgs(selected);
            NextClick?.Invoke(this, a);
            if (!a.Handled) ChangePage(Pages[i + 1], Direction.Forward);
        }
        void OnBack()
        {
            int i = SelectedPageIndex;
            if (i <= 0) return;
            var a = new WizardCommandButtonClickEventArgs(selected);
            PrevClick?.Invoke(this, a);
            if (!a.Handled) ChangePage(Pages[i - 1], Direction.Backward);
        }
        void OnCancel()
        {
            var e = new CancelEventArgs();
            CancelClick?.Invoke(this, e);
            if (!e.Cancel) { var f = FindForm(); if (f != null && f.Modal) f.DialogResult = DialogResult.Cancel; }
        }
    }
}
