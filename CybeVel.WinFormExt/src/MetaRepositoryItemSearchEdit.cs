/*
 * Provides a search lookup editor whose rows and popup grid columns come from a named meta query.
 * The repository item resolves the query by name, fills its result table, binds it as DataSource
 * and builds one grid column per column-metadata row. The editor exposes that item as Properties,
 * and both static constructors register the pair with the DevExpress editor registry. The editor
 * here and MetaSearchLookUpEdit open a MetaPopUpSearchLookupEdit, whose Reload button runs the
 * owner's query again and reopens the popup. InitMetaQuery must come before InitGridView, because
 * InitGridView reads Mq.
 */
using CybeVel.CommonExt.Scripting;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Client = CybeVel.CommonExt;
using CybeVel.WinFormExt.Forms;
using CybeVel.CommonExt.Base;
using DevExpress.XtraEditors.Drawing;

namespace CybeVel.WinFormExt
{
    public class MetaRepositoryItemSearchEdit : SearchLookUpEdit
    {
        public string QueryNameXX { get; set; }

        /// <summary>
        /// Runs before the type is first used, so the registry knows this editor and its repository
        /// item under the shared name.
        /// </summary>
        static MetaRepositoryItemSearchEdit()
        {
            MetaRepositoryItemSearchLookUpEdit.RegisterMetaRepositoryItemSearchLookUpEdit();
        }

        public MetaRepositoryItemSearchEdit() : base()
        {
        }

        /// <summary>
        /// Must equal MySearchEditName, the name used at registration, so this editor is matched
        /// with MetaRepositoryItemSearchLookUpEdit.
        /// </summary>
        public override string EditorTypeName
        {
            get { return "MetaRepositoryItemSearchLookUpEdit"; }
        }
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new MetaRepositoryItemSearchLookUpEdit Properties
        {
            // The cast yields null if the base properties object is not a
            // MetaRepositoryItemSearchLookUpEdit.
            get { return base.Properties as MetaRepositoryItemSearchLookUpEdit; }
        }

        /// <summary>
        /// Passing this selects the popup constructor that stores the owner in baseOwnerEdit2,
        /// which is what Reload uses.
        /// </summary>
        protected override PopupBaseForm CreatePopupForm()
        {
            return new MetaPopUpSearchLookupEdit(this);
        }
    }

    [UserRepositoryItem("RegisterMetaRepositoryItemSearchLookUpEdit")]
    public class MetaRepositoryItemSearchLookUpEdit : RepositoryItemSearchLookUpEdit
    {
        public const string MySearchEditName = "MetaRepositoryItemSearchLookUpEdit";
        [System.ComponentModel.Description("QueryName use to Fill the DataSource")]
        public string QueryName { get; set; }

        /// <summary>
        /// Holds the query resolved by the last InitMetaQuery call; it is null before that call or
        /// when the name is not found.
        /// </summary>
        public Client.MetaCommand Mq { get; set; }

        static MetaRepositoryItemSearchLookUpEdit()
        {
            RegisterMetaRepositoryItemSearchLookUpEdit();
        }
        public override string EditorTypeName { get { return MySearchEditName; } }
        /// <summary>
        /// A grid cell's editor gets a copy of this item; the query name goes with it, so Reload
        /// in that editor's popup queries again.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            // Mq is not copied, so the copy has no query until its own InitMetaQuery runs.
            if (item is MetaRepositoryItemSearchLookUpEdit source) QueryName = source.QueryName;
        }
        public static void RegisterMetaRepositoryItemSearchLookUpEdit()
        {
            // Adds a registry entry on every call, and both static constructors in this file call
            // it.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(MySearchEditName, typeof(MetaRepositoryItemSearchEdit),
              typeof(MetaRepositoryItemSearchLookUpEdit), typeof(SearchLookUpEditBaseViewInfo),
              new ButtonEditPainter(), true));
        }

        /// <summary>
        /// A null or blank argument keeps the current QueryName, so Reload can call this with no
        /// argument.
        /// </summary>
        public void InitMetaQuery(string queryName = null)
        {
            if (!string.IsNullOrWhiteSpace(queryName))
            {
                QueryName = queryName;
            }
            Mq = Client.MetaCommand.GetMetaQueryByName(QueryName);

            if (Mq != null)
            {
                // The result must be filled before InitGridView, which reads ResultQuery's columns
                // to pick the display member.
                Mq.FillResultQuery();
                DataSource = Mq.ResultQuery;
                InitGridView();

            }
            else
            {
                // When no query is found, a message is shown and the existing DataSource and
                // columns stay as they were.
                MessageWindow.ShowMessage(new Exception($"MetaRepositoryItemSearchEdit MetaCommand not Found: {queryName}"), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Needs Mq to be set and its ResultQuery filled; it is called only from InitMetaQuery
        /// after both are true.
        /// </summary>
        public void InitGridView()
        {
            bool columnVisible = false;
            GridColumn c;
            DevExpress.Utils.FormatType fmt = DevExpress.Utils.FormatType.None;
            bool skipDuplicateAltColumn;
            string columnName = "";

            // The display member is the result column at AppOption.DescriptionColumnIndex, and the
            // value member is the query's GUID field.
            DisplayMember = Mq.ResultQuery.Columns[AppOption.DescriptionColumnIndex].ToString(); // it is mandatory for QueryResult
            ValueMember = Mq.GUIDField;
            NullText = "(none)";
            View.OptionsView.ShowAutoFilterRow = true;
            View.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            View.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            View.OptionsView.ColumnAutoWidth = false;

            // Clearing first keeps repeated calls, such as a Reload, from adding the same columns
            // twice.
            View.Columns.Clear();
            foreach (DataRow row in Mq.MetaColumns.Rows)
            {
                columnName = row["ColumnName"].ToString();
                skipDuplicateAltColumn = false;
                // When the PRM description is active, the *_ALT copies are dropped; otherwise the
                // *_PRM copies are. Either way only the language variant of the description
                // index is shown.
                if (AppOption.DescriptionColumnIndex == PropertyColIdx.PRM)
                {
                    if (columnName.EndsWith("_ALT"))
                    {
                        skipDuplicateAltColumn = true; // skip columns added manualy while doing the SQLQuery
                    }
                }
                else
                {
                    if (columnName.EndsWith("_PRM"))
                    {
                        skipDuplicateAltColumn = true; // skip columns added manualy while doing the SQLQuery
                    }
                }
                if (!skipDuplicateAltColumn)
                {
                    // Any nonzero pVisible shows the column: 0 hides it, while 1 or 2 show it.
                    columnVisible = (Convert.ToInt32(row["pVisible"]) == 0 ? false : true);


                    c = View.Columns.AddField(columnName);
                    // pOrder sets the column position; pWidth and pToolTip are applied to the same
                    // column below.
                    c.VisibleIndex = Convert.ToInt32(row["pOrder"]);
                    c.Caption = row["pCaption"].ToString();
                    c.Visible = columnVisible;
                    c.Width = Convert.ToInt32(row["pWidth"]);
                    c.ToolTip = row["pToolTip"].ToString();

                    //  http://documentation.devexpress.com/#WindowsForms/CustomDocument4352
                    //  http://documentation.devexpress.com/#WindowsForms/clsDevExpressXtraEditorsControlsColumnTypestopic
                    fmt = DevExGridHelper.GetFormatType(row);
                    // The format type comes from the helper for this metadata row, and
                    // pNumberFormat supplies the matching format string.
                    c.DisplayFormat.FormatType = fmt;
                    c.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                }

            }
        }
    }

    /// <summary>
    /// Popup for the meta search editors that adds a Reload button, which queries again through
    /// whichever owner a constructor stored.
    /// </summary>
    public class MetaPopUpSearchLookupEdit : PopupSearchLookUpEditForm
    {
        /// <summary>
        /// At most one of these two owner fields is set, depending on the constructor used.
        /// </summary>
        private MetaSearchLookUpEdit baseOwnerEdit;
        private MetaRepositoryItemSearchEdit baseOwnerEdit2;

        private DevExpress.XtraEditors.SimpleButton _reloadButton;


        /// <summary>
        /// Reload queries again through the owner given to this constructor or to the next one.
        /// </summary>
        public MetaPopUpSearchLookupEdit(MetaSearchLookUpEdit ownerEdit) : base(ownerEdit)
        {
            baseOwnerEdit = ownerEdit;
        }


        public MetaPopUpSearchLookupEdit(MetaRepositoryItemSearchEdit ownerEdit) : base(ownerEdit)
        {
            baseOwnerEdit2 = ownerEdit;
        }

        /// <summary>
        /// Neither owner field is set here, so ReloadClick does nothing for a popup built this way.
        /// </summary>
        public MetaPopUpSearchLookupEdit(DevExpress.XtraEditors.SearchLookUpEdit ownerEdit) : base(ownerEdit)
        {

        }
        /// <summary>
        /// The button is created on first access (SetupButtons) and parented to this popup. Click is
        /// wired once, when the button is created.
        /// </summary>
        public DevExpress.XtraEditors.SimpleButton ReloadButton
        {
            get
            {
                if (_reloadButton == null)
                {
                    _reloadButton = new DevExpress.XtraEditors.SimpleButton();
                    _reloadButton.Parent = this;
                    _reloadButton.Text = "Reload";

                    _reloadButton.Click += ReloadClick;
                }
                return _reloadButton;
            }
            // A button assigned through the setter is not wired to ReloadClick.
            set { _reloadButton = value; }
        }

        /// <summary>
        /// The standalone editor has its DataSource cleared before it queries again; the repository
        /// item editor has its DataSource replaced inside InitMetaQuery. Either way the popup is
        /// opened again afterwards.
        /// </summary>
        private void ReloadClick(object sender, EventArgs e)
        {
            if (baseOwnerEdit != null)
            {
                baseOwnerEdit.Properties.DataSource = null;
                baseOwnerEdit.InitMetaQuery();
                baseOwnerEdit.ShowPopup();
            }
            if (baseOwnerEdit2 != null)
            {
                baseOwnerEdit2.Properties.InitMetaQuery();
                baseOwnerEdit2.ShowPopup();
            }

        }

        /// <summary>
        /// Reading ReloadButton here creates the button on the first setup.
        /// </summary>
        protected override void SetupButtons()
        {
            base.SetupButtons();
            ReloadButton.Visible = true;
        }

        /// <summary>
        /// The base is disposed first; the button is unhooked and disposed only when it was ever
        /// created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && _reloadButton != null)
            {
                _reloadButton.Click -= ReloadClick;
                _reloadButton.Dispose();
            }
        }
    }
}
