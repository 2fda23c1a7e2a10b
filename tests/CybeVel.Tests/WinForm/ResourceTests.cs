/*
 * Checks that the extension library's forms and controls construct from their embedded resources,
 * and that the generated Properties.Resources class exposes a connection string template and a
 * 32-pixel table bitmap. The class sits in the "Database" xUnit collection and connects through
 * the fixture before any form is built. The first test inspects a few named controls. The rest
 * only construct and dispose each form, so passing means the designer code ran without throwing.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CybeVel.Tests.Data;
using CybeVel.WinFormExt;
using CybeVel.WinFormExt.CodeEdits;
using CybeVel.WinFormExt.Forms;
using CybeVel.WinFormExt.LoginForms;
using Xunit;

namespace CybeVel.Tests.WinForm
{
    // Every form and control that reads its .resx builds from it (a missing resource set
    // or a missing typed key throws while the designer code runs).
    [Collection("Database")]
    public class ResourceTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so Connect runs before every test in this
        /// class.
        /// </summary>
        public ResourceTests(DatabaseFixture db)
        {
            db.Connect();
        }

        /// <summary>
        /// The true argument searches all descendants, not just direct children. Single throws when
        /// the name matches no control or several, and the cast throws on a different type, so a
        /// missing, duplicated or retyped designer control fails the test.
        /// </summary>
        private static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true).Single();
        }

        [Fact]
        public void FormsAndControlsBuildFromTheirResources()
        {
            using (var login = new LoginForm())
            {
                Assert.Equal(new[] { "Windows", "SQL" }, Find<DevExpress.XtraEditors.ComboBoxEdit>(login, "cmbAuth").Properties.Items.Cast<object>().Select(i => i.ToString()));
                Assert.False(string.IsNullOrEmpty(Find<Control>(login, "btnConnect").Text));
                // Compares the vertical positions the layout loaded, so the password box must lie
                // below the user name box.
                Assert.True(Find<Control>(login, "txtPassword").Top > Find<Control>(login, "txtUsername").Top);
            }
            using (var etiquette = new Etiquette())
            {
                Assert.Equal("Sequence number:", Find<Control>(etiquette, "LabelControl1").Text);
            }

            // Each factory only has to construct without throwing, and Dispose releases the
            // instance at once.
            Func<IDisposable>[] others =
            {
                () => new AppOptionForm(), () => new AssitantExt(), () => new AssitantBase(), () => new ConnectionByPassForm(),
                () => new CodeGeneratorForm(), () => new ReportPrintForm(), () => new ExplorerTreeList(), () => new SQLCodeEdit(),
                () => new PivotExt(), () => new MqParamForm(),
            };
            foreach (Func<IDisposable> create in others)
            {
                create().Dispose();
            }
        }

        [Fact]
        public void PropertiesResourcesHoldTheConnectionTemplateAndTheTableImage()
        {
            // GetType by full name returns null if the class is absent, which makes the following
            // GetProperty call throw.
            Type resources = typeof(LoginForm).Assembly.GetType("CybeVel.WinFormExt.Properties.Resources");
            // The generated resource properties are static and non-public, so a public-only lookup
            // would return null.
            BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic;
            Assert.Contains("Initial Catalog={1}", (string)resources.GetProperty("ConnectionValues", flags).GetValue(null));
            // Only the width is checked: the bitmap must load from resources and be 32 pixels
            // wide.
            Assert.Equal(32, ((System.Drawing.Bitmap)resources.GetProperty("table_32x32", flags).GetValue(null)).Width);
        }
    }
}
