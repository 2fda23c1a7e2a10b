/*
 * Provides a standalone search lookup control that fills itself from a named meta query,
 * optionally narrowed by SQLWhere. The string constructor sets QueryName and at once calls
 * InitMetaQuery. InitMetaQuery resolves the query, applies the where context, fills and binds the
 * result, then rebuilds the popup grid columns from the column-metadata rows. Its popup is a
 * MetaPopUpSearchLookupEdit, whose Reload clears DataSource and calls InitMetaQuery again.
 */
using System;
using System.ComponentModel;
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Client = CybeVel.CommonExt;
using SqlClient = Microsoft.Data.SqlClient;
using System.Windows.Forms;
using CybeVel.WinFormExt.Forms;
using User = CybeVel.CommonExt.Scripting.User;
using CybeVel.CommonExt.Scripting;
using CybeVel.CommonExt.Base;

namespace CybeVel.WinFormExt
{
    public class MetaSearchLookUpEdit : SearchLookUpEdit
    {
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit fProperties;
        private DevExpress.XtraGrid.Views.Grid.GridView fPropertiesView;

        [Description("QueryName use to Fill the DataSource")]
        public string QueryName { get; set; }
        /// <summary>
        /// Applied to the query only when it is not blank; a blank value leaves the query's own
        /// where context in place.
        /// </summary>
        public string SQLWhere { get; set; }

        protected Client.MetaCommand Mq { get; set; }

        public MetaSearchLookUpEdit() : base()
        {
        }
        /// <summary>
        /// A blank queryName keeps QueryName as it is, null on a new instance, and InitMetaQuery
        /// still runs.
        /// </summary>
        public MetaSearchLookUpEdit(string queryName) : this()
        {
            if (!String.IsNullOrWhiteSpace(queryName))
            {
                QueryName = queryName;
            }

            InitMetaQuery();
        }
        protected override PopupBaseForm CreatePopupForm()
        {
            return new MetaPopUpSearchLookupEdit(this);
        }

        public void InitMetaQuery()
        {
            Mq = Client.MetaCommand.GetMetaQueryByName(QueryName);

            if (Mq != null)
            {
                // SQLWhere is set on the query before the fill, so the filter applies to this
                // load.
                if (!String.IsNullOrWhiteSpace(SQLWhere))
                {
                    Mq.SQLWhereContext = SQLWhere;
                }

                // The order matters: fill, bind, build the columns, then refresh so the control
                // shows the new data.
                Mq.FillResultQuery();
                Properties.DataSource = Mq.ResultQuery;
                InitGridView();
                this.Refresh();
            }
            else
            {
                // When the name is not found, the message is shown and DataSource and the columns
                // stay unchanged.
                string message = string.Format("MetaSearchLookUpEdit MetaCommand not Found: {0}",QueryName);
               
                Exception ex = new Exception(message);
                MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
        }

        public void InitGridView()
        {
            bool columnVisible = false;
            GridColumn c;
            FormatType fmt = FormatType.None;
            bool skipAltColumn;
            string columnName = "";

            // The description column at AppOption.DescriptionColumnIndex is shown in the edit box,
            // and the GUID field is stored as the value.
            Properties.DisplayMember = Mq.ResultQuery.Columns[AppOption.DescriptionColumnIndex].ToString(); // it is mandatory for QueryResult
            Properties.ValueMember = Mq.GUIDField;
            Properties.NullText = "(None)";
            // With the prompt also shown for empty values, an unselected editor reads "(None)".
            Properties.NullValuePrompt = "(None)";
            Properties.NullValuePromptShowForEmptyValue = true;

            Properties.View.OptionsView.ShowAutoFilterRow = true;
            Properties.View.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            Properties.View.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;

            Properties.View.OptionsView.ColumnAutoWidth = false;

            // Clearing first lets Reload rebuild the columns without duplicates.
            Properties.View.Columns.Clear();
            foreach (DataRow row in Mq.MetaColumns.Rows)
            {
                columnName = row["ColumnName"].ToString();
                skipAltColumn = false;
                // Only one language variant is shown, the one of the description index: *_ALT is
                // hidden under the PRM description index, and *_PRM otherwise.
                if (AppOption.DescriptionColumnIndex == PropertyColIdx.PRM)
                {
                    if (columnName.EndsWith("_ALT"))
                    {
                        skipAltColumn = true; // skip columns added manualy while doing the SQLQuery
                    }
                }
                else
                {
                    if (columnName.EndsWith("_PRM"))
                    {
                        skipAltColumn = true; // skip columns added manualy while doing the SQLQuery
                    }
                }
                if (!skipAltColumn)
                {
                    // Any nonzero pVisible shows the column; for example, 0 hides it and 1 shows
                    // it.
                    columnVisible = (Convert.ToInt32(row["pVisible"]) == 0 ? false : true);

                    c = Properties.View.Columns.AddField(columnName);
                    // Position, caption, visibility, width and tooltip all come from the same
                    // metadata row.
                    c.VisibleIndex = Convert.ToInt32(row["pOrder"]);
                    c.Caption = row["pCaption"].ToString();
                    c.Visible = columnVisible;
                    c.Width = Convert.ToInt32(row["pWidth"]);
                    c.ToolTip = row["pToolTip"].ToString();

                    //  http://documentation.devexpress.com/#WindowsForms/CustomDocument4352
                    //  http://documentation.devexpress.com/#WindowsForms/clsDevExpressXtraEditorsControlsColumnTypestopic
                    fmt = DevExGridHelper.GetFormatType(row);
                    // The format type and the pNumberFormat string are applied together to the
                    // column's display format.
                    c.DisplayFormat.FormatType = fmt;
                    c.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                }
            }
        }

        private void InitializeComponent()
        {
            this.fProperties = new DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit();
            this.fPropertiesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fPropertiesView)).BeginInit();
            this.SuspendLayout();
            // 
            // fProperties
            // 
            this.fProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fProperties.Name = "fProperties";
            this.fProperties.PopupView = this.fPropertiesView;
            // 
            // fPropertiesView
            // 
            this.fPropertiesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.fPropertiesView.Name = "fPropertiesView";
            this.fPropertiesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.fPropertiesView.OptionsView.ShowGroupPanel = false;
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fPropertiesView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
