/*
 * Builds an MDI shell whose menus open each screen, dialog or control of the library against the
 * seeded metadata. The constructor builds the menus with Menu and Item, and Item wraps every click
 * handler so a failing screen only shows an error. The hosting helpers place what a click builds:
 * Open shows a form as an MDI child, Dialog shows it modally, Child docks a control in a new
 * child, and Tree puts a tree in a dock panel next to a detail child of the same name. The File
 * commands then act on the first control of the active MDI child, through the command interfaces
 * it implements.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.WinFormExt;
using CybeVel.WinFormExt.CodeEdits;
using CybeVel.WinFormExt.Forms;
using CybeVel.WinFormExt.LoginForms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using Microsoft.Data.SqlClient;
using SystemBOXSDK.PL;

namespace CybeVel.Example
{
    /// <summary>
    /// MDI main form: one menu entry per screen or control of the library, each
    /// opened the way its callers must open it, on the seeded metadata. Controls open docked in an
    /// MDI child; the tree controls sit in a dock panel of this form and put their detail grid in
    /// the MDI child named like their PanelName.
    /// </summary>
    public class MainForm : Form
    {
        // Seeded metadata (CybeVel.CommonExt/sql/03_seed.sql): the form that groups the Products queries,
        // the stored report, the document template and the entry-form template and form.
        const string ProductsForm = "FRM_00072";
        const string StockReport = "ProductStock";
        const string WelcomeDocument = "DOC-0001";
        /// <summary>
        /// WBookExt gets the template key with newForm true to start a form, and the stored form's
        /// key with newForm false to reopen it.
        /// </summary>
        static readonly Guid EntryFormTemplateID = new Guid("6A0C4D2E-3B1F-5E8A-9C47-2D5B8E1F0A31");
        static readonly Guid EntryFormID = new Guid("9F3B6C1A-7D24-5A0E-B8C3-4E1D7A2F6B95");

        public MainForm()
        {
            // The title is read once from AppManager, so the session must already be set when the
            // form is built; it is not refreshed later.
            Text = string.Format("CybeVel example - {0} on {1}/{2}", AppManager.UserName, AppManager.DbServerName, AppManager.DbName);
            // This must be set before any child is shown, since assigning MdiParent to a form that
            // is not an MDI container throws.
            IsMdiContainer = true;
            Size = new Size(1200, 800);
            MainMenuStrip = new MenuStrip();
            // Each menu lambda builds a new instance per click, so clicking an entry twice opens
            // two copies; only Tree reuses an existing panel.
            MainMenuStrip.Items.AddRange(new ToolStripItem[] {
                Menu("&File",
                    Item("&New row", NewRow, Keys.Control | Keys.N),
                    Item("&Save", Save, Keys.Control | Keys.S),
                    Item("&Reload", Reload, Keys.F5),
                    new ToolStripSeparator(),
                    Item("E&xit", (s, e) => Close())),
                Menu("&Session",
                    Item("&User options...", (s, e) => Dialog(new AppOptionForm())),
                    Item("&Bypass (master) connection...", (s, e) => Dialog(new ConnectionByPassForm())),
                    Item("&Connection options...", (s, e) => Dialog(new OptionsForm())),
                    Item("&Servers and meta import...", (s, e) => Dialog(new ServerManagerForm()))),
                Menu("&Data",
                    Item("&Products (grid)", (s, e) => Child(new GridExtPL { PL = new Void_PL("Products"), FormCtrlCD = ProductsForm }, "Products")),
                    Item("Products (grid &window)", OpenGridWindow),
                    Item("Products (&cards)", (s, e) => Child(new GridLayoutPL { PL = new Void_PL("Products"), FormCtrlCD = ProductsForm }, "Products (cards)")),
                    Item("Stock &parameter rows", (s, e) => Child(new GridExtSP("LotEntry") { SaveCMD = table => { table.Adapter.Update(table); return true; } }, "Stock parameter rows")),
                    Item("&Run stock procedure...", RunStockProcedure),
                    Item("Stock para&meters...", (s, e) => Dialog(new MqParamForm("ProductStock"))),
                    Item("Pi&vot...", (s, e) => Child(new PivotExt("ReportQuery"), "Pivot")),
                    Item("Run a meta &command...", RunMetaCommand),
                    Item("&Lookups", OpenLookups),
                    Item("Meta-query grid &test", (s, e) => Open(new MemTestForm { QueryName = "Products" }))),
                Menu("Se&curity",
                    Item("&Explorer", (s, e) => Tree(new ExplorerTreeList("ExplorerProducts") { KeyFieldName = "KeyID", ParentFieldName = "ParentID", PL = new Void_PL("Products"), PanelName = "ExplorerPanel" }, "ExplorerPanel", "Explorer")),
                    Item("&Specifications", (s, e) => Tree(new SecurityListControl("SecuritySpecificationTree") { KeyFieldName = "SpecKey", ParentFieldName = "ParentKey", PanelName = "SpecificationPanel" }, "SpecificationPanel", "Specifications")),
                    Item("&List values (GCCTS)", (s, e) => Tree(new SecurityListGCCTSControl("SecurityGCCTSListTree") { KeyFieldName = "ListID", ParentFieldName = "ParentListID", PanelName = "GCCTSPanel" }, "GCCTSPanel", "List value security")),
                    Item("&Menus and controls", (s, e) => Tree(new SecurityMenuControl("SecurityMenuTree") { KeyFieldName = "ControlID", ParentFieldName = "ParentControlID_FK", PanelName = "MenuSecurityPanel" }, "MenuSecurityPanel", "Menu security")),
                    Item("S&ocieties", (s, e) => Tree(new SecuritySocietyControl("SecuritySocietyTree") { KeyFieldName = "SocietyId", ParentFieldName = "ParentSocietyId", PanelName = "SocietyPanel" }, "SocietyPanel", "Society security"))),
                Menu("&Documents",
                    Item("&New entry form", (s, e) => Open(new WBookExt(EntryFormTemplateID) { newForm = true })),
                    Item("&Open entry form", (s, e) => Open(new WBookExt(EntryFormID) { newForm = false })),
                    Item("Open &report...", OpenReport),
                    Item("Report &designer", OpenReportDesigner),
                    Item("Document &template", (s, e) => Child(new MetaXtraDocument(WelcomeDocument), "Document template")),
                    Item("&Label...", (s, e) => Dialog(new Etiquette())),
                    Item("Rich te&xt", OpenRichText),
                    Item("Meta query &SQL", OpenSqlEditor),
                    Item("&Code editor", (s, e) => Open(new CybeVel.WinFormExt.SyntaxHighlightSimple.CodeEdit()))),
                Menu("&Tools",
                    Item("&Metadata wizard", (s, e) => Open(new AssitantExt { TabVisible = AssitantExt.TabVisibilty.OnSelected })),
                    Item("&Process wizard", (s, e) =>
                    {
                        CountWizard wizard = new CountWizard();
                        // The child is captured so that Cancel and Finish close the window that
                        // hosts the wizard, not just the wizard control.
                        XtraForm child = Child(wizard, "Process wizard");
                        wizard.WizardControlCancelClick += (o, a) => child.Close();
                        wizard.WizardControlFinishClick += (o, a) => child.Close();
                    }),
                    Item("&Start page", (s, e) => Open(new StartPage { aURL = "about:blank" })),
                    Item("Code &generator", (s, e) => Open(new CodeGeneratorForm())),
                    Item("Sc&heduler", OpenScheduler))});
            // MainMenuStrip only names the strip; it is drawn only once it is also in Controls.
            Controls.Add(MainMenuStrip);
        }

        #region Menu building
        static ToolStripMenuItem Menu(string text, params ToolStripItem[] items)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(text);
            menu.DropDownItems.AddRange(items);
            return menu;
        }

        ToolStripMenuItem Item(string text, EventHandler click, Keys keys = Keys.None)
        {
            // A failing screen reports its error and leaves the main form running. The shortcut is set
            // through its property: Mono's constructor drops it.
            return new ToolStripMenuItem(text, null, (s, e) =>
            {
                try { click(s, e); }
                catch (Exception ex) { MessageWindow.ShowMessage(ex, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }) { ShortcutKeys = keys };
        }
        #endregion

        #region Hosting
        /// <summary>A form of the library, as an MDI child.</summary>
        void Open(Form form)
        {
            // The parent is set before Show so that the form opens inside the MDI client area
            // rather than as a top-level window.
            form.MdiParent = this;
            form.Show();
        }

        /// <summary>A dialog of the library, modal over the main form.</summary>
        DialogResult Dialog(Form form)
        {
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so the using
            // block disposes it after the result is returned.
            using (form)
            {
                return form.ShowDialog(this);
            }
        }

        /// <summary>A control of the library, docked in a new MDI child.</summary>
        XtraForm Child(Control control, string title)
        {
            // Name is set to the title as well; Tree and the tree controls look up windows by
            // Name, so titles and panel names share one name space.
            XtraForm child = new XtraForm { Text = title, Name = title, MdiParent = this, Size = new Size(800, 500) };
            // Fill docking is set before the control is added, so it covers the whole child; being
            // added first, it is also Controls[0] for ActiveControlOfChild.
            control.Dock = DockStyle.Fill;
            child.Controls.Add(control);
            child.Show();
            // The child is returned so callers can add more controls to it or close it from an
            // event.
            return child;
        }

        /// <summary>
        /// A tree control, its PanelName set to panelName, in a dock panel of this form (so that its
        /// ParentForm is this MDI parent), and the MDI child named panelName that receives the detail
        /// grid of the clicked node. GridExtPL's "sync explorer" finds the dock panel by that name too.
        /// </summary>
        void Tree(Control tree, string panelName, string title)
        {
            // The string indexer finds a control by its Name. A second click only shows the
            // existing panel again, and the tree built for this click is not placed.
            if (Controls[panelName] is DockPanel open)
            {
                open.Show();
                return;
            }
            DockPanel panel = new DockPanel { Name = panelName, Text = title, Dock = DockingStyle.Left, Width = 350 };
            // DockPanel content is hosted in a ControlContainer rather than added to the panel
            // directly.
            ControlContainer container = new ControlContainer();
            tree.Dock = DockStyle.Fill;
            container.Controls.Add(tree);
            panel.Controls.Add(container);
            Controls.Add(panel);
            // WinForms docks controls in reverse z-order, so moving the menu strip to the back
            // makes it claim the top edge first; the left panel then starts below the menu.
            MainMenuStrip.SendToBack();
            // This child is not kept in a field; only its Name links it to the tree, which puts
            // the detail grid of the clicked node in it.
            new XtraForm { Name = panelName, Text = title, MdiParent = this, Size = new Size(800, 500) }.Show();
        }

        /// <summary>The control of the active MDI child (the child's first control).</summary>
        Control ActiveControlOfChild()
        {
            Form child = ActiveMdiChild;
            // Returns null when no child is active or the child is empty. Controls[0] is the first
            // control added, e.g. the RichTextEditExtCtrl in OpenRichText or the empty Panel in
            // OpenLookups.
            return child == null || child.Controls.Count == 0 ? null : child.Controls[0];
        }
        #endregion

        #region File commands on the active child
        void NewRow(object sender, EventArgs e)
        {
            (ActiveControlOfChild() as INewCommand)?.NewCommand();
        }

        void Save(object sender, EventArgs e)
        {
            Control control = ActiveControlOfChild();
            if (control is ISaveCommand saveCommand)
            {
                saveCommand.SaveCommand();
            }
            else if (control is MetaXtraDocument document)
            {
                document.SaveMetaDocument();
            }
        }

        void Reload(object sender, EventArgs e)
        {
            (ActiveControlOfChild() as IReloadCommand)?.ReloadCommand();
        }
        #endregion

        #region Screens that need more than one line
        void OpenGridWindow(object sender, EventArgs e)
        {
            // GridFormExtPL is a complete form with its own grid, so it is opened directly instead
            // of through Child.
            GridFormExtPL form = new GridFormExtPL { MdiParent = this };
            form.GridExt1.PL = new Void_PL("Products");
            // PL and FormCtrlCD are set on the inner grid before Show, just as the docked Products
            // grid gets them in its initializer.
            form.GridExt1.FormCtrlCD = ProductsForm;
            form.Show();
        }

        void RunStockProcedure(object sender, EventArgs e)
        {
            // The collection starts as null and is passed by reference; its value after the call
            // is not used here.
            SqlParameterCollection parameters = null;
            Child(DevExGridHelper.LoadedGridExtPL(ref parameters, "ProductStock", new Void_PL("ProductStock"), ProductsForm, this), "Product stock");
        }

        void RunMetaCommand(object sender, EventArgs e)
        {
            MqChooser chooser = new MqChooser { Mode = ChooserMode.MetaCommand };
            // The grid opens only on OK and is titled with the chosen query's name; any other
            // result leaves nothing open.
            if (Dialog(chooser) == DialogResult.OK)
            {
                Child(DevExGridHelper.LoadedGridExtPL(chooser.QueryID), chooser.QueryName);
            }
        }

        void OpenLookups(object sender, EventArgs e)
        {
            MetaSearchLookUpEdit units = new MetaSearchLookUpEdit("LOV_Units") { Dock = DockStyle.Top };
            // Unlike the search edit above, the repository item is bound to its query by calling
            // InitMetaQuery on its properties.
            MetaRepositoryItemSearchEdit society = new MetaRepositoryItemSearchEdit { Dock = DockStyle.Top };
            society.Properties.InitMetaQuery("LOV_LocalOption_DefaultSociety");
            // The empty Panel fills the child and becomes Controls[0]. The two editors added after
            // it dock first, in reverse order: units on top, society below it, and the panel in
            // the space left.
            XtraForm child = Child(new Panel(), "Lookups");
            child.Controls.Add(society);
            child.Controls.Add(units);
        }

        void OpenReport(object sender, EventArgs e)
        {
            MqChooser chooser = new MqChooser { Mode = ChooserMode.ReportQuery };
            if (Dialog(chooser) != DialogResult.OK)
            {
                return;
            }
            // The report's query is the one the stored report names (QueryID_FK).
            MetaXtraReport report = new MetaXtraReport { ReportName = chooser.ReportName };
            // An empty QueryID leaves QueryName unset, so the report is initialized without a
            // query of its own.
            if (chooser.QueryID != Guid.Empty)
            {
                using (MetaCommand query = MetaCommand.GetMetaQueryById(chooser.QueryID))
                {
                    // Only the name is copied, so the MetaCommand can be disposed before
                    // InitDataReport runs.
                    report.QueryName = query.QueryName;
                }
            }
            report.InitDataReport();
            Open(new ReportPrintForm { Report = report });
        }

        void OpenReportDesigner(object sender, EventArgs e)
        {
            XtraForm child = Child(new Panel(), "Report designer");
            XRDesignMdiController designer = new XRDesignMdiController { ContainerControl = child };
            designer.AddCommandHandler(new CustomOpenHandler(designer));
            designer.AddCommandHandler(new SaveInDBHandler(designer));
            // When no report of that name is stored, a new blank report carrying the name is
            // opened instead.
            XtraReport report = RptNotification.GetReportFromDB(StockReport) ?? new XtraReport { Name = StockReport };
            // The Tag is what SaveInDBHandler checks before taking over SaveFile; without a
            // MyXtraReport here, Save falls back to the other handlers.
            report.Tag = StoredReport(StockReport);
            designer.OpenReport(report);
        }

        /// <summary>The template and query of the stored report of that name (a new template when none is stored).</summary>
        static MyXtraReport StoredReport(string name)
        {
            // These are defaults: when no DocumentTemplates row has this Name, the fresh key stays
            // and QueryID_FK keeps its default.
            MyXtraReport stored = new MyXtraReport { DocumentTemplateID = Guid.NewGuid(), DocumentTemplateName = name };
            using (SqlCommand cmd = Connection.CommandWithNewConnection())
            {
                cmd.CommandText = "SELECT DocumentTemplateId, QueryID_FK FROM DocumentTemplates WHERE Name = @Name";
                cmd.Parameters.AddWithValue("@Name", name);
                // CloseConnection makes disposing the reader also close the connection the command
                // opened.
                using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    // Only the first returned row is read, so if several templates share the Name,
                    // the database's first row wins.
                    if (reader.Read())
                    {
                        stored.DocumentTemplateID = reader.GetGuid(0);
                        // A NULL QueryID_FK becomes Guid.Empty rather than throwing in GetGuid.
                        stored.QueryID_FK = reader.IsDBNull(1) ? Guid.Empty : reader.GetGuid(1);
                    }
                }
            }
            return stored;
        }

        /// <summary>
        /// The report designer's Save: the layout goes back to the stored report's row, under the
        /// template and query its Tag names (CustomOpenHandler keeps the Tag when a file is opened).
        /// </summary>
        class SaveInDBHandler : ICommandHandler
        {
            /// <summary>
            /// The controller is kept rather than a report, because the active design panel is only
            /// known when a command arrives.
            /// </summary>
            readonly XRDesignMdiController designer;

            public SaveInDBHandler(XRDesignMdiController designer)
            {
                this.designer = designer;
            }

            public bool CanHandleCommand(ReportCommand command, ref bool useNextHandler)
            {
                // The handler claims only SaveFile on a report whose Tag is a MyXtraReport. Any
                // other command, or a save of a report without such a Tag, goes to the next
                // handler, and the return value is always the opposite of useNextHandler.
                useNextHandler = !(command == ReportCommand.SaveFile && designer.ActiveDesignPanel.Report?.Tag is MyXtraReport);
                return !useNextHandler;
            }

            public void HandleCommand(ReportCommand command, object[] args)
            {
                XtraReport report = designer.ActiveDesignPanel.Report;
                // This cast depends on CanHandleCommand having checked the Tag type before
                // HandleCommand is called.
                MyXtraReport stored = (MyXtraReport)report.Tag;
                try
                {
                    // StoredReport fills only the template key, name and QueryID_FK, so the
                    // category, type, class and format ids are whatever MyXtraReport holds by
                    // default.
                    RptNotification.SaveReportInDB(report, stored.DocumentTemplateID, stored.CategoryID, stored.TypeID, stored.ClassID, stored.DataFormatID, stored.QueryID_FK);
                }
                catch (Exception ex) { MessageWindow.ShowMessage(ex, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
        }

        void OpenRichText(object sender, EventArgs e)
        {
            // The rich edit is added first, so it is Controls[0] and fills the child. The two
            // buttons dock at the top, the last one added topmost.
            XtraForm child = Child(new RichTextEditExtCtrl(), "Rich text");
            child.Controls.Add(new ButtonCodeEditExt { Dock = DockStyle.Top });
            child.Controls.Add(new ButtonRichTextEditExt { Dock = DockStyle.Top });
        }

        void OpenSqlEditor(object sender, EventArgs e)
        {
            // The editor works on a row of the "MetaQueries" query, here the ProductPrices query's,
            // and shows that query's statement.
            using (MetaCommand queries = MetaCommand.GetMetaQueryByName("MetaQueries"))
            {
                // The filter names the query as a literal; if no such row exists, Rows[0] below
                // throws and Item's wrapper shows the error.
                queries.SQLWhere = "QueryName = 'ProductPrices'";
                queries.FillResultQuery(CommandBehavior.CloseConnection);
                SQLCodeEdit editor = new SQLCodeEdit(queries.ResultQuery.Rows[0]);
                // The editor gets the row for the record it edits and, separately, the statement
                // text to display.
                editor.RichEditControl1.Text = MetaCommand.GetMetaQueryByName("ProductPrices").SQLStatement;
                Open(editor);
            }
        }

        void OpenScheduler(object sender, EventArgs e)
        {
            SchedulerControl scheduler = new SchedulerControl();
            // One sample appointment is added for today, from 9:00 to 10:00 local time.
            scheduler.Appointments.Add(new Appointment { Subject = "Stock count", Start = DateTime.Today.AddHours(9), End = DateTime.Today.AddHours(10) });
            // Appointments are edited with the custom-field controller.
            scheduler.EditAppointmentFormShowing += (s, a) =>
            {
                using (AppointmentForm form = EditAppointmentForm(scheduler, a.Appointment))
                {
                    form.ShowDialog(this);
                }
                // Handled stops the scheduler from opening its own appointment form after this one
                // closes.
                a.Handled = true;
            };
            Child(scheduler, "Scheduler");
        }

        /// <summary>
        /// The appointment form on the custom-field controller, with the controller in a property
        /// grid to edit its custom fields; OK applies them with the rest.
        /// </summary>
        public static AppointmentForm EditAppointmentForm(SchedulerControl scheduler, Appointment appointment)
        {
            AppointmentForm form = new AppointmentForm(new MyAppointmentFormController(scheduler, appointment));
            // The form grows by the grid's 250 pixels so the grid docked at the bottom does not
            // cover the original fields.
            form.Height += 250;
            form.Controls.Add(new PropertyGrid { SelectedObject = form.Controller, Dock = DockStyle.Bottom, Height = 250 });
            return form;
        }
        #endregion

        /// <summary>
        /// The background-process wizard: AssitantBase with the step it repeats until Cancel,
        /// started when its progress page is reached.
        /// </summary>
        class CountWizard : AssitantBase
        {
            public override bool DoProcess()
            {
                // Each step only waits half a second and reports success, which keeps the wizard
                // repeating it.
                Thread.Sleep(500);
                return true;
            }

            public override void WizardControl_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
            {
                // The process starts only when the progress page is selected; every later arrival
                // on that page calls StartProcess again.
                if (e.Page == ProgessPage)
                {
                    StartProcess();
                }
            }
        }
    }
}
