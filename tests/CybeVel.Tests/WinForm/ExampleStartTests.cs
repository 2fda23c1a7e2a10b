/*
 * Drives the example's start as a user would. It creates the login form, fills its controls
 * reached by reflection and clicks connect. It then starts the session and opens MainForm,
 * checking that every listed menu entry is present. MessageWindow.Answer is replaced by a recorder
 * so that no dialog waits for input and any message shown fails the test; the original is restored
 * in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CybeVel.CommonExt.Base;
using CybeVel.Example;
using CybeVel.Tests.Data;
using CybeVel.WinFormExt.Forms;
using CybeVel.WinFormExt.LoginForms;
using DevExpress.XtraEditors;
using Xunit;

namespace CybeVel.Tests.WinForm
{
    // The start: the example logs in through the library's dialog, then opens its main form.
    public class ExampleStartTests
    {
        // The menu entry of each screen or control; the log-in is the start itself, which uses RecentConnection
        // and Util.
        static readonly string[] Entries =
        {
            "Session/Bypass (master) connection...", "Session/Servers and meta import...", "Session/Connection options...", "Session/User options...",
            "Documents/New entry form", "Documents/Open entry form", "Tools/Metadata wizard", "Tools/Process wizard", "Tools/Start page",
            "Tools/Code generator", "Data/Meta-query grid test", "Tools/Scheduler", "Data/Products (grid)", "Data/Products (grid window)",
            "Data/Products (cards)", "Data/Stock parameter rows", "Data/Run stock procedure...", "Data/Stock parameters...", "Data/Pivot...",
            "Data/Run a meta command...", "Data/Lookups", "Security/Specifications", "Security/List values (GCCTS)", "Security/Menus and controls",
            "Security/Societies", "Security/Explorer", "Documents/Open report...", "Documents/Report designer", "Documents/Document template",
            "Documents/Label...", "Documents/Rich text", "Documents/Meta query SQL", "Documents/Code editor",
        };

        /// <summary>
        /// Reads an instance field, public or not, by name and casts it to T. This reaches the
        /// login form's designer controls, which it does not expose.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        [Fact]
        public void TheSeededUserLogsInAndTheMainMenuOffersEveryScreen()
        {
            // A fresh session, as when the example starts.
            AppManager.IsConnected = false;
            // Clearing the bypass and connection settings keeps the login form from reusing values
            // left by other tests.
            AppManager.BypassConnection = false;
            AppManager.ByPassConnectionString = null;
            AppManager.ConnectionConfigName = null;
            AppManager.ConnectionString = "";
            AppManager.UserID = null;
            var messages = new List<string>();
            // Kept to restore the real answer handler in finally.
            var answer = MessageWindow.Answer;
            // Every message text is recorded and answered OK; the login must show none, as
            // asserted after the form closes.
            MessageWindow.Answer = (text, buttons, icon) => { messages.Add(text); return DialogResult.OK; };
            try
            {
                DialogResult result;
                using (LoginForm login = Program.CreateLoginForm())
                {
                    // Showing the form raises its Load before the controls are filled.
                    login.Show();
                    Field<ComboBoxEdit>(login, "cmbServer").Text = DatabaseFixture.Server;
                    Field<ComboBoxEdit>(login, "cmbDataBase").Text = DatabaseFixture.Catalog;
                    Field<ComboBoxEdit>(login, "cmbAuth").SelectedIndex = 1; // SQL
                    Field<TextEdit>(login, "txtUsername").Text = DatabaseFixture.Login;
                    Field<TextEdit>(login, "txtPassword").Text = DatabaseFixture.Pwd;
                    // PerformClick runs the connect handler at once, and DialogResult is read
                    // before the form is disposed.
                    Field<SimpleButton>(login, "btnConnect").PerformClick();
                    result = login.DialogResult;
                }

                Assert.Empty(messages);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(IdRepository.USER_SQL_SYSTEMBOXADMIN, AppManager.UserID);

                // StartSession runs before MainForm is created, as when the example starts.
                Program.StartSession();
                using (var main = new MainForm())
                {
                    main.Show();
                    // Builds "Menu/Item" strings with accelerator ampersands removed, so "&Data"
                    // and "&Lookups" give "Data/Lookups".
                    var entries = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>()
                        .SelectMany(menu => menu.DropDownItems.OfType<ToolStripMenuItem>().Select(item => (menu.Text + "/" + item.Text).Replace("&", "")))
                        .ToList();
                    // Except leaves the expected entries the menu lacks; the menu may hold
                    // additional items.
                    Assert.Empty(Entries.Except(entries));
                    Assert.True(main.IsMdiContainer);
                }
            }
            finally
            {
                MessageWindow.Answer = answer;
            }
        }
    }
}
