using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Services;

namespace CybeVel.WinFormExt.Forms
{
    /// <summary>
    /// Replaces a spreadsheet control's command factory. The save command (Ctrl+S, ribbon Save)
    /// raises OnCTRL_S with the workbook serialized as OpenXml, save-as (Ctrl+Alt+S) raises
    /// OnCTRLALT_S and open raises OnOpenDocFile, so the hosting form stores and reads documents
    /// its own way. Every other command comes from the control's own factory.
    /// </summary>
    public class CustomService : ISpreadsheetCommandFactoryService
    {
        private readonly ISpreadsheetCommandFactoryService service;

        public CustomService(ISpreadsheetCommandFactoryService service)
        {
            this.service = service;
        }

        public SpreadsheetControl Control { get; set; }

        /// <summary>The ID passed with OnCTRL_S as SaveToDataBaseArgs.TemplateID.</summary>
        public Guid DocID { get; set; }

        public event EventHandler<SaveToDataBaseArgs> OnCTRL_S;
        public event EventHandler OnCTRLALT_S;
        public event EventHandler OnOpenDocFile;

        public SpreadsheetCommand CreateCommand(SpreadsheetCommandId id)
        {
            switch (id)
            {
                case SpreadsheetCommandId.FileSave:
                    return new EventCommand(Control, () => OnCTRL_S?.Invoke(Control, new SaveToDataBaseArgs(DocID, Control.SaveDocument(DocumentFormat.OpenXml))));
                case SpreadsheetCommandId.FileSaveAs:
                    return new EventCommand(Control, () => OnCTRLALT_S?.Invoke(Control, EventArgs.Empty));
                case SpreadsheetCommandId.FileOpen:
                    return new EventCommand(Control, () => OnOpenDocFile?.Invoke(Control, EventArgs.Empty));
                default:
                    return service.CreateCommand(id);
            }
        }

        /// <summary>A command whose execution is one of this service's events.</summary>
        private sealed class EventCommand : SpreadsheetCommand
        {
            private readonly Action execute;

            public EventCommand(SpreadsheetControl control, Action execute) : base(control)
            {
                this.execute = execute;
            }

            public override void Execute()
            {
                execute();
            }
        }
    }
}
