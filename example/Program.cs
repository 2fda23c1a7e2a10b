using System;
using System.Collections;
using System.Windows.Forms;
using CybeVel.CommonExt.Base;
using CybeVel.WinFormExt.LoginForms;
using SystemBOXSDK;
using SystemBOXSDK.PL.MetaSDK;

namespace CybeVel.Example
{
    /// <summary>
    /// The host application's part: log in through the library's dialog, load the user's security
    /// profile, then open the MDI main form.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (LoginForm login = CreateLoginForm())
            {
                if (login.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            StartSession();
            Application.Run(new MainForm());
        }

        /// <summary>
        /// The log-in dialog, offered the SQL Server the host knows (the stand-in started by run.sh).
        /// </summary>
        public static LoginForm CreateLoginForm()
        {
            string port = Environment.GetEnvironmentVariable("SQLSTANDIN_PORT");
            return new LoginForm(null, new ArrayList { "127.0.0.1," + (string.IsNullOrEmpty(port) ? "1433" : port) });
        }

        /// <summary>
        /// After a successful log-in: the user's security profile becomes the session's access
        /// tables, which the grids, trees and menus read, and is written to the user's profile files.
        /// </summary>
        public static void StartSession()
        {
            SecurityProfiler_PL.GenerateAllSecurity(AppManager.UserID, AppManager.ApplicationOption.LanguageId);
            SecurityProfiler_PL.WriteSecurityProfile(DeskTopManager.SecurityFileNameUserColumnSecurity, DeskTopManager.SecurityFileNameDataFieldSecurity,
                DeskTopManager.SecurityFileNameDataSubjectSecurity, DeskTopManager.SecurityFileNameSiteSecurity,
                DeskTopManager.SecurityFileNameSocietySecurity, DeskTopManager.SecurityFileNameGroupListSecurity);
        }
    }
}
