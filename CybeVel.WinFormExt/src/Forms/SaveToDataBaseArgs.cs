using System;

namespace CybeVel.WinFormExt.Forms
{
    /// <summary>
    /// A request to store a workbook in the database: the template (or document) it belongs to and
    /// the serialized workbook.
    /// </summary>
    public class SaveToDataBaseArgs : EventArgs
    {
        public SaveToDataBaseArgs(Guid templateID, byte[] workBook)
        {
            TemplateID = templateID;
            WorkBook = workBook;
        }

        public Guid TemplateID { get; }

        public byte[] WorkBook { get; }
    }
}
