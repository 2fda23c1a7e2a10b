using System;
using System.Windows.Forms;
using NLog;

namespace CybeVel.WinFormExt.Forms
{
    /// <summary>
    /// The product's modal message box. Every form and control reports through it, with a text or
    /// an exception, the buttons and icon to show, and whether the message also goes to the log.
    /// It returns the button the user pressed.
    /// </summary>
    public static class MessageWindow
    {
        private static readonly Logger MessageLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shows the box and returns the user's answer. By default a modal MessageBox; a host (or a
        /// test) can set another answer source, e.g. one that returns a fixed DialogResult.
        /// </summary>
        public static Func<string, MessageBoxButtons, MessageBoxIcon, DialogResult> Answer = (text, buttons, icon) =>
            MessageBox.Show(text, Application.ProductName, buttons, icon);

        public static DialogResult ShowMessage(string message, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information, bool writeToLog = false)
        {
            if (writeToLog)
            {
                MessageLogger.Info(message);
            }
            return Answer(message, buttons, icon);
        }

        /// <summary>
        /// An exception shows its message, followed by the message of its inner exception when
        /// there is one.
        /// </summary>
        public static DialogResult ShowMessage(Exception exception, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Error, bool writeToLog = false)
        {
            if (writeToLog)
            {
                MessageLogger.Error(exception);
            }
            string message = exception.InnerException == null ? exception.Message : exception.Message + Environment.NewLine + exception.InnerException.Message;
            return Answer(message, buttons, icon);
        }

        public static DialogResult ShowMessage<T>(T exception, MessageBoxButtons buttons, MessageBoxIcon icon, bool writeToLog = false) where T : Exception
        {
            return ShowMessage((Exception)exception, buttons, icon, writeToLog);
        }
    }
}
