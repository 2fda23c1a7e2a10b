/*
 * Holds identifiers and names for a report template, and takes over the report designer's Open
 * File command. When a report is open in the designer and the user confirms, it asks for a .repx
 * file starting in the user's documents folder. It then closes the active report and opens the
 * chosen file. The Tag of the closed report is carried over to whichever panel is active
 * afterwards.
 */
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.UI;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Native;
using System;
using CybeVel.WinFormExt.Forms;

namespace CybeVel.WinFormExt
{
public class MyXtraReport
{

    public Guid DocumentTemplateID { get; set; }
    public string DocumentTemplateName { get; set; }

    public Guid QueryID_FK { get; set; }
    public string QueryName { get; set; }

    public Guid CategoryID { get; set; }

    public Guid TypeID { get; set; }

    public Guid DataFormatID { get; set; }

    public Guid ClassID { get; set; }
    public Guid ControlID_FK { get; set; }
}

public class CustomOpenHandler : ICommandHandler
{
    XRDesignMdiController controller;
    public CustomOpenHandler(XRDesignMdiController mdiController)
    {
        controller = mdiController;
    }
    /// <summary>
    /// Sets useNextHandler to false only for OpenFile, so this handler claims that command and
    /// every other command passes on to the next handler.
    /// </summary>
    public bool CanHandleCommand(ReportCommand command, ref bool useNextHandler)
    {
        useNextHandler = !(command == ReportCommand.OpenFile);
        return !useNextHandler;
    }
    public void HandleCommand(ReportCommand command, object[] args)
    {
        // With no active design panel there is no report whose Tag could be kept, so the command
        // does nothing.
        if (controller.ActiveDesignPanel == null)
            return;
        else
        {
            DialogResult result = MessageWindow.ShowMessage("do you wish to continue", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false);
            if (result == DialogResult.Yes)
            {
                string filePath = GetReportPath();
                if (!string.IsNullOrEmpty(filePath))
                {
                    // The Tag is read before CloseFile, while the old report is still active.
                    object reportTag = controller.ActiveDesignPanel.Report.Tag;
                    controller.ActiveDesignPanel.ExecCommand(ReportCommand.CloseFile);
                    OpenReport(filePath);
                    controller.ActiveDesignPanel.Report.Tag = reportTag;
                }
            }
            else
                return;
        }

    }
    void OpenReport(string result)
    {
        controller.OpenReport(result);
    }
    string GetReportPath()
    {
        string initDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        string reportPath = GetFilePath(initDirectory);
        return reportPath;
    }
    string GetFilePath(string initDirectory)
    {
        using (OpenFileDialog dialog = new OpenFileDialog()) {
            dialog.InitialDirectory = initDirectory;
            dialog.RestoreDirectory = true;
            dialog.DefaultExt = "repx";
            dialog.Filter = "Report files (*.repx)|*.repx";
            if (DialogRunner.ShowDialog(dialog) == DialogResult.OK) {
                return dialog.FileName;
            }
        }
        // An empty string means the dialog was not confirmed with OK, and HandleCommand then
        // leaves the current report open.
        return String.Empty;
    }
    }
}
