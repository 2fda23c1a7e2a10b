/*
 * Shows the merged rows of a named meta query and its child queries as a key/parent tree, and
 * opens a detail grid for a clicked or Enter-confirmed node inside the MDI child named PanelName.
 * On Load, ActionOptionLoad builds the menu options, then InitData merges the queries through
 * MergeMetaQueryResult, drops rows the security profile does not allow, binds DataSrc and rebuilds
 * the columns from metadata. Both ReloadTree overloads rerun InitData while saving and restoring
 * node state and the active filter string. Focus changes refresh the breadcrumb text, and fromDate
 * and ArchiveIncluded narrow the child queries on the next load.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;

using CybeVel.WinFormExt.Forms;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Utils;
using SystemBOXSDK;
using SystemBOXSDK.PL.MetaSDK;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Scripting;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// Implements IReloadCommand so a host can trigger the same reload as the context menu through
    /// the interface, addressing this control by PanelName as CtrlName.
    /// </summary>
    public class ExplorerTreeList : DevExpress.XtraEditors.XtraUserControl, IReloadCommand
    {
        public delegate void InitTreeActionOptionListEventHandler(object sender, EventArgs e);
        private InitTreeActionOptionListEventHandler InitTreeActionOptionListEvent;
        /// <summary>
        /// Explicit add and remove accessors route subscriptions into the private
        /// InitTreeActionOptionListEvent delegate field.
        /// </summary>
        public event InitTreeActionOptionListEventHandler InitTreeActionOptionList
        {
            add
            {
                InitTreeActionOptionListEvent += value;
            }
            remove
            {
                InitTreeActionOptionListEvent -= value;
            }
        }


        /// <summary>
        /// Detail grid built by PopulateDetailSection; the previous instance is disposed before
        /// each new one is created.
        /// </summary>
        public GridExtPL aGridControl;
        public GridLayoutPL aGridLayout;

        /// <summary>
        /// Maps each loaded query name to its level text: the main query is stored with "0" and
        /// each child query with its MetaqueryLevel. Every reload clears it first, because
        /// Dictionary.Add throws on a key that is already present.
        /// </summary>
        public Dictionary<string, string> AQueryList =new Dictionary<string, string>();
        /// <summary>
        /// Set by MergeMetaQueryResult from QueryName. Its ResultQuery becomes DataSrc, its
        /// MetaColumns drive the column layout, and InitData also stores it in TreeList1.Tag.
        /// </summary>
        public MetaCommand MainMetaQuery { get; set; }
        public string QueryName { get; set; }
        /// <summary>
        /// KeyFieldName and ParentFieldName are copied to the tree on each InitData.
        /// PopulateDetailSection reads the same columns from NodeDataRow and casts the key value
        /// directly to Guid.
        /// </summary>
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        /// <summary>
        /// When false and ArchiveId is not Guid.Empty, every child query excludes rows whose
        /// ArchiveField equals ArchiveId. ContextMenuAllData sets it to true and
        /// ContextMenuLastXxDays sets it to false.
        /// </summary>
        public bool ArchiveIncluded { get; set; }
        public string ArchiveField { get; set; }
        public string ArchiveTable { get; set; }
        public Guid ArchiveId { get; set; }
        /// <summary>
        /// Set only through the three-argument constructor. When true, InitData removes rows whose
        /// Secure_MetaControl code has no AllowExecute grant.
        /// </summary>
        private bool Secure { get; set; }
        /// <summary>
        /// Last positive day count read by SetLastXdays; stays null when no positive configured
        /// value is found.
        /// </summary>
        public int? lastXdays = null;
        /// <summary>
        /// Lower bound for LUpd_DT on child queries flagged IsFilterLastXdays, formatted with
        /// AppOption.SQLdateformat. Null means child queries get no date clause.
        /// </summary>
        public string fromDate = null;
        /// <summary>
        /// The constructor replaces this with the runtime type name, so a derived explorer looks up
        /// LastXdays settings under its own class name.
        /// </summary>
        public string ExplorerName = string.Empty;

        /// <summary>
        /// Node-specific options, shown only once a node row has been picked and filtered per
        /// option by IndentLevelReference. ActionOptionLoad resets it to an empty list.
        /// </summary>
        public ActionOptionList MetaControlTreeListActionOptionList { get; set; }
        public ActionOptionList DefaultTreeListActionOptionList { get; set; }
        /// <summary>
        /// Replaced on every LoadContextMenu call, either by a new menu or by the menu passed in
        /// from PopupMenuShowing.
        /// </summary>
        public TreeListMenu TreeContextMenu { get; set; }
        /// <summary>
        /// Table bound to the tree: the main query result with child rows merged in. SetFocusOnNode
        /// checks the type of its KeyID column.
        /// </summary>
        public DataTable DataSrc { get; set; }
        /// <summary>
        /// Bound to TreeList1 in the constructor. SaveState must run before the data source is
        /// cleared, and LoadState must run after InitData has rebuilt the nodes.
        /// </summary>
        ExplorerTreeListState explorerTreeListState; /// manage State of the explorer(restore last loaded state of the Nodes Before reloading)

        public SystemBOXSDK.PL.PLBase PL { get; set; }


        string IReloadCommand.CtrlName { get { return PanelName; } set { PanelName = value; } }
        /// <summary>
        /// Name of the MDI child form that receives the detail grid; compared with each child's
        /// Name by exact string equality.
        /// </summary>
        public string PanelName { get; set; }
        public string PanelCaption { get; set; }
        /// <summary>
        /// Set only when focus moves onto the auto filter row. It keeps the node focused just
        /// before, so filtering can scroll back to it.
        /// </summary>
        public TreeListNode LastFocusedNode { get; set; }
        public TreeListNode CurrentFocusedNode { get; set; }
        /// <summary>
        /// Data row of the last clicked or Enter-confirmed node. This class only overwrites it and
        /// never sets it back to null, so a later click that hits no node keeps the earlier row.
        /// </summary>
        public DataRow NodeDataRow { get; set; }
        /// <summary>
        /// Level of the focused node, 0 for roots. LoadContextMenu compares it as text with
        /// IndentLevelReference.
        /// </summary>
        public int FocusedNodeLevel { get; set; }
        /// <summary>
        /// Child query descriptions; MergeMetaQueryResult reads the Queryname, QueryName,
        /// MetaqueryLevel and QuerieCD columns of each row.
        /// </summary>
        public DataTable AChildQueryToDisplay { get; set; }
        public Image img { get; set; }

        /// <summary>
        /// The setter replaces the tree's current selection with the given nodes through Set; the
        /// selection object itself is not swapped.
        /// </summary>
        public TreeListMultiSelection Selection
        {
            get
            {
                TreeListMultiSelection s = TreeList1.Selection;
                return s;
            }
            set
            {

                TreeList1.Selection.Set(value);
            }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates TreeList1. ForceInitialize then
        /// prepares the tree before the options, the state helper and the appearance are applied.
        /// Both style branches set the same focused-cell colour and bold font; touch mode also
        /// enlarges the focused-cell and row fonts.
        /// </summary>
        public ExplorerTreeList()
        {
            InitializeComponent();
            TreeList1.ForceInitialize();

            TreeList1.OptionsView.AutoWidth = false;
            TreeList1.OptionsView.ShowColumns = true;
            _BreadCrumb = null;

            // Created only after TreeList1 exists, because the helper is bound to that instance.
            explorerTreeListState = new ExplorerTreeListState(TreeList1);

            ExplorerName = this.GetType().Name;

            // The three-argument constructor runs after this body and applies its own style from
            // its Touch argument. Its non-touch branch does not reset the row font and
            // FontSizeDelta settings made here.
            if (AppOption.TouchMode)
            {
                TreeList1.Appearance.FocusedCell.BackColor = Color.FromArgb(227, 239, 255);
                TreeList1.Appearance.FocusedCell.FontSizeDelta = 6;
                TreeList1.Appearance.FocusedCell.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
                TreeList1.Appearance.FocusedCell.Options.UseBackColor = true;
                TreeList1.Appearance.FocusedCell.Options.UseFont = true;
                TreeList1.Appearance.Row.FontSizeDelta = 3;
                TreeList1.Appearance.Row.FontStyleDelta = System.Drawing.FontStyle.Bold;
                TreeList1.Appearance.Row.Options.UseFont = true;
            }
            else
            {
                TreeList1.Appearance.FocusedCell.BackColor = Color.FromArgb(227, 239, 255);
                TreeList1.Appearance.FocusedCell.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
                TreeList1.Appearance.FocusedCell.Options.UseBackColor = true;
                TreeList1.Appearance.FocusedCell.Options.UseFont = true;
            }

        }

        /// <summary>
        /// Chains to the parameterless constructor, so the global style is already in place. This
        /// body only adds QueryName, the Secure flag and a second style pass chosen by Touch.
        /// </summary>
        public ExplorerTreeList(string aQueryname, bool SecureExplorer = false, bool Touch = false) :  this()
        {
            QueryName = aQueryname;
            this.Secure = SecureExplorer;
            if (Touch == true)
            {
                TreeList1.Appearance.FocusedCell.BackColor = Color.FromArgb(227, 239, 255);
                TreeList1.Appearance.FocusedCell.FontSizeDelta = 6;
                TreeList1.Appearance.FocusedCell.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
                TreeList1.Appearance.FocusedCell.Options.UseBackColor = true;
                TreeList1.Appearance.FocusedCell.Options.UseFont = true;
                TreeList1.Appearance.Row.FontSizeDelta = 3;
                TreeList1.Appearance.Row.FontStyleDelta = System.Drawing.FontStyle.Bold;
                TreeList1.Appearance.Row.Options.UseFont = true;
            }
            else
            {
                TreeList1.Appearance.FocusedCell.BackColor = Color.FromArgb(227, 239, 255);
                TreeList1.Appearance.FocusedCell.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
                TreeList1.Appearance.FocusedCell.Options.UseBackColor = true;
                TreeList1.Appearance.FocusedCell.Options.UseFont = true;
            }

        }

        /// <summary>
        /// Collapses only the immediate children of the focused node. The node itself and deeper
        /// descendants keep their expanded state.
        /// </summary>
        private void ContextMenuCollapseAll(object sender, EventArgs e)
        {
            TreeListNode focusedNode = TreeList1.FocusedNode;
            foreach (TreeListNode selectedChild in focusedNode.Nodes)
                selectedChild.Expanded = false;
        }
        /// <summary>
        /// Collapses every node in the tree, unlike ContextMenuCollapseAll, which affects only one
        /// level.
        /// </summary>
        private void ContextMenuCollapseAll2(object sender, EventArgs e)
        {
            TreeList1.CollapseAll();
        }
        /// <summary>
        /// Expands only the immediate children of the focused node; grandchildren are not expanded.
        /// </summary>
        private void ContextMenuExpandAll(object sender, EventArgs e)
        {
            TreeListNode focusedNode = TreeList1.FocusedNode;
            foreach (TreeListNode selectedChild in focusedNode.Nodes)
                selectedChild.Expanded = true;
        }
        /// <summary>
        /// Menu handler for the reload option. It uses the full reload that keeps node state and
        /// the filter string.
        /// </summary>
        private void ContextMenuReload(object sender, EventArgs e)
        {
            ReloadTree();
        }

        /// <summary>
        /// Reads the rows for this explorer with Class "EXP" and Property "LastXdays" from
        /// AppManager.DataSubjectAccess, and adds one menu option per positive value, named
        /// "LastDays_" plus the count. For example, values 7 and 30 give LastDays_7 and
        /// LastDays_30, and lastXdays and fromDate end at 30 days because each positive row
        /// overwrites them. Zero or non-numeric values parse to 0 and are skipped. If any row
        /// matched, an AllData option follows even when no value was positive.
        /// </summary>
        private void SetLastXdays()
        {
            DataView dv = AppManager.DataSubjectAccess
              .AsEnumerable()
              .Where(oControl => oControl.Field<string>("ControlName") == ExplorerName && oControl.Field<string>("Class") == "EXP" && oControl.Field<string>("Property") == "LastXdays")
              .AsDataView();

            int actionHint = 0;
            ActionOption actionOption1;
            if (dv.Count >= 1)
            {
                foreach (DataRowView ldv in dv)
                {
                    int.TryParse(ldv.Row["Value"].ToString(), out actionHint);
                    if (actionHint > 0)
                    {
                        this.lastXdays = actionHint;
                        actionOption1 = new ActionOption("TreeOption3", "LastDays_" + actionHint, string.Format(DeskTopManager.GetMetaString("MES-000248"), actionHint), new EventHandler(this.ContextMenuLastXxDays), true, true, null);
                        this.DefaultTreeListActionOptionList.Add(actionOption1);
                        // fromDate is the current time minus lastXdays days; for example,
                        // lastXdays 7 gives the date seven days back. It is set here so that the
                        // first InitData after ActionOptionLoad already filters by date.
                        this.fromDate = DateTime.Now.AddDays(Convert.ToDouble(this.lastXdays * -1)).ToString(AppOption.SQLdateformat);
                    }
                   
                }
                actionOption1 = new ActionOption("TreeOption3", "AllData", DeskTopManager.GetMetaString("MES-000249"), new EventHandler(this.ContextMenuAllData), true, true, null);
                this.DefaultTreeListActionOptionList.Add(actionOption1);
            }
        }

        /// <summary>
        /// When DataSrc's KeyID column holds strings, the Guid is matched by its upper-case text;
        /// for example, the lower-case output of ToString is upper-cased first. Otherwise the Guid
        /// value itself is passed to FindNodeByKeyID.
        /// </summary>
        public void SetFocusOnNode(Guid keyID)
        {

            if (DataSrc.Columns["KeyID"].DataType == typeof(string))
            {
                TreeList1.FocusedNode = TreeList1.FindNodeByKeyID(keyID.ToString().ToUpper());
            }
            else
            {
                TreeList1.FocusedNode = TreeList1.FindNodeByKeyID(keyID);
            }
        }
        /// <summary>
        /// Runs the same reload sequence as ReloadTree() and adjusts focus according to the
        /// context. A value other than the two enum members reloads nothing but still switches the
        /// cursor.
        /// </summary>
        public void ReloadTree(ReloadContext context)
        {
            this.Cursor = Cursors.WaitCursor;

            // The filter string is captured before reloading, because ClearColumnsFilter removes
            // it; it is reapplied after InitData.
            string activeFiltercondition = TreeList1.ActiveFilterString;
      


            switch (context)
            {
                // Focus moves to the parent of the focused node before state is saved. For a
                // root-level node the parent is null.
                case ReloadContext.AfterDelete:
                    {
                        var selectedNode = this.TreeList1.FocusedNode.ParentNode;
                        this.TreeList1.FocusedNode = selectedNode;

                        explorerTreeListState.SaveState(); /// manage State of the explorer(keep the last state of the Nodes Before reloading)
                        AQueryList.Clear();
                        TreeList1.DataSource = null;
                        TreeList1.ClearColumnsFilter(); /// clear filters (AutoFilterMode)
                        InitData();

                        TreeList1.ActiveFilterString = activeFiltercondition;


                        explorerTreeListState.LoadState(); /// manage State of the explorer(restore last loaded state of the Nodes Before reloading)

                    }
                    break;
                // The node object captured before the reload is assigned as focus after LoadState,
                // so it overrides any focus that LoadState restored.
                case ReloadContext.AfterUpdate:
                    {
                        var selectedNode = this.TreeList1.FocusedNode;

                        explorerTreeListState.SaveState(); /// manage State of the explorer(keep the last state of the Nodes Before reloading)
                        AQueryList.Clear();
                        TreeList1.DataSource = null;
                        TreeList1.ClearColumnsFilter(); /// clear filters (AutoFilterMode)
                        InitData();

                        TreeList1.ActiveFilterString = activeFiltercondition;


                        explorerTreeListState.LoadState(); /// manage State of the explorer(restore last loaded state of the Nodes Before reloading)
                        TreeList1.FocusedNode = selectedNode ;

                    }

                    break;

            }


            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Interface entry point; performs the same reload as the context menu.
        /// </summary>
        void IReloadCommand.ReloadCommand()
        {
            ReloadTree();
        }
        /// <summary>
        /// The order matters: save node state, clear AQueryList so its keys can be added again,
        /// unbind the tree, clear column filters, rebuild through InitData, reapply the captured
        /// filter string, then restore node state on the new nodes.
        /// </summary>
        public void ReloadTree()
        {
            this.Cursor = Cursors.WaitCursor;

            string activeFiltercondition = TreeList1.ActiveFilterString;

            explorerTreeListState.SaveState(); /// manage State of the explorer(keep the last state of the Nodes Before reloading)
            
            AQueryList.Clear();
            TreeList1.DataSource = null;
            TreeList1.ClearColumnsFilter(); /// clear filters (AutoFilterMode)
            InitData();

            TreeList1.ActiveFilterString = activeFiltercondition;

            
            explorerTreeListState.LoadState(); /// manage State of the explorer(restore last loaded state of the Nodes Before reloading)
            this.Cursor = Cursors.Default;
        }

        private void ContextMenuExportToExcel(object sender, EventArgs e)
        {
            string DatafileFolder = "";

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The suggested file name is the user's Documents folder combined with the text of
                // TreeList1.Tag, which InitData sets to the main meta query.
                DatafileFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), TreeList1.Tag.ToString() + "");
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.DefaultExt = "xlsx";
                    dlg.FileName = DatafileFolder;
                    dlg.AutoUpgradeEnabled = true;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // These print options make the export include every node, including
                        // collapsed ones, with filled tree indents and without expand buttons.
                        TreeList1.OptionsPrint.AutoWidth = false;
                        TreeList1.OptionsPrint.PrintAllNodes = true;
                        TreeList1.OptionsPrint.PrintFilledTreeIndent = true;
                        TreeList1.OptionsPrint.PrintTreeButtons = false;
                        TreeList1.ExportToXlsx(dlg.FileName);

                        MessageWindow.ShowMessage(string.Format("Export To Excel Succesfull." + "\r\n" + "\r\n" + "Your Filename is: {1}", "\r\n", dlg.FileName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Virtual so that derived explorers can add their own options. Both lists are recreated,
        /// so calling it again drops earlier options. The default menu order is Reload, Export,
        /// then any last-days options and AllData. ApplySecurity runs on the default list only
        /// after all of its items are added.
        /// </summary>
        public virtual void ActionOptionLoad()
        {
            ActionOption reloadTreeOption;

            MetaControlTreeListActionOptionList = new ActionOptionList();
            DefaultTreeListActionOptionList = new ActionOptionList();

            reloadTreeOption = new ActionOption("TreeOption", "ACT_00167", "Reload Data", new EventHandler(this.ContextMenuReload), true, true);
            DefaultTreeListActionOptionList.Add(reloadTreeOption);

            reloadTreeOption = new ActionOption("TreeOption", "ACT_00168", "Export to Excel", new EventHandler(this.ContextMenuExportToExcel), true, true);
            DefaultTreeListActionOptionList.Add(reloadTreeOption);
            SetLastXdays();

            DefaultTreeListActionOptionList.ApplySecurity();
        }

        /// <summary>
        /// The menu item's Tag holds the ActionOption set by LoadContextMenu. The day count is
        /// OptionName after its first nine characters, the length of the "LastDays_" prefix; for
        /// example, LastDays_30 gives 30, so fromDate moves 30 days back. Archived rows are
        /// excluded again and the tree reloads.
        /// </summary>
        private void ContextMenuLastXxDays(object sender, EventArgs e)
        {
            ActionOption option = (ActionOption)((DXMenuItem)sender).Tag;
            this.fromDate = DateTime.Now.AddDays(-int.Parse(option.OptionName.Substring(9))).ToString(AppOption.SQLdateformat);
            this.ArchiveIncluded = false;
            this.ReloadTree();

        }

        /// <summary>
        /// Removes the date bound and includes archived rows, then reloads so that child queries
        /// run without those clauses.
        /// </summary>
        private void ContextMenuAllData(object sender, EventArgs e)
        {
            this.fromDate = null;
            this.ArchiveIncluded = true;
            this.ReloadTree();
        }

        /// <summary>
        /// Builds a new TreeListMenu with the default options first. Node options are added only
        /// after a node row has been picked, and each one must pass its IndentLevelReference check.
        /// An item starts a group when its OptionGroup differs from the previous option's group.
        /// The first item never does, because groupTitle starts empty. groupTitle also advances for
        /// node options that are filtered out.
        /// </summary>
        public virtual void LoadContextMenu()
        {
            DXMenuItem mainMenuItem;
            string groupTitle = string.Empty;
            TreeContextMenu = new TreeListMenu(TreeList1);

            foreach (ActionOption defaultOption in DefaultTreeListActionOptionList)
            {
                mainMenuItem = new DXMenuItem(defaultOption.OptionTitle, defaultOption.EventHandler) { Enabled = defaultOption.Enabled, Tag = defaultOption };
                if (groupTitle != defaultOption.OptionGroup && groupTitle != string.Empty)
                {
                    mainMenuItem.BeginGroup = true;
                }
                groupTitle = defaultOption.OptionGroup;

                TreeContextMenu.Items.Add(mainMenuItem);
            }

            /// Add other context menu if onlt there a DATA ROW in the tree

            if (NodeDataRow != null)
            {
                foreach (ActionOption option in MetaControlTreeListActionOptionList)
                {
                    mainMenuItem = new DXMenuItem(option.OptionTitle, option.EventHandler) { Enabled = option.Enabled, Visible = option.Visible, Tag = option };
                    if (groupTitle != option.OptionGroup && groupTitle != string.Empty)
                    {
                        mainMenuItem.BeginGroup = true;
                    }
                    groupTitle = option.OptionGroup;
                    int IndLvlRef;
                    // A numeric reference is compared with FocusedNodeLevel; for example, "1" adds
                    // the item only on level-1 nodes. Any other text is compared with the row's
                    // MetaQuerie column. An empty or null reference fails TryParse and is added
                    // everywhere.
                    if (!int.TryParse(option.IndentLevelReference, out IndLvlRef))
                    {
                        /// IndentLevelReference is not an integer but the metaquery of the node
                        if (string.IsNullOrEmpty(option.IndentLevelReference) || NodeDataRow["MetaQuerie"].ToString() == option.IndentLevelReference)
                        {
                            TreeContextMenu.Items.Add(mainMenuItem);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(option.IndentLevelReference) || FocusedNodeLevel.ToString() == option.IndentLevelReference)
                        {
                            TreeContextMenu.Items.Add(mainMenuItem);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Applies the same filtering as LoadContextMenu() but fills the menu supplied by
        /// PopupMenuShowing. For default options only, it also adds an icon from Resources next to
        /// the executable, named after OptionName with spaces removed; for example, "Reload Data"
        /// would look for ReloadData.png.
        /// </summary>
        public virtual void LoadContextMenu(TreeListMenu epopupargMenu)
        {

            DXMenuItem mainMenuItem = null;
            string groupTitle = string.Empty;
            TreeContextMenu = epopupargMenu;

            foreach (ActionOption defaultOption in DefaultTreeListActionOptionList)
            {
                mainMenuItem = new DXMenuItem(defaultOption.OptionTitle, defaultOption.EventHandler) { Enabled = defaultOption.Enabled, Tag = defaultOption };
                string imagepath = Path.Combine(Application.StartupPath, string.Format("Resources\\{0}.png", defaultOption.OptionName.Replace(" ", "")));
                if (File.Exists(imagepath))
                {
                    mainMenuItem.Image = Image.FromFile(imagepath);
                }

                if (groupTitle != defaultOption.OptionGroup && groupTitle != string.Empty)
                {
                    mainMenuItem.BeginGroup = true;
                }
                groupTitle = defaultOption.OptionGroup;

                TreeContextMenu.Items.Add(mainMenuItem);
            }

            /// Add other context menu if onlt there a DATA ROW in the tree

            if (NodeDataRow != null)
            {
                foreach (ActionOption option in MetaControlTreeListActionOptionList)
                {
                    mainMenuItem = new DXMenuItem(option.OptionTitle, option.EventHandler) { Enabled = option.Enabled, Visible = option.Visible, Tag = option };
                    if (groupTitle != option.OptionGroup && groupTitle != string.Empty)
                    {
                        mainMenuItem.BeginGroup = true;
                    }
                    groupTitle = option.OptionGroup;
                    int IndLvlRef;
                    if (!int.TryParse(option.IndentLevelReference, out IndLvlRef))
                    {
                        /// IndentLevelReference is not an integer but the metaquery of the node
                        if (string.IsNullOrEmpty(option.IndentLevelReference) || NodeDataRow["MetaQuerie"].ToString() == option.IndentLevelReference)
                        {
                            TreeContextMenu.Items.Add(mainMenuItem);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(option.IndentLevelReference) || FocusedNodeLevel.ToString() == option.IndentLevelReference)
                        {
                            TreeContextMenu.Items.Add(mainMenuItem);
                        }
                    }
                }

            }

        }



        /// <summary>
        /// Loads the main query into DataSrc, then, for each child display query, builds a WHERE
        /// text and merges the child's rows into DataSrc. The clauses are joined with AND. For
        /// example, with filter F and archive field A the text becomes "LUpd_DT &gt;=
        /// '&lt;fromDate&gt;' AND (F) AND (A &lt;&gt; '&lt;ArchiveId&gt;')". It returns false with
        /// a message when the main query is not found or when anything throws. An error in one
        /// child stops the remaining children.
        /// </summary>
        public virtual bool MergeMetaQueryResult()
        {
            MetaCommand ChildQuery = null;
            string LocalQueryFilter = "";

            try
            {
                MainMetaQuery = MetaCommand.GetMetaQueryByName(QueryName);

                if (MainMetaQuery != null)
                {
                    MainMetaQuery.FillResultQuery(CommandBehavior.CloseConnection);

                    DataSrc = MainMetaQuery.ResultQuery;

                    // The main query is recorded at level "0". A child with the same name as a key
                    // already present makes Add throw, which ends in the catch and returns false.
                    AQueryList.Add(QueryName, "0");

                    AChildQueryToDisplay = MainMetaQuery.GetChildDisplayQuery();

                    if (AChildQueryToDisplay != null)
                    {

                        foreach (DataRow loadQuery in AChildQueryToDisplay.Rows)
                        {
                            AQueryList.Add(loadQuery["Queryname"].ToString(), loadQuery["MetaqueryLevel"].ToString());

                            ChildQuery = MetaCommand.GetMetaQueryByName(loadQuery["QueryName"].ToString());

                            if (ChildQuery != null)
                            {

                                // This uses = rather than +=, so the date clause replaces any
                                // WHERE text the child query already carried. The filter and
                                // archive clauses below append to it.
                                if (!string.IsNullOrEmpty(fromDate) && Util.GetMetaControlPropValue(ChildQuery.MetaControlID.Value, "IsFilterLastXdays") == "1")
                                {
                                    ChildQuery.SQLWhereContext = string.Format("LUpd_DT >= '{0}'", fromDate);
                                }

                            }

                            LocalQueryFilter = Util.GCCTFilter(loadQuery["QuerieCD"].ToString());
                        
                            if (!string.IsNullOrEmpty(LocalQueryFilter))
                            {
                                // AND is inserted only when text already exists, so the first
                                // clause never starts with AND.
                                if (!string.IsNullOrWhiteSpace(ChildQuery.SQLWhereContext))
                                {
                                    ChildQuery.SQLWhereContext += " AND ";
                                }

                                ChildQuery.SQLWhereContext += string.Format("({0})", LocalQueryFilter);
                             }

                            if (!ArchiveIncluded && ArchiveId != Guid.Empty)
                            {
                                if (!string.IsNullOrWhiteSpace(ChildQuery.SQLWhereContext))
                                {
                                    ChildQuery.SQLWhereContext += " AND ";
                                }
                                ChildQuery.SQLWhereContext += string.Format("({0} <> '{1}')", ArchiveField , ArchiveId.ToString());
                            }



                            ChildQuery.FillResultQuery(CommandBehavior.CloseConnection);
                            // Empty child results are skipped. MissingSchemaAction.Ignore drops
                            // child columns that DataSrc lacks, so a column appears in the tree
                            // only if the main query defines it.
                            if (ChildQuery.ResultQuery.Rows.Count > 0)
                            {
                                DataSrc.Merge(ChildQuery.ResultQuery, false, MissingSchemaAction.Ignore);
                            }

                        }
                    }

                    return true;
                }
                else
                {
                    MessageWindow.ShowMessage(string.Format("refer to administrator , MetaCommand < {0} > is not functionning as expected ", QueryName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        /// <summary>
        /// The Data Source must contain a Data Column Named KeyID for dxtreelist standard
        /// rather use the GetStateImageEvent or the SelectImageEvent to set the appropriate folder to show on the Node !!!
        /// </summary>
        public virtual void InitData()
        {
            // BeginUpdate is matched by the EndUpdate after the try, whether the merge fails or an
            // exception is caught.
            TreeList1.BeginUpdate();


            try
            {



                // Security filtering, binding, column setup and the breadcrumb run only when the
                // merge succeeded. Otherwise only the BeginUpdate and EndUpdate pair takes effect.
                if (MergeMetaQueryResult() == true)
                {

                    if (Secure)
                    {
                        DataTable securityProfile = SecurityProfiler_PL.SecurityProfileDS.Tables["DataSubjectSecurity"];

                        // Rows are walked from last to first so that RemoveAt does not shift rows
                        // still to be visited. A row is kept when its code is "Root" or when the
                        // profile has an AllowExecute row with VALUE "1" for that code. If the
                        // column is absent, no row is removed.
                        for (int i = DataSrc.Rows.Count - 1; i >= 0; i--)
                        {
                            if (DataSrc.Rows[i].Table.Columns.Contains("Secure_MetaControl"))
                            {
                                string MetacontrolCD = DataSrc.Rows[i]["Secure_MetaControl"].ToString();
                                DataView dv = securityProfile.AsEnumerable().Where(oControl => oControl.Field<string>("ControlCD") == MetacontrolCD && oControl.Field<string>("Property") == "AllowExecute" && oControl.Field<string>("VALUE") == "1").AsDataView();
                                if (dv.Count == 0 && MetacontrolCD!= "Root")
                                {
                                    DataSrc.Rows.RemoveAt(i);
                                }
                            }
                        }
                    }

                    // The key and parent column names are set before DataSource so that the tree
                    // builds the hierarchy from them when it binds.
                    TreeList1.KeyFieldName = KeyFieldName;
                    TreeList1.ParentFieldName = ParentFieldName;


                    TreeList1.DataSource = DataSrc;  // This requires a KeyID column that match the KeyFieldName

                    // Tag carries the main query. The layout shortcuts require it to be non-null,
                    // and the Excel export uses its text as the file name.
                    TreeList1.Tag = MainMetaQuery;

                    TreeList1.OptionsBehavior.EnableFiltering = true;



                    // Columns are rebuilt from MetaColumns on every load, so user changes to the
                    // column layout are lost on reload; ReloadTree carries over only the filter
                    // string.
                    TreeList1.Columns.Clear();



                    bool descColPath;
                    string colname;
                    bool vcolumn;


                    // Each MetaColumns row becomes one column, except description columns. When
                    // DescriptionColumnIndex is PRM, names ending in _ALT are skipped; otherwise
                    // names ending in _PRM are skipped. For example, with PRM, Name_PRM is added
                    // and Name_ALT is not.
                    foreach (DataRow metaColumn in MainMetaQuery.MetaColumns.Rows)
                    {
                        colname = metaColumn["ColumnName"].ToString();

                        descColPath = false;

                        if (AppOption.DescriptionColumnIndex == PropertyColIdx.PRM)
                        {
                            if (colname.EndsWith("_ALT"))
                            {
                                descColPath = true;
                            }
                        }
                        else
                        {
                            if (colname.EndsWith("_PRM"))
                            {
                                descColPath = true;
                            }
                        }

                        if (descColPath == false)
                        {

                            // A pVisible of 0 hides the column and any other number shows it.
                            // pOrder, pCaption, pWidth and pNumberFormat map directly onto the
                            // column.
                            vcolumn = Convert.ToInt32(metaColumn["pVisible"]) == 0 ? false : true;
                            TreeListColumn aColumn = TreeList1.Columns.AddField(colname);
                            aColumn.VisibleIndex = Convert.ToInt32(metaColumn["pOrder"]);
                            aColumn.Caption = metaColumn["pCaption"].ToString();
                            aColumn.Visible = vcolumn;
                            aColumn.Width = Convert.ToInt32(metaColumn["pWidth"]);
                            aColumn.AllowIncrementalSearch = true;
                            aColumn.OptionsColumn.AllowEdit = true;
                            aColumn.OptionsColumn.ShowInCustomizationForm = true;

                            aColumn.Format.FormatType = DevExGridHelper.GetFormatType(metaColumn);
                            aColumn.Format.FormatString = metaColumn["pNumberFormat"].ToString();
                            Guid sortorderID = default(Guid);
                            // Sorting applies only when pSortByOrder has a value. Ascending order
                            // is set only when that value is below 1 or pSortOrderID_FK does not
                            // parse as a Guid. In every case the column sorts by display text,
                            // with SortIndex taken from pSortByOrder.
                            if (metaColumn["pSortByOrder"] != DBNull.Value)
                            {
                                if ((Convert.ToInt32(metaColumn["pSortByOrder"]) >= 1) && Guid.TryParse(metaColumn["pSortOrderID_FK"].ToString(), out sortorderID))
                                {
                                    if (sortorderID == IdRepository.APP_COLUMNSORTORDER_DESCENDING)
                                    {
                                    }
                                    else if (sortorderID == IdRepository.APP_COLUMNSORTORDER_NONE)
                                    {
                                    }

                                }
                                else
                                {
                                    TreeList1.Columns[metaColumn["ColumnName"].ToString()].SortOrder = SortOrder.Ascending;
                                }
                                TreeList1.Columns[metaColumn["ColumnName"].ToString()].SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
                                TreeList1.Columns[metaColumn["ColumnName"].ToString()].SortIndex = Convert.ToInt32(metaColumn["pSortByOrder"]);
                            }

                        }
                    }

                    // This assumes at least one node exists; an empty result throws here, and the
                    // catch below swallows the error. When that happens, the breadcrumb build is
                    // skipped.
                    TreeList1.Nodes[0].RootNode.Expanded = true;

                    // The initial breadcrumb starts from the first root node. BuildBreadCrumb
                    // takes its step count from the focused node's level.
                    BuildBreadCrumb(TreeList1.Nodes[0]);
                }



            }
            catch (Exception)
            {

            }
            // EndUpdate runs after the catch, so the tree is redrawn even when loading failed.
            TreeList1.EndUpdate();



        }

        /// <summary>
        /// Handles Ctrl+Alt+Q on the user control itself. The tree's own KeyUp handler has the same
        /// shortcut.
        /// </summary>
        public virtual void TreeListExt_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Alt && e.KeyCode == Keys.Q)
            {
                string querydebugmessage = "";
                querydebugmessage = "MetaCommand: " + QueryName + "\r\n";
                MessageWindow.ShowMessage(querydebugmessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


            }
        }

        /// <summary>
        /// ActionOptionLoad must run before InitData so that SetLastXdays has set fromDate before
        /// the first child-query filter is built.
        /// </summary>
        public void TreeListExt_Load(object sender, EventArgs e)
        {

            ActionOptionLoad();
            InitData();
            TreeList1.OptionsView.ShowSummaryFooter = true;

        }

        /// <summary>
        /// Requires NodeDataRow to be set. The key column value is cast directly to Guid and given
        /// to PL. A new GridExtPL wraps PL and replaces all controls of the MDI child named
        /// PanelName, whose caption becomes BreadCrumbText. Every MDI child is refreshed, whether
        /// it matched or not.
        /// </summary>
        public virtual void PopulateDetailSection()
        {
            Guid ParentID;
            ParentID = default(Guid);

            Guid TreedataPL_ID = (Guid)NodeDataRow[KeyFieldName];
            Guid.TryParse(NodeDataRow[ParentFieldName].ToString(), out ParentID);

            PL.ID = TreedataPL_ID;

            // The old grid is disposed here because clearing the panel's Controls below only
            // detaches it and does not dispose it.
            if (aGridControl != null)
            {
                aGridControl.Dispose();
                aGridControl = null;
            }

            aGridControl = new GridExtPL() { Dock = DockStyle.Fill, PL = PL, Name = "" };
            aGridControl.SecureGrid = true;

            foreach (XtraForm ctrl1 in ParentForm.MdiChildren)
            {
                if (ctrl1.Name == PanelName)
                {
                    ctrl1.Controls.Clear();
                    ctrl1.Controls.Add(aGridControl);
                    ctrl1.Text = BreadCrumbText;
                    ctrl1.Show();
                    ctrl1.Focus();
                    ctrl1.Activate();
                }
                ctrl1.Refresh();
            }
        }

        /// <summary>
        /// Stores the hit test in _hitInfo. MouseClick computes its own hit info and does not read
        /// this field.
        /// </summary>
        public virtual void ExplorerTreeList_MouseDown(object sender, MouseEventArgs e)
        {
            _hitInfo = TreeList1.CalcHitInfo(e.Location);
        }

        private TreeListHitInfo _hitInfo;
        /// <summary>
        /// Display text of the focused node's first visible column, set by GetLastCrumb and exposed
        /// through LastCrumbText.
        /// </summary>
        private string _lastCrumb;

        /// <summary>
        /// Adopts the hit node when nothing is focused. For a focused node whose Id is not -100000,
        /// it captures the data row and may clear the filter and expand a chain of nodes. A right
        /// click then shows the rebuilt menu at the click point. A left click on a cell opens the
        /// detail section behind a wait form and activates the panel.
        /// </summary>
        public virtual void ExplorerTreeList_MouseClick(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = TreeList1.CalcHitInfo(e.Location);
            TreeList currenttreelist = (TreeList)sender;
            if (currenttreelist.FocusedNode == null)
            {
                currenttreelist.FocusedNode = hitInfo.Node;
            }
            if (currenttreelist.FocusedNode != null)
            {
                if (currenttreelist.FocusedNode.Id.Equals(-100000) == false)
                {
                    // The filter is cleared only when no modifier key is held, so clicks with
                    // Ctrl, Shift or Alt keep the filtered view. TopVisibleNodeIndex is set
                    // between BeginUpdate and EndUpdate to keep the clicked node in view once
                    // other nodes reappear.
                    if (ModifierKeys == Keys.None && TreeList1.ActiveFilterString != "")
                    {
                        TreeList1.BeginUpdate();
                        TreeList1.ActiveFilterString = string.Empty;
                        TreeList1.TopVisibleNodeIndex = TreeList1.GetVisibleIndexByNode(currenttreelist.FocusedNode);
                        TreeList1.EndUpdate();
                    }
                    NodeDataRow = (currenttreelist.GetDataRecordByNode(currenttreelist.FocusedNode) as DataRowView).Row;
                    // Roots are left alone. For example, a collapsed level-1 node whose first
                    // child has children gets itself and that child expanded, and the walk
                    // continues down the first-child chain until it reaches a node without
                    // children.
                    if (currenttreelist.FocusedNode.HasChildren && currenttreelist.FocusedNode.Level > 0)
                    {
                        TreeListNode nod = currenttreelist.FocusedNode;
                        if (!nod.Expanded)
                        {
                            while (nod.HasChildren)
                            {
                                nod.Expanded = true;
                                nod = nod.FirstNode;
                            }
                        }
                    }
                }
            }


            // NodeDataRow may come from an earlier click, so the menu can open even when this
            // click did not hit a node.
            if (e.Button == MouseButtons.Right)
            {
                if (NodeDataRow != null)
                {

                    LoadContextMenu();

                    TreeContextMenu.Show(hitInfo.MousePoint);
                }
            }

            if (e.Button == MouseButtons.Left)
            {
                if (hitInfo.HitInfoType == HitInfoType.Cell)
                {
                    try
                    {

                        if (NodeDataRow != null)
                        {
                            // The wait form locks the parent form while the grid is built. It is
                            // closed before the panel is focused. On an exception it is closed
                            // immediately and the exception is rethrown.
                            SplashScreenManager.ShowForm(ParentForm, typeof(WaitForm1), true, true, ParentFormState.Locked);

                            SplashScreenManager.Default.SetWaitFormDescription(Util.GetMetaString("MES-000256"));
                            SplashScreenManager.Default.SetWaitFormCaption(Util.GetMetaString("MES-000256"));
                            PopulateDetailSection();

                            SplashScreenManager.CloseForm(false, 500, this.ParentForm);
                            foreach (XtraForm ctrl1 in ParentForm.MdiChildren)
                            {
                                if (ctrl1.Name == PanelName)
                                {
                                    ctrl1.Focus();
                                    ctrl1.Activate();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        SplashScreenManager.CloseForm(false);
                        throw ex;

                    }
                }
            }
        }

        /// <summary>
        /// Best-fits every visible column, then caps wide ones: a column wider than 250 pixels is
        /// set to 200. For example, 260 becomes 200 while 240 stays.
        /// </summary>
        private void BestFitColumn()
        {
            TreeList1.BeginUpdate();

            foreach (TreeListColumn loadgridview in TreeList1.Columns)
            {
                if (loadgridview.Visible)
                {
                    loadgridview.BestFit();
                    if (loadgridview.Width > 250)
                    {
                        loadgridview.Width = 200;
                    }

                }
            }
            TreeList1.EndUpdate();
        }
        /// <summary>
        /// Ctrl+Alt shortcuts on the tree: S best-fits columns, B lists node options with their
        /// handler methods, Q shows the query name, L saves and G restores the layout as XML once
        /// data is bound and Tag is set, and F clears the filter while keeping the focused node in
        /// view. Enter opens the details.
        /// </summary>
        public virtual void ExplorerTreeList_KeyUp(object sender, KeyEventArgs e)
        {
            // The focused node is captured before any shortcut runs, so F scrolls to the node that
            // was focused when the key was released.
            TreeListNode selectnode = TreeList1.FocusedNode;

            if (e.Control && e.Alt && e.KeyCode == Keys.S)
            {
                this.Cursor = Cursors.WaitCursor;
                BestFitColumn();
                e.Handled = true;
                this.Cursor = Cursors.Default;
            }

            if (e.Control && e.Alt && e.KeyCode == Keys.B)
            {
                if(MetaControlTreeListActionOptionList != null)
                {
                    string msg = "";
                    foreach (ActionOption macro in MetaControlTreeListActionOptionList)
                    {
                        msg+= macro.OptionName + " " + macro.EventHandler.Method.ToString() + "\r\n";
                    }

                    MessageWindow.ShowMessage(msg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            
                e.Handled = true;
            }

            if (e.Control && e.Alt && e.KeyCode == Keys.Q)
            {
                string querydebugmessage;
                querydebugmessage = string.Format("MetaCommand: {0} ", QueryName, "\r\n");
                MessageWindow.ShowMessage(querydebugmessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Handled = true;
            }

            if (e.Control && e.Alt && e.KeyCode == Keys.L && TreeList1.Tag != null)
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.DefaultExt = "xml";
                    // The save dialog defaults to TreeListLayout_<QueryName> with the xml
                    // extension added, which is the same name the G shortcut offers by default on
                    // restore.
                    dlg.FileName = string.Format("TreeListLayout_{0}", QueryName);
                    dlg.AutoUpgradeEnabled = true;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        TreeList1.SaveLayoutToXml(dlg.FileName);
                        MessageWindow.ShowMessage("Save Layout Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                e.Handled = true;

            }
            if (e.Control && e.Alt && e.KeyCode == Keys.G && TreeList1.Tag != null)
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.DefaultExt = "xml";
                    dlg.FileName = string.Format("TreeListLayout_{0}.xml", QueryName);
                    dlg.AutoUpgradeEnabled = true;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        TreeList1.RestoreLayoutFromXml(dlg.FileName);
                    }
                }
                e.Handled = true;

            }
            //http://devexpress.com/Support/Center/p/Q175160.aspx
            if (e.Control && e.Alt && e.KeyCode == Keys.F)
            {

                TreeList1.BeginUpdate();
                TreeList1.ActiveFilterString = string.Empty;
                TreeList1.TopVisibleNodeIndex = TreeList1.GetVisibleIndexByNode(selectnode);
                TreeList1.EndUpdate();

                e.Handled = true;

            }

            if (e.KeyCode == Keys.Return)
            {
                // Enter opens details only when there is a focused node and it is also selected;
                // any failure is swallowed and the wait form is still closed.
                if (selectnode != null && selectnode.Selected)
                {
                    SplashScreenManager.ShowForm(typeof(WaitForm1));
                    SplashScreenManager.Default.SetWaitFormDescription(Util.GetMetaString("MES-000256"));
                    SplashScreenManager.Default.SetWaitFormCaption(Util.GetMetaString("MES-000256"));
                    try
                    {
                        // NodeDataRow is refreshed from the focused node here, so Enter works
                        // after keyboard navigation without a mouse click.
                        NodeDataRow = (TreeList1.GetDataRecordByNode(selectnode) as DataRowView).Row;
                        PopulateDetailSection();
                      
                    }
                    catch (Exception )
                    {
                    }
                    finally
                    {
                        SplashScreenManager.CloseForm(false);
                    }
                }
            }
        }

        public delegate void NodeContextMenuBeforePopupEventHandler(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e);
        private NodeContextMenuBeforePopupEventHandler NodeContextMenuBeforePopupEvent;

        /// <summary>
        /// Dispatch the context menu before click to the caller ( use it when you need to add context menu depending on the FocusedRow/selected rows)
        /// </summary>
        public event NodeContextMenuBeforePopupEventHandler NodeContextMenuBeforePopup
        {
            add
            {
                NodeContextMenuBeforePopupEvent += value;
            }
            remove
            {
                NodeContextMenuBeforePopupEvent -= value;
            }
        }

        /// <summary>
        /// Subscribers get the menu first and can add their own items. LoadContextMenu(e.Menu) then
        /// appends the default and node options to the same menu.
        /// </summary>
        public virtual void ExplorerTreelist_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {

            if (NodeContextMenuBeforePopupEvent != null)
            {
                NodeContextMenuBeforePopupEvent(sender, e);
            }
            LoadContextMenu(e.Menu);
        }

        /// <summary>
        /// The node whose Id is -100000 is drawn with a light yellow background and a bold version
        /// of its font; other nodes keep the default appearance.
        /// </summary>
        public void TreeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {

            if (-100000 == e.Node.Id)
            {
                e.Appearance.BackColor = Color.LightGoldenrodYellow;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);

            }
        }

        /// <summary>
        /// The editor on the node whose Id is -100000 uses buffered EditValueChanged firing, so
        /// change notifications wait for a pause in typing instead of firing on every keystroke.
        /// </summary>
        public void TreeList1_ShownEditor(object sender, EventArgs e)
        {

            TreeListNode focusedNode = TreeList1.FocusedNode;

            if (-100000 == focusedNode.Id)
            {
                TreeList1.ActiveEditor.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            }

        }

        /// <summary>
        /// Each node's state image index comes from GetStateImageIndex, which is evaluated again
        /// whenever the tree asks.
        /// </summary>
        public void TreeList1_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            e.NodeImageIndex = GetStateImageIndex(e.Node);
        }

        public void TreeList1_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
        }

        /// <summary>
        /// Seeds ImageCollection1 with the two folder images when it is empty, then picks an image
        /// by name. A node with a non-empty MetaQuerie value uses Resources\&lt;MetaQuerie&gt;.png
        /// when that file exists and caches it under that name on first use. Otherwise it uses the
        /// open or closed folder image, depending on the expanded state. Any error is shown in a
        /// message, and index 0 is returned.
        /// </summary>
        private int GetStateImageIndex(TreeListNode node)
        {
            try
            {
                string imagename = "";

                if (ImageCollection1.Images.Count <= 0)
                {
                    ImageCollection1.AddImage(Image.FromFile(Path.Combine(Application.StartupPath, "Resources\\folder_closed.png")), "folder_close");
                    ImageCollection1.AddImage(Image.FromFile(Path.Combine(Application.StartupPath, "Resources\\folder.png")), "folder_open");

                }

                if (node.Expanded)
                    imagename = "folder_open";
                else
                    imagename = "folder_close";

                if (node[0] != null)
                {// image is based on metacontrol type like MNU ,EXP , XTB ....

                    if (node["Class"] != DBNull.Value && node["Class"] != null)
                    {
                        string classname = node["Class"].ToString();

                        string parentimagepath = Path.Combine(Application.StartupPath, string.Format("Resources\\{0}.png", classname));
                    }

                    if (node["MetaQuerie"] != DBNull.Value && node["MetaQuerie"].ToString() != null)
                    {
                        imagename = node["MetaQuerie"].ToString();
                        string imagepath = Path.Combine(Application.StartupPath, string.Format("Resources\\{0}.png", imagename));
                        if (File.Exists(imagepath))
                        {
                            // The image is loaded from disk only when no image with that name is
                            // in the collection yet, so each file is read once.
                            if (!ImageCollection1.Images.Contains(ImageCollection1.Images[imagename]))
                            {
                                ImageCollection1.AddImage(Image.FromFile(imagepath), imagename);
                            }
                        }
                        else
                        {
                            if (node.Expanded)
                                imagename = "folder_open";
                            else
                                imagename = "folder_close";
                        }
                    }
                }


                return ImageCollection1.Images.IndexOf(ImageCollection1.Images[imagename]);


            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return 0;
        }

        /// <summary>
        /// Full path of the focused node joined with "&gt;", built by BuildBreadCrumb and exposed
        /// read-only as BreadCrumbText. The constructor sets it to null.
        /// </summary>
        private string _BreadCrumb { get;  set; }
        public string LastCrumbText
        {
            get
            {
                return _lastCrumb;
            }
        }
        public string BreadCrumbText
        {
            get
            {
                return _BreadCrumb;
            }


        }

        /// <summary>
        /// Records the focused node and its level. When focus moves onto the auto filter row, it
        /// remembers the previous node. It then refreshes both breadcrumb texts. Errors are shown
        /// in a message rather than thrown.
        /// </summary>
        public void TreeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {

            try
            {
                if (e.Node != null)
                {

                    CurrentFocusedNode = e.Node;

                    FocusedNodeLevel = e.Node.Level;
                    if (e.Node is TreeListAutoFilterNode)
                    {
                        LastFocusedNode = e.OldNode;
                    }

                    BuildBreadCrumb(e.Node);
                    GetLastCrumb(e.Node);
                }
            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            
        }


        /// <summary>
        /// The step count comes from TreeList1.FocusedNode, not from the node argument. The walk
        /// climbs from the node through its parents, prepending each node's first-visible-column
        /// text with "&gt;". For example, for a level-2 node Q1 under Sales under Root, crumb grows
        /// to "&gt;Q1", "&gt;Sales&gt;Q1" and "&gt;Root&gt;Sales&gt;Q1", and Remove(0, 1) gives
        /// "Root&gt;Sales&gt;Q1". Auto filter row nodes and trees with no visible columns leave the
        /// previous breadcrumb.
        /// </summary>
        private void BuildBreadCrumb(TreeListNode node)
        {

            //http://www.devexpress.com/Support/Center/p/S13523.aspx
            VisibleColumnsList cols = TreeList1.VisibleColumns;

            if ((cols != null) && (cols.Count > 0))
            {

                int check = TreeList1.FocusedNode.Level;
                string crumb = "";


                if (!(node is TreeListAutoFilterNode))
                {
                    if (check==0)
                    {
                      
                            _BreadCrumb = node.RootNode.GetDisplayText(cols[0].AbsoluteIndex );
                    }
                    else
                    {
                        for (int i = check; i >= 0; i--)
                        {
                            crumb = ">" + node.GetDisplayText(cols[0].AbsoluteIndex ) + crumb;
                            node = node.ParentNode;
                        }
                        _BreadCrumb = crumb.Remove(0, 1);
                    }

                }





            }


        }
        /// <summary>
        /// Stores only the node's own first-visible-column text. For the auto filter row, or when
        /// no column is visible, _lastCrumb keeps its previous value.
        /// </summary>
        public void GetLastCrumb(TreeListNode node)
        {

            //http://www.devexpress.com/Support/Center/p/S13523.aspx
            VisibleColumnsList cols = TreeList1.VisibleColumns;

            if ((cols != null) && (cols.Count > 0))
            {

                int check = TreeList1.FocusedNode.Level;

                if (!(node is TreeListAutoFilterNode))
                {

                    _lastCrumb = node.GetDisplayText(cols[0].AbsoluteIndex);

                }

            }


        }

        /// <summary>
        /// http://documentation.devexpress.com/#WindowsForms/DevExpressXtraTreeListTreeList_FilterNodetopic
        /// Filters the nodes by the values typed in the auto filter row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnFilterNode(object sender, FilterNodeEventArgs e)
        {
            // Columns whose auto filter row value is not null form the active filter set. The tree
            // raises this event once for each node.
            List<TreeListColumn> cols = e.Node.TreeList.Columns.Cast<TreeListColumn>()
                .Where(b => b.FilterInfo.AutoFilterRowValue != null).ToList();

            TreeListNode node = e.Node;



            // If AutoFilter row is empty - show all node
            if (cols.Count == 0)
            {
                // With no active filter, e.Handled stays false and the tree applies its own
                // filtering. If the filter row has focus, the view scrolls back to the node
                // focused before the filter row.
                if (TreeList1.FocusedNode is TreeListAutoFilterNode)
                {
                    if (LastFocusedNode != null)
                    {
                        TreeList1.TopVisibleNodeIndex = TreeList1.GetVisibleIndexByNode(this.LastFocusedNode);
                    }

                }
            }
            else
            {

                // Let the TreeList know that we will filter nodes by ourselves
                e.Handled = true;

                // Apply our filter to the nodes using "OR" condition. With this code, 
                // even if the node is not matched by some filters, it may be visible
                // because it has child nodes matched by the other one
                node.Visible = cols.Any(c => IsNodeMatchFilter(e.Node, c));
                // While the user types in the filter row, the view keeps scrolling to the node
                // that was focused before the filter row took focus.
                if (TreeList1.FocusedNode is TreeListAutoFilterNode)
                {
                    TreeList1.TopVisibleNodeIndex = TreeList1.GetVisibleIndexByNode(this.LastFocusedNode);
                }

            }
        }


        /// <summary>
        /// Matches display text without regard to case. A leading * or % means "contains the rest";
        /// for example, "*ab" matches "Cab". Otherwise the text must start with the filter; for
        /// example, "ab" matches "Abc". If the node does not match, its children are searched
        /// recursively, and the search stops at the first matching child.
        /// </summary>
        private static bool IsNodeMatchFilter(TreeListNode node, TreeListColumn column)
        {
            // Function used to check if node match column filter
            string filter = column.FilterInfo.AutoFilterRowValue.ToString();
            if (filter.StartsWith("*") || filter.StartsWith("%"))
            {
                if (node.GetDisplayText(column).ToLower().Contains(filter.ToLower().Substring(1)))
                {
                    return true;
                }

            }
            else
            {
                if (node.GetDisplayText(column).ToLower().StartsWith(filter.ToLower()))
                {
                    return true;
                }
            }


            // Recursively processing all child nodes
            foreach (TreeListNode childNode in node.Nodes)
            {
                if (IsNodeMatchFilter(childNode, column))
                {
                    // The matching child and its ancestors are expanded so the match is visible.
                    // The loop stops before the top-level ancestor, because it ends once a parent
                    // has no parent of its own.
                    childNode.Expanded = true;
                    TreeListNode parent = childNode.ParentNode;
                    while (parent.ParentNode != null)
                    {
                        parent.Expanded = true;

                        parent = parent.ParentNode;
                    }

                    return true;
                }
            }
            return false;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns both image collections. base.Dispose
            // disposes child controls such as TreeList1.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support -- do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExplorerTreeList));
            this.TreeList1 = new DevExpress.XtraTreeList.TreeList();
            this.RepositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ImageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.ImageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.TreeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection2)).BeginInit();
            this.SuspendLayout();
            // 
            // TreeList1
            // 
            this.TreeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeList1.ImageIndexFieldName = "img";
            this.TreeList1.KeyFieldName = "KeyID";
            this.TreeList1.Location = new System.Drawing.Point(0, 0);
            this.TreeList1.LookAndFeel.SkinName = "Office 2010 Blue";
            this.TreeList1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.TreeList1.Name = "TreeList1";
            this.TreeList1.OptionsBehavior.AllowIncrementalSearch = true;
            this.TreeList1.OptionsBehavior.Editable = false;
            this.TreeList1.OptionsBehavior.EnableFiltering = true;
            this.TreeList1.OptionsBehavior.ExpandNodesOnIncrementalSearch = true;
            this.TreeList1.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            this.TreeList1.OptionsFilter.ShowAllValuesInFilterPopup = true;
            this.TreeList1.OptionsNavigation.AutoFocusNewNode = true;
            this.TreeList1.OptionsNavigation.AutoMoveRowFocus = true;
            this.TreeList1.OptionsNavigation.UseTabKey = true;
            this.TreeList1.OptionsSelection.MultiSelect = true;
            this.TreeList1.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            this.TreeList1.OptionsView.ShowAutoFilterRow = true;
            this.TreeList1.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.ShowAlways;
            this.TreeList1.OptionsView.ShowPreview = true;
            this.TreeList1.OptionsView.ShowSummaryFooter = true;
            this.TreeList1.PreviewLineCount = 5;
            this.TreeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryItemImageComboBox1});
            this.TreeList1.Size = new System.Drawing.Size(755, 606);
            this.TreeList1.StateImageList = this.ImageCollection1;
            this.TreeList1.TabIndex = 0;
            this.TreeList1.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.OnFilterNode);
            this.TreeList1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ExplorerTreeList_MouseDown);
            this.TreeList1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ExplorerTreeList_MouseClick);
            this.TreeList1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ExplorerTreeList_KeyUp);
            this.TreeList1.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.ExplorerTreelist_PopupMenuShowing);
            this.TreeList1.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.TreeList1_NodeCellStyle);
            this.TreeList1.ShownEditor += new System.EventHandler(this.TreeList1_ShownEditor);
            this.TreeList1.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.TreeList1_GetStateImage);
            this.TreeList1.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.TreeList1_GetSelectImage);
            this.TreeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.TreeList1_FocusedNodeChanged);
            // 
            // RepositoryItemImageComboBox1
            // 
            this.RepositoryItemImageComboBox1.AutoHeight = false;
            this.RepositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RepositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("toto", "1", 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("titi", 2, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("coco", "3", 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("cici", "4", 3)});
            this.RepositoryItemImageComboBox1.LargeImages = this.ImageCollection1;
            this.RepositoryItemImageComboBox1.Name = "RepositoryItemImageComboBox1";
            this.RepositoryItemImageComboBox1.SmallImages = this.ImageCollection1;
            // 
            // ImageCollection1
            // 
            this.ImageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection1.ImageStream")));
            // 
            // ImageCollection2
            // 
            this.ImageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection2.ImageStream")));
            // 
            // ExplorerTreeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeList1);
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ExplorerTreeList";
            this.Size = new System.Drawing.Size(755, 606);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeListExt_KeyUp);
            this.Load += new System.EventHandler(this.TreeListExt_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TreeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection2)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// TreeList1, the repository item and both image collections are internal, so other classes
        /// in the same assembly can reach them directly.
        /// </summary>
        internal DevExpress.XtraTreeList.TreeList TreeList1;
        internal DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox RepositoryItemImageComboBox1;
        /// <summary>
        /// State image list for the tree and image source for the combo repository item.
        /// GetStateImageIndex adds images to it at runtime.
        /// </summary>
        internal DevExpress.Utils.ImageCollection ImageCollection1;
        internal DevExpress.Utils.ImageCollection ImageCollection2;
        #endregion

        /// <summary>
        /// Chooses where focus goes after ReloadTree(ReloadContext). The enum has only these two
        /// members, with values 1 and 5.
        /// </summary>
        public enum ReloadContext
        {
            AfterUpdate = 1,
            AfterDelete = 5
        }
    }
}
