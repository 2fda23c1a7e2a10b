/*
 * Drives the library's WinForms screens against the seeded test database and checks what each one
 * shows and does: the metadata and process wizards, the example's menu and appointment form, the
 * start page, the code generator, the meta-query grid form and the scheduler appointment
 * controller. Each test builds its screen, shows it, calls its handlers directly or clicks its
 * buttons, and asserts on tabs, grid columns, written files or custom fields. The constructor
 * swaps MessageWindow.Answer for a recorder that answers OK, and Dispose puts the previous handler
 * back, so every test starts with an empty message list. MessageBoxAnswer answers plain
 * MessageBox.Show boxes instead. Pump keeps the message loop turning while background work catches
 * up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CybeVel.CommonExt.Base;
using CybeVel.Tests.Data;
using CybeVel.WinFormExt;
using CybeVel.WinFormExt.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using Microsoft.Data.SqlClient;
using Xunit;

namespace CybeVel.Tests.WinForm
{
    // The wizards, start page, code generator, meta-query test form and scheduler controller,
    // on the seeded metadata (CybeVel.CommonExt/sql/03_seed.sql: AssitantExt's TabPage properties, Products and its lots).
    [Collection("Database")]
    public class WizardScreensTests : IDisposable
    {
        /// <summary>
        /// Texts of every message sent through MessageWindow.Answer during one test, in order;
        /// tests assert that it stays empty or holds exactly the expected text.
        /// </summary>
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// The handler in place before this class replaced it, captured at construction and
        /// restored in Dispose so that later tests see the earlier behaviour.
        /// </summary>
        readonly Func<string, MessageBoxButtons, MessageBoxIcon, DialogResult> answer = MessageWindow.Answer;

        public WizardScreensTests(DatabaseFixture db)
        {
            db.Connect();
            // Records the text and answers OK without showing anything, so screens that report
            // through MessageWindow never block the test.
            MessageWindow.Answer = (text, buttons, icon) => { messages.Add(text); return DialogResult.OK; };
        }

        public void Dispose()
        {
            MessageWindow.Answer = answer;
        }

        /// <summary>Answers every plain message box (MessageBox.Show) opened while it runs, and counts them.</summary>
        sealed class MessageBoxAnswer : IDisposable
        {
            /// <summary>
            /// Number of ticks on which a visible message box was found and given its answer.
            /// </summary>
            public int Count;
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, and a modal message box runs its own
            /// message loop, so a tick can reach a box that is blocking the test's call.
            /// </summary>
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

            public MessageBoxAnswer(DialogResult result)
            {
                timer.Tick += (s, e) =>
                {
                    // Picks the first visible open form whose type name contains MessageBox; when
                    // none is open, the tick does nothing.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox") && f.Visible);
                    if (box == null) return;
                    Count++;
                    // Setting DialogResult on a modal form closes it, and the value becomes the
                    // result returned to the code that showed it.
                    box.DialogResult = result;
                };
                timer.Start();
            }

            public void Dispose() { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>
        /// Runs pending window messages in steps of about 20 ms until the condition holds, for at
        /// most 100 steps (roughly two seconds); it returns silently on time-out, so callers assert
        /// afterwards.
        /// </summary>
        static void Pump(Func<bool> until)
        {
            for (int i = 0; i < 100 && !until(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Reads an instance field, public or not, declared on the object's runtime type; GetField
        /// returns null for an unknown name, and GetValue then throws a NullReferenceException.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Titles of the tab pages currently in the wizard's tab control, in order.
        /// </summary>
        static string[] Tabs(AssitantExt wizard)
        {
            return wizard.tabAssistant.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
        }

        [Fact]
        public void TheMetadataWizardShowsTheComponentsPagesOneAtATimeBetweenWelcomeAndCompletion()
        {
            // OnSelected keeps only the current page in the tab control, so each step replaces the
            // single visible tab.
            using (var wizard = new AssitantExt { TabVisible = AssitantExt.TabVisibilty.OnSelected })
            {
                wizard.Show();
                Assert.Equal(new[] { "Wellcome" }, Tabs(wizard));

                var seen = new List<string>();
                for (int i = 0; i < 3; i++)
                {
                    wizard.btNext_Click(null, EventArgs.Empty);
                    seen.Add(wizard.tabAssistant.SelectedTab.Text);
                }
                // The seeded TabPage properties "Settings;1" and "Summary;2", then the completion page.
                Assert.Equal(new[] { "Settings", "Summary", "Complet" }, seen);
                // After three Next clicks from Welcome, the wizard has reached the completion page
                // and still holds just that one tab.
                Assert.Single(wizard.tabAssistant.TabPages);

                // Back from the completion page returns to the last component page, Summary, again
                // as the only tab.
                wizard.btback_Click(null, EventArgs.Empty);
                Assert.Equal(new[] { "Summary" }, Tabs(wizard));
                Assert.Empty(messages);

                wizard.btFinish_Click(null, EventArgs.Empty);
                // Finish either disposes or hides the form, and the test accepts both.
                Assert.True(wizard.IsDisposed || !wizard.Visible);
            }
        }

        [Fact]
        public void InTheDefaultModeNextAndBackMoveAlongTheDesignedPages()
        {
            using (var wizard = new AssitantExt())
            {
                wizard.Show();
                Assert.Equal(new[] { "Wellcome", "Step One", "Step2", "Complet" }, Tabs(wizard));
                // Five clicks from the first of four pages overshoot by two; the assertion below
                // shows that Next stays on the last page rather than wrapping.
                for (int i = 0; i < 5; i++) wizard.btNext_Click(null, EventArgs.Empty);
                Assert.Equal("Complet", wizard.tabAssistant.SelectedTab.Text);
                wizard.btback_Click(null, EventArgs.Empty);
                Assert.Equal("Step2", wizard.tabAssistant.SelectedTab.Text);
            }
        }

        /// <summary>
        /// A minimal process step that only counts how often the wizard runs it and reports success
        /// each time, so the wizard keeps repeating it.
        /// </summary>
        class CountingWizard : AssitantBase
        {
            public int Passes;
            public override bool DoProcess()
            {
                // Interlocked keeps the count exact when the step runs on a thread other than the
                // test's, which reads Passes while pumping.
                Interlocked.Increment(ref Passes);
                // The short pause spaces the passes out, so the counts taken before and after each
                // prompt can differ.
                Thread.Sleep(10);
                return true;
            }
        }

        [Fact]
        public void TheProcessWizardRepeatsItsStepUntilTheUserConfirmsCancel()
        {
            using (var host = new Form())
            using (var wizard = new CountingWizard { Dock = DockStyle.Fill })
            {
                host.Controls.Add(wizard);
                host.Show();
                int cancelled = 0;
                wizard.WizardControlCancelClick += (s, e) => cancelled++;
                wizard.StartProcess();
                // Waits until at least one pass has run, so the process is known to be going
                // before cancel is tried.
                Pump(() => wizard.Passes > 0);

                using (var no = new MessageBoxAnswer(DialogResult.No))
                {
                    var stay = new System.ComponentModel.CancelEventArgs();
                    // Answering No to the confirmation sets Cancel on the event args, so the
                    // wizard stays open; exactly one box is shown.
                    wizard.WizardControl_CancelClick(wizard.WizardControl, stay);
                    Assert.Equal(1, no.Count);
                    Assert.True(stay.Cancel);
                }
                int passes = wizard.Passes;
                // The process goes on after a refused cancel: new passes appear, and the wizard's
                // cancel event has not been raised.
                Pump(() => wizard.Passes > passes);
                Assert.True(wizard.Passes > passes);
                Assert.Equal(0, cancelled);

                using (var yes = new MessageBoxAnswer(DialogResult.Yes))
                {
                    wizard.WizardControl_CancelClick(wizard.WizardControl, new System.ComponentModel.CancelEventArgs());
                    Assert.Equal(1, yes.Count);
                }
                passes = wizard.Passes;
                // After a confirmed cancel the step no longer repeats: 100 ms, about ten step
                // durations, pass without a new count, and the cancel event fired once.
                Thread.Sleep(100);
                Assert.Equal(passes, wizard.Passes);
                Assert.Equal(1, cancelled);
            }

            // A step that fails ends the process; cancelling afterwards shows the failure and still closes.
            using (var host = new Form())
            using (var wizard = new AssitantBase { Dock = DockStyle.Fill })
            {
                host.Controls.Add(wizard);
                host.Show();
                int cancelled = 0;
                wizard.WizardControlCancelClick += (s, e) => cancelled++;
                wizard.StartProcess();
                // The base class's own step is used here; its task ends faulted, and the test
                // waits for that before cancelling.
                var task = Field<System.Threading.Tasks.Task>(wizard, "task");
                Pump(() => task.IsFaulted);
                using (var yes = new MessageBoxAnswer(DialogResult.Yes))
                {
                    wizard.WizardControl_CancelClick(wizard.WizardControl, new System.ComponentModel.CancelEventArgs());
                }
                Assert.Equal(1, cancelled);
                // The failure text of the faulted step reaches the user through MessageWindow, as
                // the recorded message containing "not implemented" shows.
                Assert.Contains(messages, m => m.Contains("not implemented"));
            }
        }

        // In the example, Finish on the process wizard stops its step and closes its window.
        [Fact]
        public void TheExampleProcessWizardStopsItsStepAndClosesOnFinish()
        {
            using (var main = new CybeVel.Example.MainForm())
            {
                main.Show();
                var tools = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "&Tools");
                tools.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Process wizard").PerformClick();
                Form child = main.MdiChildren.Single(f => f.Text == "Process wizard");
                // The process wizard is the first control of the MDI child that the menu item
                // opens.
                var wizard = (AssitantBase)child.Controls[0];
                // Selecting the progress page starts the step, so its task is still running when
                // checked.
                wizard.WizardControl.SelectedPage = wizard.ProgessPage;
                // Read through typeof(AssitantBase), because GetField on a derived runtime type
                // does not return private fields declared in a base class, which the Field helper
                // would then miss.
                var task = (System.Threading.Tasks.Task)typeof(AssitantBase).GetField("task", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(wizard);
                Assert.False(task.IsCompleted);

                wizard.WizardControl.SelectedPage = wizard.CompletionPage;
                // Finish is found among the buttons held by the wizard control's direct child
                // controls, and is clicked as a user would click it.
                wizard.WizardControl.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single(b => b.Text == "Finish").PerformClick();
                // By the time the click returns, the step's task has completed and the MDI child
                // window is disposed.
                Assert.True(task.IsCompleted);
                Assert.True(child.IsDisposed);
            }
        }

        [Fact]
        public void TheStartPageTakesALocalFileOrAnEmptyAddressAndRejectsARelativeOne()
        {
            // A real file in the temp folder gives an absolute local path for the address
            // property.
            string file = Path.Combine(Path.GetTempPath(), "wizard-start-page.html");
            File.WriteAllText(file, "<html><body>Start</body></html>");
            using (var page = new StartPage())
            {
                page.Show();
                // Mono's WebBrowser has no engine here (Mono.NullBrowser): it takes the address and shows nothing.
                page.aURL = file;
                page.aURL = "";
                // A bare file name is not an absolute URI, so the setter throws
                // UriFormatException; the absolute path and the empty string above are accepted.
                Assert.Throws<UriFormatException>(() => page.aURL = "helloworld.html");
            }
            File.Delete(file);
        }

        [Fact]
        public void TheCodeGeneratorWritesTheClassesOfTheChosenTableThroughTheTemplates()
        {
            // The template boxes name D:\VB\...\CodeGen\Template*.xslt; with MONO_IOMAP=all (test.sh) Mono reads them
            // below the working directory, where the build copies them (CybeVel.WinFormExt/CodeGen).
            string cwd = Environment.CurrentDirectory;
            string output = Path.Combine(Path.GetTempPath(), "wizard-codegen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(output);
            try
            {
                // The templates are looked up relative to the working directory, so it is pointed
                // at the test binaries, where the build copies them, and restored in finally.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                using (var form = new CodeGeneratorForm())
                using (var boxes = new MessageBoxAnswer(DialogResult.OK))
                {
                    form.Show();
                    // The table tree lists each table with its columns as children, each showing
                    // name, type with length, and nullability.
                    TreeNode products = Field<TreeView>(form, "TreeViewTable").Nodes.Cast<TreeNode>().Single(n => n.Text == "Products");
                    Assert.Contains("ProductID (uniqueidentifier(16), not null)", products.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // Checking the Products node chooses that table; Next then moves on to the
                    // output settings.
                    products.Checked = true;
                    form.btnNext_Click(null, EventArgs.Empty);
                    // Both output folders point to the same fresh temp folder, and the generated
                    // files are read back directly from it.
                    Field<TextBox>(form, "txtOuputPathObject").Text = output + "/";
                    Field<TextBox>(form, "txtOuputPathPL").Text = output + "/";
                    form.btnCreate_Click(null, EventArgs.Empty);

                    // No plain message box opened; the only message was the success text sent
                    // through MessageWindow.
                    Assert.Equal(0, boxes.Count);
                    Assert.Equal(new[] { "Files successfully created." }, messages);
                }
                // The object class maps the seeded column types to Visual Basic: ProductID to
                // Guid, UnitPrice to the nullable Decimal? and RecordVersion to Byte().
                string poco = File.ReadAllText(Path.Combine(output, "Products.vb"));
                Assert.Contains("Namespace PL", poco);
                Assert.Contains("Public Class Products", poco);
                Assert.Contains("Public Property ProductID As Guid", poco);
                Assert.Contains("Public Property UnitPrice As Decimal?", poco);
                Assert.Contains("Public Property RecordVersion As Byte()", poco);
                // The second template produces a class named with the _PL suffix that inherits
                // PLBase.
                string pl = File.ReadAllText(Path.Combine(output, "Products_PL.vb"));
                Assert.Contains("Public Class Products_PL", pl);
                Assert.Contains("Inherits PLBase", pl);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(output, true);
            }
        }

        [Fact]
        public void TheMetaQueryTestFormShowsTheQueryWithItsColumnMetadataLovAndChildLevel()
        {
            int count;
            // The row count is read straight from the database, so the grid is compared with
            // current data rather than a fixed number.
            using (var connection = new SqlConnection(AppManager.ConnectionString))
            using (SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM Products", connection))
            {
                connection.Open();
                count = Convert.ToInt32(cmd.ExecuteScalar());
            }
            using (var form = new MemTestForm { QueryName = "Products" })
            {
                form.Show();
                var rows = (DataTable)form.Grid.DataSource;
                Assert.Equal(count, rows.Rows.Count);

                var view = (GridView)form.Grid.MainView;
                // The key column is hidden and the code column is shown.
                Assert.False(view.Columns["ProductID"].Visible);
                Assert.True(view.Columns["ProductCD"].Visible);
                // The foreign-key column is edited through a grid lookup whose stored value is
                // UnitID.
                var lov = Assert.IsType<RepositoryItemGridLookUpEdit>(view.Columns["UnitID_FK"].ColumnEdit);
                Assert.Equal("UnitID", lov.ValueMember);

                // The child query (ProductLots) is a level of the grid.
                Assert.Equal("ProductLots", Assert.Single(form.DataSet.Relations.Cast<DataRelation>()).ChildTable.TableName);
                // Exactly one relation links Products to ProductLots, and the grid shows it as one
                // child level.
                Assert.Equal(1, form.Grid.LevelTree.Nodes.Count);
            }
        }

        [Fact]
        public void TheAppointmentControllerReadsTheFiveCustomIdsAndWritesThemBackOnSave()
        {
            // Fresh ids make each assertion below specific to this run.
            Guid group = Guid.NewGuid(), classId = Guid.NewGuid(), status = Guid.NewGuid();
            var scheduler = new SchedulerControl();
            var apt = new Appointment { Subject = "Stock count", Start = DateTime.Today.AddHours(9), End = DateTime.Today.AddHours(10) };
            // The custom fields cover each case the controller reads: a Guid stored as text, a
            // Guid value, Guid.Empty, text that is no Guid, and a field never set; the last three
            // read as null.
            apt.CustomFields["CustomGroupId"] = group.ToString();
            apt.CustomFields["CustomClassId"] = classId;
            apt.CustomFields["CustomCategoryId"] = Guid.Empty;
            apt.CustomFields["CustomTypeId"] = "not an id";
            scheduler.Appointments.Add(apt);

            var controller = new MyAppointmentFormController(scheduler, apt);
            Assert.Equal(group, controller.CustomGroupId);
            Assert.Equal(classId, controller.CustomClassId);
            Assert.Null(controller.CustomCategoryId);
            Assert.Null(controller.CustomTypeId);
            Assert.Null(controller.CustomStatusId);

            // Setting the property changes only the controller; the appointment stays unchanged
            // until the form applies it.
            controller.CustomStatusId = status;
            Assert.Null(apt.CustomFields["CustomStatusId"]);
            using (var form = new AppointmentForm(controller))
            {
                form.Show();
                ((Button)form.AcceptButton).PerformClick();
            }
            // After OK the appointment holds Guid values: the id stored as text comes back as a
            // Guid, the empty and unreadable ids as null, and the new status is written.
            Assert.Equal(group, apt.CustomFields["CustomGroupId"]);
            Assert.Equal(classId, apt.CustomFields["CustomClassId"]);
            Assert.Null(apt.CustomFields["CustomCategoryId"]);
            Assert.Null(apt.CustomFields["CustomTypeId"]);
            Assert.Equal(status, apt.CustomFields["CustomStatusId"]);
            scheduler.Dispose();
        }

        // The example's appointment form shows the controller's custom fields; one set there reaches
        // the appointment on OK.
        [Fact]
        public void TheExampleAppointmentFormEditsTheCustomFieldsAndOkAppliesThem()
        {
            Guid status = Guid.NewGuid();
            var scheduler = new SchedulerControl();
            var apt = new Appointment { Subject = "Stock count", Start = DateTime.Today.AddHours(9), End = DateTime.Today.AddHours(10) };
            scheduler.Appointments.Add(apt);
            // The example's factory builds the appointment form for this scheduler and
            // appointment.
            using (AppointmentForm form = CybeVel.Example.MainForm.EditAppointmentForm(scheduler, apt))
            {
                form.Show();
                PropertyGrid grid = form.Controls.OfType<PropertyGrid>().Single();
                // The property grid's items are walked up from the selected item to the root; the
                // root's children and their children are then searched for the one labelled
                // CustomStatusId.
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                GridItem item = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>().Concat(new[] { c })).Single(i => i.Label == "CustomStatusId");
                // Setting the value through the item's property descriptor changes the object the
                // grid edits, as typing in the grid would, and OK then copies it to the
                // appointment.
                item.PropertyDescriptor.SetValue(grid.SelectedObject, status);
                ((Button)form.AcceptButton).PerformClick();
            }
            Assert.Equal(status, apt.CustomFields["CustomStatusId"]);
            scheduler.Dispose();
        }
    }
}
