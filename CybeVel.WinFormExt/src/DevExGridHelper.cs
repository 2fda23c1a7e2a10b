/*
 * Configures DevExpress grids, layout views and pivot fields from metadata rows, and builds lookup
 * editors for list-of-values columns. GetFormatType and the summary helpers turn single metadata
 * rows into display and summary settings. AssignLKP and BuildLOV turn a MetaCommand's result table
 * and column metadata into a lookup repository item, reusing an item already registered on the
 * GridControl when its Name matches, and AssignLKP keeps loaded commands in CacheExt under three
 * keys per LOV id. The popup and auto-search handlers attached to those items read a MetaLOV
 * through the editor's Tag to filter chained lookups by the focused host row. LoadedGridExtPL asks
 * for stored-procedure parameters in a dialog, runs the query behind a wait form and wraps the
 * result in a GridExtPL.
 */
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Cache;
using CybeVel.CommonExt.Util;
using CybeVel.WinFormExt.Forms.PL;
using CybeVel.WinFormExt.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using Microsoft.Data.SqlClient;
using NLog;
using SystemBOXSDK.PL;
using SystemBOXSDK;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CybeVel.WinFormExt.DevExpressSupport;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.Data.PivotGrid;
using CybeVel.CommonExt.Scripting;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// Every member is static except the two private instance helpers near the end, so callers use
    /// it through the type name.
    /// </summary>
    public sealed class DevExGridHelper
    {
        /// <summary>
        /// Shared NLog logger; nothing in this class assigns or writes to it, so it stays null
        /// unless set from outside.
        /// </summary>
        public static Logger logger;
        /// <summary>
        /// Selection modes applied by GridmultiSelectSetting.
        /// </summary>
        public enum MultiSelectionExt : ushort
        {
            /// <summary>
            /// Leaves the grid's selection options untouched.
            /// </summary>
            No,
            /// <summary>
            /// Turns on check-box row selection bound to the IsSelected field.
            /// </summary>
            WithCheckField,
            /// <summary>
            /// Same as WithCheckField, and also clears the selection when a row is clicked outside
            /// its check box.
            /// </summary>
            WithReset
        }
        /// <summary>
        /// Maps a metadata row's pNumberFormatID_FK to a DevExpress FormatType: five number-format
        /// ids give Numeric, seven date and time ids give DateTime, the format-expression id gives
        /// Custom, and any other id, or a missing one, gives None. The row must have that column,
        /// and a non-empty value must be a boxed Guid, since each comparison casts it directly.
        /// </summary>
        public static FormatType GetFormatType(DataRow arow)
        {
            // DBNull and empty values print as an empty string, so they return None before any
            // Guid cast is attempted.
            if (!string.IsNullOrEmpty(arow["pNumberFormatID_FK"].ToString()))
            {
                if (
                    ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_CURRENCY) ||
                    ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALNUMBER) ||
                    ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_PERCENT) ||
                    ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_STANDARD) ||
                    ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SCIENTIFIC)
                   )
                {
                    return FormatType.Numeric;
                }
                else if (
                            ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALDATE) ||
                            ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGDATE) ||
                            ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGTIME) ||
                            ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMDATE) ||
                            ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMTIME) ||
                            ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTDATE) ||
                            ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTTIME)
                        )
                {
                    return FormatType.DateTime;
                }
                else if ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_FORMATEXPR)
                {
                    return FormatType.Custom;
                }
                else
                {
                    // An id that is set but matches none of the known formats is treated like a
                    // missing one.
                    return FormatType.None;
                }
            }
            else
            {
                return FormatType.None;
            }

        }
        /// <summary>
        /// Turns on the view footer and sets the column's footer summary from pSummaryInfo, with
        /// its text formatted by pNumberFormat. Nothing changes when pSummaryInfo is DBNull; any
        /// other value, even an empty string, shows the footer.
        /// </summary>
        public static void AssignCustomSummaryProperties(GridView view, GridColumn column, DataRow arow)
        {
            if (arow["pSummaryInfo"] != DBNull.Value)
            {

                view.OptionsView.ShowFooter = true;
                // The doubled braces are literal braces, so a pNumberFormat of "N2" produces the
                // display format "{0:N2}" and "c" produces "{0:c}".
                column.SummaryItem.DisplayFormat = string.Format("{{0{0}}}", ":" + arow["pNumberFormat"].ToString());

                // Matching is on the prefix only, so "SUM" and "SUM(Qty)" both give Sum; the match
                // is case-sensitive, so "sum" falls to the default.
                switch (arow["pSummaryInfo"].ToString())
                {
                    case var s when s.StartsWith("SUM"):
                        column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                        break;
                    case var s when s.StartsWith("AVG"):
                        column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Average;
                        break;
                    case var s when s.StartsWith("COUNT"):
                        column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                        break;
                    case var s when s.StartsWith("MIN"):
                        column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Min;
                        break;
                    case var s when s.StartsWith("MAX"):
                        column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Max;
                        break;

                    // Unrecognized text, including an empty string, sets None, which removes the
                    // summary from the column's footer cell while the footer itself stays visible.
                    default:
                        column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                        break;
                }
            }
       }

        /// <summary>
        /// Pivot counterpart of the footer summary helper: sets the field's SummaryType from the
        /// prefix of pSummaryInfo. DBNull or empty text leaves the field as it was.
        /// </summary>
        public static void AssignPivotSummaryItemType(PivotGridField field, DataRow arow)
        {
            if (!string.IsNullOrEmpty(arow["pSummaryInfo"].ToString()))
            {
                // There is no default branch, so a prefix outside SUM, AVG, COUNT, MIN and MAX
                // also leaves the existing SummaryType in place, unlike the grid version, which
                // resets it to None.
                switch (arow["pSummaryInfo"].ToString())
                {
                    case var s when s.StartsWith("SUM"):
                        field.SummaryType = PivotSummaryType.Sum;
                        break;
                    case var s when s.StartsWith("AVG"):
                        field.SummaryType = PivotSummaryType.Average;
                        break;
                    case var s when s.StartsWith("COUNT"):
                        field.SummaryType = PivotSummaryType.Count;
                        break;
                    case var s when s.StartsWith("MIN"):
                        field.SummaryType = PivotSummaryType.Min;
                        break;
                    case var s when s.StartsWith("MAX"):
                        field.SummaryType = PivotSummaryType.Max;
                        break;
                }
            }
 
        }
        /// <summary>
        /// Attaches a grid lookup editor to each GridView column listed in the command's LOVList.
        /// For each entry it reuses a repository item already on the GridControl whose Name equals
        /// the column reference; otherwise it loads the LOV command from CacheExt or the database,
        /// builds a RepositoryItemGridLookUpEdit whose popup columns follow the LOV's column
        /// metadata, registers it on the GridControl and sets it as the column editor. Each new
        /// item's Tag holds the MetaLOV entry, and any inactive-filter text found in the metadata
        /// is written back onto that entry.
        /// </summary>
        public static void AssignLKP(GridView aView, MetaDataTable aMetaDataTable, GridControl gridControl)
        {
            try
            {
                MetaCommand aMetaCommand = null;
                bool LOVcolumnVisible;
                ColumnView LOVLView;
                GridColumn LOVcolumn;
                RepositoryItemGridLookUpEdit LOVediVisibleColumn = null;
                FormatType LOVFormat = FormatType.None;
                int displayIndex = 0;
                bool ExcludeIgnore;
                string Colname = "";
                object lovCachObj = null;
                foreach (MetaLOV MLov in aMetaDataTable.MetaCommand.LOVList)
                {
                    LOVediVisibleColumn = null;
                    // The scan does not stop at the first hit, so when several items share the
                    // name the last one decides; a match of another editor type becomes null
                    // through the as-cast and leads to a new editor being built.
                    foreach (RepositoryItem ri in gridControl.RepositoryItems)
                    {
                        if (ri.Name == MLov.MetaColumnNameRef)
                        { LOVediVisibleColumn = ri as RepositoryItemGridLookUpEdit; }
                    }

                    MetaLOV metaLov = new MetaLOV();

                    if (LOVediVisibleColumn == null)
                    {
                        //case LOV not assigned to GridControl 
                        Guid aLOVID = MLov.LOVID;
                        //lookup from cach
                        lovCachObj = CacheExt.GetCacheObject(aLOVID.ToString());
                        // The LOV id string is the key for the cached MetaCommand; its result
                        // table and column metadata sit under the same key with "R" and "M"
                        // appended, and the three entries are written together below.
                        if (lovCachObj == null)
                        {
                            // On a cache miss the command is looked up by id and its result query
                            // is filled from the database before anything is cached.
                            aMetaCommand = MetaCommand.GetMetaQueryById(MLov.LOVID);
                            aMetaCommand.FillResultQuery();

                            // Every category except the CFLOV one gets its GUIDField column as the
                            // table's primary key, which lets DataTable.Rows.Find locate a row by
                            // its id value.
                            if (!(aMetaCommand.CommandCategoryID.Equals(IdRepository.METALIST_METACOMMANDCATEGORIE_CFLOV)))
                            {
                                aMetaCommand.ResultQuery.PrimaryKey = new DataColumn[] { aMetaCommand.ResultQuery.Columns[aMetaCommand.GUIDField] };
                            }

                            // The listed LOV ids go to AddInfiniteCacheObject; every other LOV
                            // goes through AddCacheObject60 instead. The same three keys are used
                            // in both branches, so later lookups need not know which was chosen.
                            if (aMetaCommand.QueryID == IdRepository.LOV_Lot ||
                                aMetaCommand.QueryID == IdRepository.LOV_LotStatus ||
                                aMetaCommand.QueryID == IdRepository.LOV_Product ||
                                aMetaCommand.QueryID == IdRepository.LOV_SiteSection ||
                                aMetaCommand.QueryID == IdRepository.LOV_SpecTest ||
                                aMetaCommand.QueryID == IdRepository.LOV_SpecificationAll ||
                                aMetaCommand.QueryID == IdRepository.LOV_TranType ||
                                aMetaCommand.QueryID == IdRepository.LOV_Units ||
                                aMetaCommand.QueryID == IdRepository.LOV_ParentQuery ||
                                aMetaCommand.QueryID == IdRepository.MetaLOVCaptions ||
                                aMetaCommand.QueryID == IdRepository.MetaLOVToolTip
                                )
                            {
                                CacheExt.AddInfiniteCacheObject(aLOVID.ToString() + "R", aMetaCommand.ResultQuery);
                                CacheExt.AddInfiniteCacheObject(aLOVID.ToString() + "M", aMetaCommand.MetaColumns);
                                CacheExt.AddInfiniteCacheObject(aLOVID.ToString(), aMetaCommand);
                            }
                            else
                            {
                                CacheExt.AddCacheObject60(aLOVID.ToString() + "R", aMetaCommand.ResultQuery);
                                CacheExt.AddCacheObject60(aLOVID.ToString() + "M", aMetaCommand.MetaColumns);
                                CacheExt.AddCacheObject60(aLOVID.ToString(), aMetaCommand);
                            }

                        }
                        else
                        {
                            // On a hit the cached command object is reused, and its ResultQuery
                            // and MetaColumns are taken from the "R" and "M" entries stored beside
                            // it.
                            aMetaCommand = (MetaCommand)lovCachObj;
                            aLOVID = MLov.LOVID;
                            lovCachObj = CacheExt.GetCacheObject(aLOVID.ToString() + "R");
                            aMetaCommand.ResultQuery = (DataTable)(lovCachObj);

                            aLOVID = MLov.LOVID;
                            lovCachObj = CacheExt.GetCacheObject(aLOVID.ToString() + "M");
                            aMetaCommand.MetaColumns = (DataTable)lovCachObj;
                            lovCachObj = null;
                        }

                        // The displayed column index depends on the command category. For example,
                        // with DescriptionColumnIndex at 2 an LKP command displays result column 1
                        // and any other command displays column 2.
                        if (aMetaCommand.CommandCategoryID == IdRepository.METALIST_METACOMMANDCATEGORIE_LKP)
                        {
                            displayIndex = AppOption.DescriptionColumnIndex - 1;

                        }
                        else
                        {
                            displayIndex = AppOption.DescriptionColumnIndex;
                            
                        }

                        // The editor stores the GUIDField value in the grid cell and shows the
                        // chosen description column; an empty cell shows "(none)".
                        // ResultQuery.Columns[displayIndex] must exist, or the indexer throws.
                        RepositoryItemGridLookUpEdit ediVisibleColumn = new RepositoryItemGridLookUpEdit()
                        {
                            DataSource = aMetaCommand.ResultQuery,
                            DisplayMember = aMetaCommand.ResultQuery.Columns[displayIndex].ToString(),
                            ValueMember = aMetaCommand.GUIDField,
                            PopupFormSize = new Size(800, 300),
                            NullText = "(none)",
                            Name = aMetaCommand.QueryName
                        };

                        LOVediVisibleColumn = ediVisibleColumn;
                        LOVediVisibleColumn.SearchMode = GridLookUpSearchMode.AutoSearch;
                        // QueryPopUp fires before the popup opens, so the focused filter row and
                        // the chain filter are in place when the list appears.
                        LOVediVisibleColumn.QueryPopUp += OnActiveGridLookUpEditPopup;
                        LOVediVisibleColumn.AutoSearch += ALOV_AutoSearch;

                        // The Name set from QueryName in the initializer is replaced here by the
                        // LOV id string, the name that the LayoutView overload and BuildLOV search
                        // for.
                        LOVediVisibleColumn.Name = aLOVID.ToString();

                        // Auto width is off so the pWidth values below take effect with horizontal
                        // scrolling, and the auto filter row is shown because the popup and search
                        // handlers focus it.
                        LOVediVisibleColumn.View.HorzScrollVisibility = ScrollVisibility.Always;
                        LOVediVisibleColumn.View.OptionsView.ColumnAutoWidth = false;
                        LOVediVisibleColumn.View.OptionsView.ShowAutoFilterRow = true;
                        LOVediVisibleColumn.View.OptionsBehavior.ReadOnly = true;
                        // Exports write the shown description rather than the stored GUID.
                        LOVediVisibleColumn.ExportMode = ExportMode.DisplayText;

                        LOVLView = LOVediVisibleColumn.View;
                        // Clears any columns the view already has so that it shows only the
                        // columns added from metadata below.
                        LOVLView.Columns.Clear();

                        // Only one language variant of a column is kept: when
                        // DescriptionColumnIndex equals PRM, names ending "_ALT" are skipped,
                        // otherwise names ending "_PRM" are. For example, with PRM chosen,
                        // Name_PRM is added and Name_ALT is not.
                        foreach (DataRow row in aMetaCommand.MetaColumns.Rows)
                        {
                            Colname = row["ColumnName"].ToString();
                            ExcludeIgnore = false;
                            if (AppOption.DescriptionColumnIndex == PropertyColIdx.PRM)
                            {
                                if (Colname.EndsWith("_ALT"))
                                {
                                    ExcludeIgnore = true;
                                }
                            }
                            else
                            {
                                if (Colname.EndsWith("_PRM"))
                                {
                                    ExcludeIgnore = true;
                                }
                            }
                            if (ExcludeIgnore == false)
                            {
                                // A pVisible of 0 hides the column and any other number shows it;
                                // pVisible, pOrder and pWidth must convert to Int32, so a DBNull
                                // in any of them throws.
                                LOVcolumnVisible = (Convert.ToInt32(row["pVisible"]) == 0 ? false : true);
                                LOVcolumn = LOVLView.Columns.AddField(Colname);
                                LOVcolumn.VisibleIndex = Convert.ToInt32(row["pOrder"]);
                                LOVcolumn.Caption = row["pCaption"].ToString();
                                LOVcolumn.Visible = LOVcolumnVisible;
                                LOVcolumn.Width = Convert.ToInt32(row["pWidth"]);
                                LOVcolumn.ToolTip = row["pToolTip"].ToString();

                                // The format kind comes from the row's format id through
                                // GetFormatType, and the pattern itself from pNumberFormat.
                                LOVFormat = GetFormatType(row);
                                LOVcolumn.DisplayFormat.FormatType = LOVFormat;
                                LOVcolumn.DisplayFormat.FormatString = row["pNumberFormat"].ToString();

                                // A column of the inactive class turns its name and pDefaultValue
                                // into a filter string on the MetaLOV; a Colname of Active with a
                                // default of "= 1" gives "Active = 1". When several such columns
                                // exist, the last one processed wins.
                                if (row["ColumnClassID_FK"] != DBNull.Value)
                                {
                                    // The column-class value is parsed from its text, so it must
                                    // be a valid Guid string or Guid.Parse throws.
                                    if (Guid.Parse(row["ColumnClassID_FK"].ToString()) == IdRepository.METALIST_MEATACOLUMNCLASS_INACTIVE) //Inactive filter
                                    {
                                        MLov.InactiveFilter = string.Format("{0} {1}", Colname, row["pDefaultValue"].ToString());
                                    }
                                }

                            }
                        }
                        // The MetaLOV entry travels with the repository item through its Tag.
                        LOVediVisibleColumn.Tag = MLov;
                        gridControl.RepositoryItems.Add(LOVediVisibleColumn);

                        // A null column collection aborts the whole call with a message naming the
                        // column; the item added on the line above stays registered.
                        if (aView.Columns == null)
                        {
                            throw new Exception($"{MLov.MetaColumnNameRef} is not present, try refresh security , or contact SystemBOX PowerUser");
                        }

                        // A view without this column keeps the registered item but gets no editor
                        // for it.
                        if (aView.Columns[MLov.MetaColumnNameRef] != null)  aView.Columns[MLov.MetaColumnNameRef].ColumnEdit = LOVediVisibleColumn;
                        // The command is disposed once its tables have been bound to the new
                        // editor.
                        aMetaCommand.Dispose();
                    }
                    else
                    {
                        // A reused item is assigned without the null check of the build path, so
                        // the view must contain the referenced column here.
                        aView.Columns[MLov.MetaColumnNameRef].ColumnEdit = LOVediVisibleColumn;
                    }
                }
            }
            catch (Exception )
            {
                // A bare throw rethrows the original exception with its stack trace intact.
                throw; 
            }
        }
        /// <summary>
        /// LayoutView version of AssignLKP, driven by ListOfVisibleLov, whose keys are view column
        /// names and values LOV ids. It shares the cache scheme and popup-column rules of the
        /// GridView version but matches existing items by LOV id, sends the SpecTest and
        /// SpecificationAll LOVs to AddCacheObject60, sets no primary key, Tag or inactive filter,
        /// hooks Popup rather than QueryPopUp, and also sets ColumnEditName to the query name.
        /// </summary>
        public static void AssignLKP(LayoutView aView, MetaDataTable aMetaDataTable, GridControl gridControl)
        {

            MetaCommand aMetaCommand = null;
            bool LOVcolumnVisible;
            ColumnView LOVLView;
            GridColumn LOVcolumn;
            RepositoryItemGridLookUpEdit LOVediVisibleColumn = null;
            FormatType LOVFormat = FormatType.None;
            int displayIndex = 0;
            bool ExcludeIgnore;
            string Colname = "";
            object lovCachObj = null;
            foreach (KeyValuePair<string, Guid>  row in aMetaDataTable.ListOfVisibleLov)
            {
                LOVediVisibleColumn = null;
                foreach (RepositoryItem ri in gridControl.RepositoryItems)
                {
                    // Items built by either AssignLKP overload or BuildLOV are named with the LOV
                    // id string, so this match finds them.
                    if (ri.Name == row.Value.ToString())
                    { LOVediVisibleColumn = ri as RepositoryItemGridLookUpEdit; }
                }

                if (LOVediVisibleColumn == null)
                {
                    //case LOV not assigned to GridControl 
                    //lookup from cach
                    lovCachObj = CacheExt.GetCacheObject(row.Value.ToString());
                    // Same three-key cache layout as the GridView overload: the id for the
                    // command, id plus "R" for the result table and id plus "M" for the column
                    // metadata.
                    if (lovCachObj == null)
                    {
                        aMetaCommand = MetaCommand.GetMetaQueryById(row.Value);
                        aMetaCommand.FillResultQuery();

                        // This AddInfiniteCacheObject list lacks LOV_SpecTest and
                        // LOV_SpecificationAll, so those two land in AddCacheObject60 here, while
                        // the GridView overload sends them to AddInfiniteCacheObject.
                        if (aMetaCommand.QueryID == IdRepository.LOV_Lot ||
                                aMetaCommand.QueryID == IdRepository.LOV_LotStatus ||
                                aMetaCommand.QueryID == IdRepository.LOV_Product ||
                                aMetaCommand.QueryID == IdRepository.LOV_SiteSection ||
                                aMetaCommand.QueryID == IdRepository.LOV_TranType ||
                                aMetaCommand.QueryID == IdRepository.LOV_Units ||
                                aMetaCommand.QueryID == IdRepository.LOV_ParentQuery||
                                aMetaCommand.QueryID == IdRepository.MetaLOVCaptions||
                                aMetaCommand.QueryID == IdRepository.MetaLOVToolTip
                                )
                        {
                            CacheExt.AddInfiniteCacheObject(row.Value.ToString() + "R", aMetaCommand.ResultQuery);
                            CacheExt.AddInfiniteCacheObject(row.Value.ToString() + "M", aMetaCommand.MetaColumns);
                            CacheExt.AddInfiniteCacheObject(row.Value.ToString(), aMetaCommand);
                        }
                        else
                        {
                            CacheExt.AddCacheObject60(row.Value.ToString() + "R", aMetaCommand.ResultQuery);
                            CacheExt.AddCacheObject60(row.Value.ToString() + "M", aMetaCommand.MetaColumns);
                            CacheExt.AddCacheObject60(row.Value.ToString(), aMetaCommand);
                        }

                    }
                    else
                    {
                        aMetaCommand = (MetaCommand)lovCachObj;
                        lovCachObj = CacheExt.GetCacheObject(row.Value.ToString() + "R");
                        aMetaCommand.ResultQuery = (DataTable)(lovCachObj);

                        lovCachObj = CacheExt.GetCacheObject(row.Value.ToString() + "M");
                        aMetaCommand.MetaColumns = (DataTable)lovCachObj;
                        lovCachObj = null;
                    }

                    // Same display-column rule as the GridView overload: LKP commands use
                    // DescriptionColumnIndex minus one.
                    if (aMetaCommand.CommandCategoryID == IdRepository.METALIST_METACOMMANDCATEGORIE_LKP)
                    {
                        displayIndex = AppOption.DescriptionColumnIndex - 1;

                    }
                    else
                    {
                        displayIndex = AppOption.DescriptionColumnIndex;

                    }

                    RepositoryItemGridLookUpEdit ediVisibleColumn = new RepositoryItemGridLookUpEdit()
                    {
                        DataSource = aMetaCommand.ResultQuery,
                        DisplayMember = aMetaCommand.ResultQuery.Columns[displayIndex].ToString(),
                        ValueMember = aMetaCommand.GUIDField,
                        PopupFormSize = new Size(800, 300),
                        NullText = "(none)"
                    };

                    LOVediVisibleColumn = ediVisibleColumn;
                    // Popup is raised after the list has opened, unlike the QueryPopUp hook in the
                    // GridView overload; the handler is the same method.
                    LOVediVisibleColumn.Popup += OnActiveGridLookUpEditPopup;
                    LOVediVisibleColumn.AutoSearch += ALOV_AutoSearch;
                    LOVediVisibleColumn.Name = row.Value.ToString();
                    LOVediVisibleColumn.View.HorzScrollVisibility = ScrollVisibility.Always;
                    LOVediVisibleColumn.View.OptionsView.ColumnAutoWidth = false;
                    LOVediVisibleColumn.View.OptionsView.ShowAutoFilterRow = true;
                    LOVediVisibleColumn.View.OptionsBehavior.ReadOnly = true;
                    LOVediVisibleColumn.ExportMode = ExportMode.DisplayText;

                    LOVLView = LOVediVisibleColumn.View;
                    LOVLView.Columns.Clear();

                    // Popup columns follow the same language filter, visibility and formatting
                    // rules as the GridView overload, without the inactive-filter step.
                    foreach (DataRow lovrow in aMetaCommand.MetaColumns.Rows)
                    {
                        Colname = lovrow["ColumnName"].ToString();
                        ExcludeIgnore = false;
                        if (AppOption.DescriptionColumnIndex == PropertyColIdx.PRM)
                        {
                            if (Colname.EndsWith("_ALT")) { ExcludeIgnore = true; }
                        }
                        else
                        {
                            if (Colname.EndsWith("_PRM")) { ExcludeIgnore = true; }
                        }
                        if (ExcludeIgnore == false)
                        {
                            LOVcolumnVisible = (Convert.ToInt32(lovrow["pVisible"]) == 0 ? false : true);
                            LOVcolumn = LOVLView.Columns.AddField(Colname);
                            LOVcolumn.VisibleIndex = Convert.ToInt32(lovrow["pOrder"]);
                            LOVcolumn.Caption = lovrow["pCaption"].ToString();
                            LOVcolumn.Visible = LOVcolumnVisible;
                            LOVcolumn.Width = Convert.ToInt32(lovrow["pWidth"]);
                            LOVcolumn.ToolTip = lovrow["pToolTip"].ToString();

                            LOVFormat = GetFormatType(lovrow);
                            LOVcolumn.DisplayFormat.FormatType = LOVFormat;
                            LOVcolumn.DisplayFormat.FormatString = lovrow["pNumberFormat"].ToString();
                        }
                    }

                    gridControl.RepositoryItems.Add(LOVediVisibleColumn);
                    // The view must contain a column named by the key; the indexer result is used
                    // without a null check.
                    aView.Columns[row.Key].ColumnEdit = LOVediVisibleColumn;
                    aView.Columns[row.Key].ColumnEditName = aMetaCommand.QueryName;
                    aMetaCommand.Dispose();
                }
                else
                {
                    // A reused item is set as the editor without touching ColumnEditName.
                    aView.Columns[row.Key].ColumnEdit = LOVediVisibleColumn;
                }


            }
        }
        /// <summary>
        /// Builds a search lookup editor for one LOV straight from the database, with no cache
        /// lookup, and registers it on the GridControl without binding it to any column. Its
        /// MetaLOV tag carries the chaining LOV id, the changing LOV name and the column reference
        /// given as LOVName, and it hooks only the popup handler, not auto-search.
        /// </summary>
        private static void AssignLOV(Guid lOVID, string LOVName, Guid chainLOVID, string ChangingLOVName, GridControl gridControl)
        {
            MetaCommand aMetaCommand = null;
            bool LOVcolumnVisible;
            ColumnView LOVLView;
            GridColumn LOVcolumn;
            RepositoryItemSearchLookUpEdit LOVediVisibleColumn = null;
            FormatType LOVFormat = FormatType.None;
            bool ExcludeIgnore;
            string Colname = "";
            // The MetaLOV is created from the LOV id with the second constructor argument true;
            // the chain settings are copied onto it before it becomes the item's Tag.
            MetaLOV metaLov = new MetaLOV(lOVID, true);
            metaLov.ChainingLOVID = chainLOVID;
            metaLov.ChangingLOVName = ChangingLOVName;

            aMetaCommand = MetaCommand.GetMetaQueryById(lOVID);
            aMetaCommand.FillResultQuery(CommandBehavior.Default);

            // A LOV without a GUIDField cannot supply the stored value, so the method throws
            // before building the editor.
            if (string.IsNullOrEmpty(aMetaCommand.GUIDField.ToString()))
            {
                throw new Exception("No GUIDFIELD on LOV");
            }
            // Unlike the grid lookup builders, the display column is DescriptionColumnIndex itself
            // for every command category, with no LKP adjustment.
            RepositoryItemSearchLookUpEdit ediVisibleColumn = new RepositoryItemSearchLookUpEdit()
            {
                DataSource = aMetaCommand.ResultQuery,
                DisplayMember = aMetaCommand.ResultQuery.Columns[AppOption.DescriptionColumnIndex].ToString(),
                ValueMember = aMetaCommand.GUIDField,
                PopupFormSize = new Size(800, 300),
                NullText = "(none)"
            };
            LOVediVisibleColumn = ediVisibleColumn;
            LOVediVisibleColumn.QueryPopUp += OnActiveGridLookUpEditPopup;

            LOVediVisibleColumn.Name = lOVID.ToString();
            LOVediVisibleColumn.View.HorzScrollVisibility = ScrollVisibility.Always;
            LOVediVisibleColumn.View.OptionsView.ColumnAutoWidth = false;
            LOVediVisibleColumn.View.OptionsView.ShowAutoFilterRow = true;
            LOVediVisibleColumn.View.OptionsBehavior.ReadOnly = true;
            LOVLView = LOVediVisibleColumn.View;
            LOVLView.Columns.Clear();

            foreach (DataRow row in aMetaCommand.MetaColumns.Rows)
            {
                Colname = row["ColumnName"].ToString();
                ExcludeIgnore = false;
                if (AppOption.DescriptionColumnIndex == PropertyColIdx.PRM)
                {
                    if (Colname.EndsWith("_ALT")) { ExcludeIgnore = true; }
                }
                else
                {
                    if (Colname.EndsWith("_PRM")) { ExcludeIgnore = true; }
                }
                if (ExcludeIgnore == false)
                {
                    // Here pVisible values 0 and 3 both hide a column and values such as 1 or 2
                    // show it, whereas the other builders hide only 0.
                    if ((Convert.ToInt32(row["pVisible"]) == 3) || (Convert.ToInt32(row["pVisible"]) == 0))
                    {
                        LOVcolumnVisible = false;
                    }
                    else
                    {
                        LOVcolumnVisible = true;
                    }
                    LOVcolumn = LOVLView.Columns.AddField(Colname);
                    LOVcolumn.VisibleIndex = Convert.ToInt32(row["pOrder"]);
                    LOVcolumn.Caption = row["pCaption"].ToString();
                    LOVcolumn.Visible = LOVcolumnVisible;
                    LOVcolumn.Width = Convert.ToInt32(row["pWidth"]);
                    LOVcolumn.ToolTip = row["pToolTip"].ToString();

                    LOVFormat = GetFormatType(row);
                    LOVcolumn.DisplayFormat.FormatType = LOVFormat;
                    LOVcolumn.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                }
            }


            // The target column's name goes onto the MetaLOV before it is attached as the Tag.
            metaLov.MetaColumnNameRef = LOVName;
            LOVediVisibleColumn.Tag = metaLov;
            gridControl.RepositoryItems.Add(LOVediVisibleColumn);

        }
        /// <summary>
        /// Returns the grid lookup editor for one view column, or null when the command's LOVList
        /// has no entry for colName. An item already on the GridControl named with the LOV id is
        /// returned as found; otherwise a new one is built from a fresh query, registered and
        /// returned, with no cache use, no Tag and no column binding, so the caller decides where
        /// it goes.
        /// </summary>
        public static RepositoryItemGridLookUpEdit BuildLOV(GridView aView, MetaDataTable aMetaDataTable, GridControl gridControl, string colName)
        {
            MetaCommand aMetaCommand = null;
            RepositoryItemGridLookUpEdit LOVediVisibleColumn = null;
            Guid lOVid = System.Guid.Empty;
            bool LOVcolumnVisible;
            ColumnView LOVLView;
            GridColumn LOVcolumn;
            bool ExcludeIgnore;
            FormatType LOVFormat = FormatType.None;
            int displayIndex = 0;

            // List.Find returns the first LOVList entry whose MetaColumnNameRef equals colName, or
            // null when none does.
            MetaLOV LOVnode = aMetaDataTable.MetaCommand.LOVList.Find(x => x.MetaColumnNameRef == colName);
            if (LOVnode != null)
            {
                lOVid = LOVnode.LOVID;
            }

            // Guid.Empty marks that no LOV was found, which skips everything and returns null.
            if (lOVid != System.Guid.Empty)
            {
                LOVediVisibleColumn = null;

                foreach (RepositoryItem ri in gridControl.RepositoryItems)
                {
                    if (ri.Name == lOVid.ToString())
                    { LOVediVisibleColumn = ri as RepositoryItemGridLookUpEdit; }
                }
                // The variable is also null when the name matched an item that is not a grid
                // lookup editor, in which case a second item is built beside it.
                if (LOVediVisibleColumn == null)
                {
                    aMetaCommand = MetaCommand.GetMetaQueryById(lOVid);
                    aMetaCommand.FillResultQuery();

                    if (aMetaCommand.CommandCategoryID == IdRepository.METALIST_METACOMMANDCATEGORIE_LKP)
                    {
                        displayIndex = AppOption.DescriptionColumnIndex - 1;

                    }
                    else
                    {
                        displayIndex = AppOption.DescriptionColumnIndex;

                    }

                    RepositoryItemGridLookUpEdit ediVisibleColumn = new RepositoryItemGridLookUpEdit()
                    {
                        DataSource = aMetaCommand.ResultQuery,
                        DisplayMember = aMetaCommand.ResultQuery.Columns[displayIndex].ToString(),
                        ValueMember = aMetaCommand.GUIDField,
                        PopupFormSize = new Size(800, 300),
                        NullText = "(none)"
                    };

                    LOVediVisibleColumn = ediVisibleColumn;
                    LOVediVisibleColumn.Popup += OnActiveGridLookUpEditPopup;
                    LOVediVisibleColumn.AutoSearch += ALOV_AutoSearch;

                    LOVediVisibleColumn.Name = lOVid.ToString();
                    LOVediVisibleColumn.View.HorzScrollVisibility = ScrollVisibility.Always;
                    LOVediVisibleColumn.View.OptionsView.ColumnAutoWidth = false;
                    LOVediVisibleColumn.View.OptionsView.ShowAutoFilterRow = true;
                    LOVediVisibleColumn.View.OptionsBehavior.ReadOnly = true;
                    LOVediVisibleColumn.ExportMode = ExportMode.DisplayText;

                    LOVLView = LOVediVisibleColumn.View;
                    LOVLView.Columns.Clear();

                    foreach (DataRow row in aMetaCommand.MetaColumns.Rows)
                    {
                        // colName is reused as the loop variable; the LOV entry was already found
                        // above, so overwriting it here changes nothing that follows.
                        colName = row["ColumnName"].ToString();
                        ExcludeIgnore = false;
                        if (AppOption.DescriptionColumnIndex == PropertyColIdx.PRM)
                        {
                            if (colName.EndsWith("_ALT"))
                            {
                                ExcludeIgnore = true;
                            }
                        }
                        else
                        {
                            if (colName.EndsWith("_PRM"))
                            {
                                ExcludeIgnore = true;
                            }
                        }
                        if (ExcludeIgnore == false)
                        {
                            LOVcolumnVisible = (Convert.ToInt32(row["pVisible"]) == 0 ? false : true);
                            LOVcolumn = LOVLView.Columns.AddField(colName);
                            LOVcolumn.VisibleIndex = Convert.ToInt32(row["pOrder"]);
                            LOVcolumn.Caption = row["pCaption"].ToString();
                            LOVcolumn.Visible = LOVcolumnVisible;
                            LOVcolumn.Width = Convert.ToInt32(row["pWidth"]);
                            LOVcolumn.ToolTip = row["pToolTip"].ToString();

                            LOVFormat = GetFormatType(row);
                            LOVcolumn.DisplayFormat.FormatType = LOVFormat;
                            LOVcolumn.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                        }
                    }

                    gridControl.RepositoryItems.Add(LOVediVisibleColumn);

                    aMetaCommand.Dispose();
                }
            }

            // Null when colName has no LOV; otherwise the existing or newly registered item.
            return LOVediVisibleColumn;

        }

        /// <summary>
        /// AutoSearch handler: while the user types in the lookup, focuses the popup's auto filter
        /// row on its first visible column and, for a chained LOV, filters the popup list by the
        /// master value in the focused host row. The sender must be a GridLookUpEdit hosted in a
        /// GridControl, its Tag must be a RepositoryItem whose Tag is a MetaLOV, and the popup view
        /// needs at least one visible column, or a cast or index fails.
        /// </summary>
        private static void ALOV_AutoSearch(object sender, DevExpress.XtraEditors.Controls.LookUpEditAutoSearchEventArgs e)
        {
            GridLookUpEdit gridlookUpEdit = (GridLookUpEdit)sender;
            gridlookUpEdit.Properties.View.FocusedRowHandle = GridControl.AutoFilterRowHandle;
            gridlookUpEdit.Properties.View.FocusedColumn = gridlookUpEdit.Properties.View.VisibleColumns[0];

            // gridView1 is the host grid's focused view, where the row being edited lives.
            GridView gridView1 = (GridView)((GridControl)gridlookUpEdit.Parent).FocusedView;

            MetaLOV aMetaLOV = (MetaLOV)((RepositoryItem)gridlookUpEdit.Tag).Tag;
            // Filtering applies only when the LOV has a chaining id and Is_Chained is true.
            if (aMetaLOV.ChainingLOVID != System.Guid.Empty)
            {
                if (aMetaLOV.Is_Chained == true)
                {
                    // The master value is read from the host column named with an "@" prefix and
                    // matched against the same name without it. A ChangingColumnName of SiteID
                    // reads the host row's @SiteID and filters the popup's SiteID column; Replace
                    // strips every "@", including any inside the name.
                    string MasterLOVColumnName = "@" + aMetaLOV.ChangingColumnName;
                    string ChanginglookUpEditColumnName = MasterLOVColumnName.Replace("@", "");
                    // detailView is the focused view of the popup's own grid control, which
                    // receives the filter.
                    GridView detailView = gridlookUpEdit.Properties.View.GridControl.FocusedView as GridView;
                    // The filter text is built as Column = 'value'. For example,
                    // ChangingColumnName "SiteID" with a master value of 42 gives "SiteID = '42'".
                    // As in the popup handler, the new-item row or a group row (no DataRow) gets
                    // no chain filter.
                    if (gridView1.GetDataRow(gridView1.FocusedRowHandle) != null)
                    {
                        string filterText = string.Format("{0} = '{1}'", ChanginglookUpEditColumnName, gridView1.GetDataRow(gridView1.FocusedRowHandle)[MasterLOVColumnName]);
                        detailView.ActiveFilterString = filterText;
                    }
                    // Hides the popup's filter panel so the chain filter is not shown to the user.
                    if (aMetaLOV.ShowFilter == false)
                    {
                        detailView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
                    }
                }
            }
        }
        /// <summary>
        /// RowStyle helper: paints the auto filter row light goldenrod yellow in bold and the
        /// new-item row light green with black text, leaving other rows as they are. A new bold
        /// Font is built from the current one on each call for the filter row.
        /// </summary>
        public static void AssignSearchAndAddRowProperty(RowStyleEventArgs e)
        {

            if ((e.RowHandle == GridControl.AutoFilterRowHandle))
            {
                e.Appearance.BackColor = System.Drawing.Color.LightGoldenrodYellow;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                return;
            }

            if (e.RowHandle == GridControl.NewItemRowHandle)//create
            {
                e.Appearance.BackColor = System.Drawing.Color.LightGreen;
                e.Appearance.ForeColor = System.Drawing.Color.Black;
            }

        }

        /// <summary>
        /// Popup handler hooked by every lookup builder here: focuses the popup's auto filter row
        /// on its first visible column and, for an LOV with a chaining id, sets the filter panel,
        /// may reload the list and applies the chain filter. The cast to GridLookUpEditBase lets
        /// both grid and search lookup editors use it; the Tag, parent and visible-column
        /// preconditions of the auto-search handler apply here too.
        /// </summary>
        private static void OnActiveGridLookUpEditPopup(object sender, EventArgs e)
        {

            GridLookUpEditBase gridlookUpEdit = (GridLookUpEditBase)sender;

            gridlookUpEdit.Properties.View.FocusedRowHandle = GridControl.AutoFilterRowHandle;

            gridlookUpEdit.Properties.View.FocusedColumn = gridlookUpEdit.Properties.View.VisibleColumns[0];

            GridView gridView1 = (GridView)((GridControl)gridlookUpEdit.Parent).FocusedView;

            MetaLOV aMetaLOV = (MetaLOV)((RepositoryItem)gridlookUpEdit.Tag).Tag;

            // Without a chaining id the popup keeps its current data source and no filter is set.
            if (aMetaLOV.ChainingLOVID != System.Guid.Empty)
            {
                GridView detailView = gridlookUpEdit.Properties.View.GridControl.FocusedView as GridView;
                // With ShowFilter false the panel is hidden and the existing data source kept;
                // otherwise the panel is always shown and the list is reloaded.
                if (aMetaLOV.ShowFilter == false)
                {
                    detailView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
                }
                else
                {
                    detailView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.ShowAlways;
                    // The statement is rebuilt with an empty SQLWhereContext and refilled, and the
                    // new ResultQuery replaces the popup's data source; the chain filter below is
                    // then applied on top of it.
                    aMetaLOV.LOVMetaQuery.SQLWhereContext = string.Empty;
                    aMetaLOV.LOVMetaQuery.BuildSQLstatement();

                    aMetaLOV.LOVMetaQuery.FillResultQuery(CommandBehavior.Default);
                    gridlookUpEdit.Properties.DataSource = aMetaLOV.LOVMetaQuery.ResultQuery;
                }
                // Same "@" naming rule as the auto-search handler.
                if (aMetaLOV.Is_Chained == true)
                {
                    string MasterLOVColumnName = "@" + aMetaLOV.ChangingColumnName;
                    string ChanginglookUpEditColumnName = MasterLOVColumnName.Replace("@", "");

                    if (gridView1.GetDataRow((gridView1.FocusedRowHandle)) != null)
                    {
                        string filterText = string.Format("{0} = '{1}'", ChanginglookUpEditColumnName, gridView1.GetDataRow(gridView1.FocusedRowHandle)[MasterLOVColumnName]);
                        detailView.ActiveFilterString = filterText;
                    }
                }
            }
        }
        /// <summary>
        /// Exports GridView1 of the sending GridExtPL to a CSV file in the user's Personal folder,
        /// named after the view's Tag plus ".csv", then reports the path. Fields are separated by
        /// semicolons, values containing the separator are quoted, and cells are written as text;
        /// print options are set first so details and groups are expanded in the export. The view's
        /// Tag must be non-null.
        /// </summary>
        private static void ExportToCSV(object sender, EventArgs e)
        {
            GridExtPL GridExt = (GridExtPL)sender;

            string fileName = "";
            try
            {
                fileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), GridExt.GridView1.Tag.ToString() + ".csv");
                CsvExportOptions csvOptions = new CsvExportOptions()
                {

                    QuoteStringsWithSeparators = true,
                    Separator = ";",
                    TextExportMode = TextExportMode.Text
                };
                GridExt.GridView1.OptionsPrint.AutoWidth = false;
                GridExt.GridView1.OptionsPrint.PrintDetails = true;
                GridExt.GridView1.OptionsPrint.ExpandAllDetails = true;
                GridExt.GridView1.OptionsPrint.ExpandAllGroups = true;

                GridExt.GridView1.ExportToCsv(fileName, csvOptions);
                MessageWindow.ShowMessage($"Export To CSV File Succesfull.\r\n\r\nYour Filename is: {fileName}", MessageBoxButtons.OK, MessageBoxIcon.Information, false);
            }
            catch (Exception E)
            {
                throw E;
            }
        }

        /// <summary>
        /// Opens a query by id for viewing. A stored procedure with parameters gets a MqParamForm;
        /// on OK or Yes the chosen values go into the command, the data is fetched behind a wait
        /// form and a GridExtPL over a DataSet named AuditView is returned. Every other answer, and
        /// an empty result, gives a GridExtPL with no data, and a command that is not a
        /// parametrized stored procedure gives one whose PL is a Void_PL for the query.
        /// </summary>
        public static GridExtPL LoadedGridExtPL(Guid metaCommandID)
        {
            SqlCommand aCommand = null;
            // Every return path builds its own GridExtPL, so this initial instance is never the
            // one returned.
            GridExtPL GridExt = new GridExtPL();
            MqParamForm mqp;
            DialogResult retvalue = DialogResult.OK;
            MetaDataTable adataTableAudit = new MetaDataTable();
            DataSet aMetaDataSet = null;
            using (MetaCommand aMetaCommand = MetaCommand.GetMetaQueryById(metaCommandID))
            {
                // Both conditions are needed: a stored procedure without parameter rows goes to
                // the else branch like any other command.
                if (aMetaCommand.CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SP && aMetaCommand.MetaParams.Rows.Count > 0)
                {//only stored proc are parametrable
                    //execute proc and bound to grid
                    mqp = new MqParamForm(aMetaCommand.QueryName);
                    retvalue = mqp.ShowDialog();
                    switch (retvalue)
                    {
                        case DialogResult.OK:
                        case DialogResult.Yes:

                            // InitQueryParams supplies the SqlCommand whose parameters are then
                            // filled by name from the dialog.
                            aCommand = aMetaCommand.InitQueryParams();

                            SqlParameter aParam = null;
                            // Each metadata parameter is matched by ColumnName. A name missing
                            // from the command is reported in a message and skipped, and a DBNull
                            // selection leaves the parameter's value as InitQueryParams set it.
                            foreach (DataRow aRow in aMetaCommand.MetaParams.Rows)
                            {
                                //map parameters from dialog
                                if (aCommand.Parameters.Contains(aRow["ColumnName"].ToString()))
                                {
                                    aParam = aCommand.Parameters[aRow["ColumnName"].ToString()];
                                    if (aParam != null)
                                    {
                                        if (mqp.SelectedParam[aRow["ColumnName"].ToString()] != DBNull.Value)
                                        {
                                            aParam.Value = mqp.SelectedParam[aRow["ColumnName"].ToString()];
                                        }
                                    }
                                }
                                else
                                {
                                    MessageWindow.ShowMessage(new Exception(string.Format("View/Audit Execution, SQL Parameter not found: {0}", aRow["ColumnName"])), MessageBoxButtons.OKCancel, MessageBoxIcon.Information, false);
                                }
                            }


                            // The wait form stays open while the table is filled and is closed on
                            // both the data and no-data paths.
                            SplashScreenManager.ShowForm(typeof(WaitForm1));
                            SplashScreenManager.Default.SetWaitFormCaption("Chargement en cours ");
                            SplashScreenManager.Default.SetWaitFormDescription("Merci de patienter");

                            adataTableAudit.QueryName = aMetaCommand.QueryName;
                            adataTableAudit.GetMetaCommand();
                            adataTableAudit.Command = aCommand;
                            adataTableAudit.FillBusinessApplicationData();
                            // Zero rows shows "No data" and returns an empty GridExtPL.
                            if (adataTableAudit.Rows.Count > 0)
                            {
                                // The table is placed in a DataSet named AuditView, which is
                                // handed to the new GridExtPL through its Dataset property.
                                aMetaDataSet = new DataSet("AuditView");
                                aMetaDataSet.Tables.Add(adataTableAudit);
                                GridExt = new GridExtPL
                                {
                                    Dock = DockStyle.Fill,
                                    PL = null,
                                    Name = "AuditView",
                                    FormCtrlCD = null
                                };
                                GridExt.Dataset = aMetaDataSet;
                                SplashScreenManager.CloseForm(false);
                                return GridExt;
                            }
                            else
                            {
                                SplashScreenManager.CloseForm(false);
                                MessageWindow.ShowMessage("No data", MessageBoxButtons.OK, MessageBoxIcon.Information, false);

                                return new GridExtPL
                                {
                                    Dock = DockStyle.Fill,
                                    PL = null,
                                    Name = "AuditView",
                                    FormCtrlCD = null
                                };
                            }

                        // Any other dialog result, including Cancel from closing the dialog,
                        // returns an empty AuditView grid without running the procedure.
                        case DialogResult.None:
                        case DialogResult.Cancel:
                        case DialogResult.Retry:
                        case DialogResult.Ignore:
                        case DialogResult.No:
                        default:
                            return new GridExtPL
                            {
                                Dock = DockStyle.Fill,
                                PL = null,
                                Name = "AuditView",
                                FormCtrlCD = null
                            };
                    }
                }
                else
                {
                    // Commands without dialog parameters are not run here; the returned grid
                    // carries a Void_PL for the query name instead.
                    return new GridExtPL
                    {
                        Dock = DockStyle.Fill,
                        PL = new Void_PL(aMetaCommand.QueryName),
                        Name = "AuditView",
                        FormCtrlCD = null
                    };
                }
            }
        }
        /// <summary>
        /// Name-based variant for a calling form: the parameter dialog is owned by caller and takes
        /// the given font, the procedure call is logged before the fill, and the returned grids
        /// carry the supplied PL and form code. Through the ref argument the caller receives the
        /// command's parameter collection once the dialog values are applied; on other dialog
        /// results it keeps whatever it held. On the cancel path FormCtrlCD is null rather than
        /// FrmCode.
        /// </summary>
        public static GridExtPL LoadedGridExtPL(ref SqlParameterCollection sqlparametercollection, string metaControlMQName, PLBase pl, string FrmCode, Form caller, Font fnt = null)
        {
            SqlCommand aCommand = null;
            GridExtPL GridExt = new GridExtPL();
            MqParamForm mqp;
            DialogResult retvalue = DialogResult.OK;
            MetaDataTable adataTableAudit = new MetaDataTable();
            DataSet aMetaDataSet = null;
            using (MetaCommand aMetaCommand = MetaCommand.GetMetaQueryByName(metaControlMQName))
            {
                if (aMetaCommand.CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SP && aMetaCommand.MetaParams.Rows.Count > 0)
                {//only stored proc are parametrable                    
                    mqp = new MqParamForm(aMetaCommand.QueryName);

                    // A null font leaves the dialog's grid with its own appearance.
                    if (fnt != null)
                        DevExGridHelper.SetGridFont(mqp.VGridControl1, fnt);

                    retvalue = mqp.ShowDialog(caller);
                    switch (retvalue)
                    {
                        case DialogResult.OK:
                        case DialogResult.Yes:

                            aCommand = aMetaCommand.InitQueryParams();

                            SqlParameter aParam = null;
                            foreach (DataRow aRow in aMetaCommand.MetaParams.Rows)
                            {
                                //map parameters from dialog
                                if (aCommand.Parameters.Contains(aRow["ColumnName"].ToString()))
                                {
                                    aParam = aCommand.Parameters[aRow["ColumnName"].ToString()];
                                    if (aParam != null)
                                    {
                                        if (mqp.SelectedParam[aRow["ColumnName"].ToString()] != DBNull.Value)
                                        {
                                            aParam.Value = mqp.SelectedParam[aRow["ColumnName"].ToString()];
                                        }
                                    }
                                }
                                else
                                {
                                    MessageWindow.ShowMessage(new Exception(string.Format("View/Audit Execution, SQL Parameter not found: {0}", aRow["ColumnName"])), MessageBoxButtons.OKCancel, MessageBoxIcon.Information, false);
                                }
                            }
                            // Assigned only after every dialog value has been copied, so the
                            // caller sees the parameters as the procedure will receive them.
                            sqlparametercollection = aCommand.Parameters;

                            // Passing false makes CloseForm skip the exception it would raise when
                            // no wait form is open, so any earlier splash is closed before this
                            // one is shown.
                            SplashScreenManager.CloseForm(false);
                            SplashScreenManager.ShowForm(typeof(WaitForm1));
                            SplashScreenManager.Default.SetWaitFormCaption("Chargement en cours ");
                            SplashScreenManager.Default.SetWaitFormDescription("Merci de patienter");

                            adataTableAudit.QueryName = aMetaCommand.QueryName;
                            adataTableAudit.GetMetaCommand();
                            adataTableAudit.Command = aCommand;
                            // The command is logged through SystemBOXSDK.Utils after its
                            // parameters are final and before the fill.
                            SystemBOXSDK.Utils.StoredProcExcuteLog(aCommand);
                            adataTableAudit.FillBusinessApplicationData();
                            if (adataTableAudit.Rows.Count > 0)
                            {
                                aMetaDataSet = new DataSet("AuditView");
                                aMetaDataSet.Tables.Add(adataTableAudit);
                                GridExt = new GridExtPL
                                {
                                    Dock = DockStyle.Fill,
                                    PL = pl,
                                    Name = "AuditView",
                                    FormCtrlCD = FrmCode
                                };
                                GridExt.Dataset = aMetaDataSet;

                                SplashScreenManager.CloseForm(false);
                                return GridExt;
                            }
                            else
                            {
                                SplashScreenManager.CloseForm(false);
                                MessageWindow.ShowMessage("No data", MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                                return new GridExtPL
                                {
                                    Dock = DockStyle.Fill,
                                    PL = pl,
                                    Name = "AuditView",
                                    FormCtrlCD = FrmCode
                                };
                            }

                        case DialogResult.None:
                        case DialogResult.Cancel:
                        case DialogResult.Retry:
                        case DialogResult.Ignore:
                        case DialogResult.No:
                        default:
                            // Unlike the other paths of this overload, FormCtrlCD is left null
                            // here.
                            return new GridExtPL
                            {
                                Dock = DockStyle.Fill,
                                PL = pl,
                                Name = "AuditView",
                                FormCtrlCD = null
                            };
                    }
                }
                else
                {
                    return new GridExtPL
                    {
                        Dock = DockStyle.Fill,
                        PL = pl,
                        Name = "AuditView",
                        FormCtrlCD = FrmCode
                    };
                }
            }
        }
        /// <summary>
        /// Applies one font to every appearance object of a vertical grid, such as the parameter
        /// dialog's grid.
        /// </summary>
        public static void SetGridFont(DevExpress.XtraVerticalGrid.VGridControlBase view, Font font)
        {
            foreach (AppearanceObject item in view.Appearance)
            {
                item.Font = font;
            }
        }
        /// <summary>
        /// Same for a GridView: every appearance entry gets the font.
        /// </summary>
        public static void SetGridFont(DevExpress.XtraGrid.Views.Grid.GridView view, Font font)
        {
            foreach (AppearanceObject item in view.Appearance)
            {
                item.Font = font;
            }
        }
        /// <summary>
        /// Applies a MultiSelectionExt mode to the grid's main view: No changes nothing;
        /// WithCheckField and WithReset turn on check-box row selection with selectors in the
        /// header and group rows, and WithReset also clears the selection on clicks outside the
        /// check box. CheckBoxSelectorField binds the selection state to the IsSelected field, so
        /// the data source needs a Boolean column of that name.
        /// </summary>
        private void GridmultiSelectSetting(GridExtPL gridExtpl, MultiSelectionExt selectionExt)
        {
            switch (selectionExt)
            {
                case MultiSelectionExt.No:
                    break;
                case MultiSelectionExt.WithCheckField:
                case MultiSelectionExt.WithReset:
                    if (selectionExt == MultiSelectionExt.WithReset)
                        gridExtpl.GridView1.OptionsSelection.ResetSelectionClickOutsideCheckboxSelector = true;
                    gridExtpl.GridView1.OptionsSelection.MultiSelect = true;
                    gridExtpl.GridView1.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
                    gridExtpl.GridView1.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DefaultBoolean.True;
                    gridExtpl.GridView1.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DefaultBoolean.True;
                    gridExtpl.GridView1.OptionsSelection.CheckBoxSelectorField = "IsSelected";
                    break;
                default:
                    break;
            }
        }
        private void GridFind(GridExtPL gridExtpl)
        {
            // FindClick runs the search only when the Find button is clicked or Enter is pressed,
            // not while typing.
            gridExtpl.GridView1.OptionsFind.FindMode = FindMode.FindClick;
        }
        /// <summary>
        /// RowCellStyle handler that colours a data row from its Color column. Negative handles,
        /// such as group, filter and new-item rows, are skipped, as is a view without a Color
        /// column. The text goes through ColorTranslator.FromHtml, so "#FF8000" or "Red" both work
        /// while unparseable text raises an exception; a DBNull cell prints as empty and leaves the
        /// default colours.
        /// </summary>
        public static void Grid_MasterRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            ColumnView view = (ColumnView)sender;
            if (e.RowHandle >= 0 && view.Columns["Color"] != null)
            {
                string colorText = view.GetRowCellValue(e.RowHandle, "Color").ToString();
                if (!string.IsNullOrEmpty(colorText))
                {
                    // Text is forced to black whatever background colour the row gets.
                    e.Appearance.BackColor = ColorTranslator.FromHtml(colorText);
                    e.Appearance.ForeColor = System.Drawing.Color.Black;

                }
            }
        }

    }
}
