/*
 * Handles events for a spreadsheet form. A key-down handler keeps the latest key event in
 * _keydown. A sheet switch records the new sheet's active cell in LastSelectedCell and clears
 * mergelist. Dispose releases the components container before the base form's own cleanup.
 */
using System.Windows.Forms;
using CybeVel.CommonExt.Classes;
using CybeVel.CommonExt.Classes.Business;
using CybeVel.CommonExt.Classes.Extends;
using CybeVel.CommonExt.Classes.Tail;
using BOXSDK;
using BOXSDK.Entities;
using BOXSDK.Process;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraExport;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;

namespace CybeVel.WinFormExt.Forms
{
    public partial class WBookExt:XtraForm
    {
        private void Tb_KeyDown(object sender,KeyEventArgs e)
        {
            // Only the most recent event is kept, because each key press overwrites the previous
            // one.
            this._keydown = e;
        }

        private void SpreadsheetControl1_ActiveSheetChanged(object sender, ActiveSheetChangedEventArgs e)
        {
            LastSelectedCell = ((SpreadsheetControl)sender).ActiveCell;
            // Cleared on every sheet change so whatever it held for the previous sheet is not
            // carried over.
            mergelist = null;
        }


        private void spreadsheetCommandBarButtonItem4_ItemClick(object sender,ItemClickEventArgs e)
        {
        }

        private void splitContainer1_Panel1_Paint(object sender,PaintEventArgs e)
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The null check skips disposal when no container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
