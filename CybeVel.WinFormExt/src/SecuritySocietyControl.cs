/*
 * Shows the rows of a named meta query as a DevExpress tree, with columns built from the query's
 * column metadata. Clicking a cell opens a member grid for that node's society in a named MDI
 * child panel. The Load event calls InitData, so QueryName, KeyFieldName, ParentFieldName and
 * PanelName must be set before the control loads. A right-click shows a menu built from
 * DefaultActionOptionList (reload, export). In the detail grid, edits keep the AllowAll flag in
 * step with the four create, read, update and delete flags.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using DevExpress.XtraEditors;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using SystemBOXSDK.PL;
using SystemBOXSDK.PL.MetaSDK;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.Menu;
using System.ComponentModel;
using CybeVel.WinFormExt.Forms;
using CybeVel.CommonExt.Scripting;

namespace CybeVel.WinFormExt
{
	public class SecuritySocietyControl : UserControl
	{
		/// <summary>
		/// Meta query loaded by InitData and replaced on every reload. Its ResultQuery is the
		/// tree's data source, and its MetaColumns rows decide which columns exist.
		/// </summary>
		private MetaCommand _businessData;
		public DevExpress.XtraTreeList.TreeList TreeList1;
		/// <summary>
		/// Detail object for the society opened last. PopulateDetailSection disposes and replaces
		/// it on each cell click, and InitNewMasterRow passes new grid rows to it.
		/// </summary>
		private MetaUserSociety_PL PL = null;
		/// <summary>
		/// KeyFieldName and ParentFieldName are given to the tree to link child rows to parents.
		/// PopulateDetailSection also reads KeyFieldName as the column that holds the society Guid.
		/// </summary>
		public string QueryName { get; set; }
		public string KeyFieldName { get; set; }
		public string ParentFieldName { get; set; }

		public ActionOptionList GridActionOptionList { get; set; }
		public ActionOptionList DefaultActionOptionList { get; set; }
		public DevExpress.XtraTreeList.Menu.TreeListMenu TreeContextMenu { get; set; }
		/// <summary>
		/// Name of the MDI child form that receives the detail grid. If no child has this name, the
		/// grid is created but not shown.
		/// </summary>
		public string PanelName { get; set; }

		System.ComponentModel.Container components = null;
		/// <summary>
		/// Owned components are disposed only when disposing is true; the base dispose runs even if
		/// that throws.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#region Windows Forms Designer generated code

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.TreeList1 = new DevExpress.XtraTreeList.TreeList();
			this.Load += new System.EventHandler(this.TreeListExt_Load);
			this.TreeList1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeList1_KeyUp);
			this.TreeList1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeList1_MouseClick);
			((System.ComponentModel.ISupportInitialize)(this.TreeList1)).BeginInit();
			this.SuspendLayout();

			// 
			// TreeList1
			// 
			this.TreeList1.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
			this.TreeList1.Appearance.EvenRow.BackColor2 = System.Drawing.Color.GhostWhite;
			this.TreeList1.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
			this.TreeList1.Appearance.EvenRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.TreeList1.Appearance.EvenRow.Options.UseBackColor = true;
			this.TreeList1.Appearance.EvenRow.Options.UseForeColor = true;
			this.TreeList1.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
			this.TreeList1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
			this.TreeList1.Appearance.FocusedCell.Options.UseBackColor = true;
			this.TreeList1.Appearance.FocusedCell.Options.UseForeColor = true;
			this.TreeList1.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
			this.TreeList1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
			this.TreeList1.Appearance.FocusedRow.Options.UseBackColor = true;
			this.TreeList1.Appearance.FocusedRow.Options.UseForeColor = true;
			this.TreeList1.Appearance.FooterPanel.BackColor = System.Drawing.Color.Silver;
			this.TreeList1.Appearance.FooterPanel.BorderColor = System.Drawing.Color.Silver;
			this.TreeList1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
			this.TreeList1.Appearance.FooterPanel.Options.UseBackColor = true;
			this.TreeList1.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.TreeList1.Appearance.FooterPanel.Options.UseForeColor = true;
			this.TreeList1.Appearance.GroupButton.BackColor = System.Drawing.Color.Silver;
			this.TreeList1.Appearance.GroupButton.BorderColor = System.Drawing.Color.Silver;
			this.TreeList1.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
			this.TreeList1.Appearance.GroupButton.Options.UseBackColor = true;
			this.TreeList1.Appearance.GroupButton.Options.UseBorderColor = true;
			this.TreeList1.Appearance.GroupButton.Options.UseForeColor = true;
			this.TreeList1.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
			this.TreeList1.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
			this.TreeList1.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
			this.TreeList1.Appearance.GroupFooter.Options.UseBackColor = true;
			this.TreeList1.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.TreeList1.Appearance.GroupFooter.Options.UseForeColor = true;
			this.TreeList1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.Silver;
			this.TreeList1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.Silver;
			this.TreeList1.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.0F, System.Drawing.FontStyle.Bold);
			this.TreeList1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
			this.TreeList1.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.TreeList1.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.TreeList1.Appearance.HeaderPanel.Options.UseFont = true;
			this.TreeList1.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.TreeList1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
			this.TreeList1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
			this.TreeList1.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.TreeList1.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.TreeList1.Appearance.HorzLine.BackColor = System.Drawing.Color.Silver;
			this.TreeList1.Appearance.HorzLine.Options.UseBackColor = true;
			this.TreeList1.Appearance.OddRow.BackColor = System.Drawing.Color.White;
			this.TreeList1.Appearance.OddRow.BackColor2 = System.Drawing.Color.White;
			this.TreeList1.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
			this.TreeList1.Appearance.OddRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
			this.TreeList1.Appearance.OddRow.Options.UseBackColor = true;
			this.TreeList1.Appearance.OddRow.Options.UseForeColor = true;
			this.TreeList1.Appearance.Preview.BackColor = System.Drawing.Color.White;
			this.TreeList1.Appearance.Preview.ForeColor = System.Drawing.Color.Navy;
			this.TreeList1.Appearance.Preview.Options.UseBackColor = true;
			this.TreeList1.Appearance.Preview.Options.UseForeColor = true;
			this.TreeList1.Appearance.Row.BackColor = System.Drawing.Color.White;
			this.TreeList1.Appearance.Row.ForeColor = System.Drawing.Color.Black;
			this.TreeList1.Appearance.Row.Options.UseBackColor = true;
			this.TreeList1.Appearance.Row.Options.UseForeColor = true;
			this.TreeList1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(138)))));
			this.TreeList1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
			this.TreeList1.Appearance.SelectedRow.Options.UseBackColor = true;
			this.TreeList1.Appearance.SelectedRow.Options.UseForeColor = true;
			this.TreeList1.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
			this.TreeList1.Appearance.TreeLine.Options.UseBackColor = true;
			this.TreeList1.Appearance.VertLine.BackColor = System.Drawing.Color.Silver;
			this.TreeList1.Appearance.VertLine.Options.UseBackColor = true;
			this.TreeList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TreeList1.KeyFieldName = "";
			this.TreeList1.Location = new System.Drawing.Point(0, 0);
			this.TreeList1.LookAndFeel.SkinName = "Blue";
			this.TreeList1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.TreeList1.Name = "TreeList1";
			this.TreeList1.OptionsBehavior.AllowIncrementalSearch = true;
			this.TreeList1.OptionsBehavior.EnableFiltering = true;
			this.TreeList1.OptionsSelection.InvertSelection = true;
			this.TreeList1.OptionsView.AutoCalcPreviewLineCount = true;
			this.TreeList1.OptionsView.EnableAppearanceEvenRow = true;
			this.TreeList1.OptionsView.EnableAppearanceOddRow = true;
			this.TreeList1.OptionsView.ShowIndicator = false;
			this.TreeList1.ParentFieldName = "";
			this.TreeList1.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedRow;
			this.TreeList1.Size = new System.Drawing.Size(637, 505);
			this.TreeList1.TabIndex = 1;

			// 
			// SecuritySocietyControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.TreeList1);
			this.Name = "SecuritySocietyControl";
			this.Size = new System.Drawing.Size(637, 505);
			((System.ComponentModel.ISupportInitialize)(this.TreeList1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		public SecuritySocietyControl()
		{
			InitializeComponent();
			TreeList1.ForceInitialize();
			InitActionOption();
		}
		/// <summary>
		/// The query name is set after the base constructor runs. This is early enough because
		/// InitData only runs on Load.
		/// </summary>
		public SecuritySocietyControl(string aQueryname) : this()
		{
			QueryName = aQueryname;
		}

		public void InitData()
		{
			bool isEmpty;
			String _caption = "";
			DevExpress.XtraTreeList.Columns.TreeListColumn NewCol;

			bool vIsVisible;
			TreeList1.BeginUpdate();
			try
			{
				_businessData = MetaCommand.GetMetaQueryByName(QueryName);
				_businessData.FillResultQuery();
				// Key and parent field names are assigned before the data source is bound.
				TreeList1.KeyFieldName = KeyFieldName;
				TreeList1.ParentFieldName = ParentFieldName;
				TreeList1.DataSource = _businessData.ResultQuery;
				TreeList1.OptionsBehavior.EnableFiltering = true;
				// Clearing first means a reload does not duplicate columns, and only columns
				// described in MetaColumns remain.
				TreeList1.Columns.Clear();
				foreach (System.Data.DataRow _dr in _businessData.MetaColumns.Rows)
				{
					_caption = _dr["ColumnName"].ToString();
					isEmpty = false;
					// Only one of each _PRM/_ALT pair is shown. With PRM selected, "Name_ALT" is
					// skipped and "Name_PRM" kept; otherwise the reverse. Names ending in neither
					// suffix are always added.
					if (AppOption.DescriptionColumnIndex == PropertyColIdx.PRM)
					{
						if (_caption.EndsWith("_ALT"))
						{
							isEmpty = true;
						}
					}
					else
					{
						if (_caption.EndsWith("_PRM"))
						{
							isEmpty = true;
						}
					}
					if (!isEmpty)
					{
						// A pVisible of 0 hides the column and any other value shows it. A hidden
						// column is still added, so the customization form can bring it back.
						vIsVisible = Convert.ToInt32(_dr["pVisible"]) == 0 ? false : true;
						NewCol = TreeList1.Columns.AddField(_caption);
						NewCol.VisibleIndex = Convert.ToInt32(_dr["pOrder"]);
						NewCol.Caption = _dr["pCaption"].ToString();
						NewCol.Visible = vIsVisible;
						NewCol.Width = Convert.ToInt32(_dr["pWidth"]);
						NewCol.AllowIncrementalSearch = true;
						NewCol.OptionsColumn.AllowEdit = false;
						NewCol.OptionsColumn.ShowInCustomizationForm = true;
						NewCol.Format.FormatType = GetFormatType(_dr);
						// The pNumberFormat string is used as given; GetFormatType only decides
						// how it is applied.
						NewCol.Format.FormatString = _dr["pNumberFormat"].ToString();
					}
				}
			}
			finally
			{
				TreeList1.EndUpdate();
			}
		}

		public void ReloadTree()
		{
			this.Cursor = Cursors.WaitCursor;
			// The data source is cleared before InitData rebuilds it. The finally block restores
			// the cursor even if loading throws.
			TreeList1.DataSource = null;
			try
			{
				InitData();
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void ContextMenuReload(object sender, EventArgs e)
		{
			ReloadTree();
		}

		private void ContextMenuExportToExcel(object sender, EventArgs e)
		{
			string vFileName = "";
			try
			{
				// The file goes in the user's Personal folder, named after the query. For example,
				// query "Soc" gives Soc.xls.
				vFileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), QueryName + ".xls");
				TreeList1.OptionsPrint.AutoWidth = false;
				// All nodes are exported, not just the expanded ones, and expand buttons are left
				// out.
				TreeList1.OptionsPrint.PrintAllNodes = true;
				TreeList1.OptionsPrint.PrintFilledTreeIndent = true;
				TreeList1.OptionsPrint.PrintTreeButtons = false;
				TreeList1.ExportToXls(vFileName);
				MessageWindow.ShowMessage(string.Format("Export To Excel Succesfull.{0}{0}Your Filename is: {1}", "\r\n", vFileName));
			}
			catch (Exception ex)
			{
				throw ex;
			}
			this.Cursor = Cursors.Default;
		}

		private void InitActionOption()
		{
			ActionOption aActionOption = null;
			GridActionOptionList = new ActionOptionList();
			DefaultActionOptionList = new ActionOptionList();
			// Both actions share the group "TreeOption", so the menu puts no separator between
			// them.
			aActionOption = new ActionOption("TreeOption", "ACT_00157", "Reload Data", this.ContextMenuReload, true, true);
			DefaultActionOptionList.Add(aActionOption);
			aActionOption = new ActionOption("TreeOption", "ACT_00158", "Export to Excel", this.ContextMenuExportToExcel, true, true);
			DefaultActionOptionList.Add(aActionOption);
		}

		private void DoShowMainViewMenu(DevExpress.XtraTreeList.TreeListHitInfo hi)
		{
			DevExpress.Utils.Menu.DXMenuItem GridMenuItem = null;
			string vLastOptionGroup = string.Empty;
			// A fresh menu is built on every right-click.
			TreeContextMenu = new DevExpress.XtraTreeList.Menu.TreeListMenu(TreeList1);
			if ((GridActionOptionList != null))
			{
				// Items are added only when the focused node is a root (level 0). For deeper nodes
				// the menu is still shown, but it is empty.
				int _lvl = TreeList1.FocusedNode.Level;
				if (_lvl == 0)
				{
					foreach (ActionOption iActionOption in DefaultActionOptionList)
					{
						GridMenuItem = new DevExpress.Utils.Menu.DXMenuItem((Convert.ToString(iActionOption.OptionTitle)), iActionOption.EventHandler);
						GridMenuItem.Enabled = iActionOption.Enabled;
						// A separator goes above the first item of each new group, except the
						// first group. For groups A, A, B, only the third item gets BeginGroup.
						if (vLastOptionGroup != iActionOption.OptionGroup)
						{
							if (vLastOptionGroup != string.Empty)
							{
								GridMenuItem.BeginGroup = true;
							}
						}
						vLastOptionGroup = Convert.ToString(iActionOption.OptionGroup);
						TreeContextMenu.Items.Add(GridMenuItem);
					}
				}
				TreeContextMenu.Show(hi.MousePoint);
			}
		}

		private DevExpress.Utils.FormatType GetFormatType(System.Data.DataRow arow)
		{
			// An empty or DBNull id gives None. Otherwise the value is cast to Guid and matched
			// against the known ids: numeric ids give Numeric, date and time ids give DateTime,
			// the expression id gives Custom, and unknown ids give None.
			if (!string.IsNullOrEmpty(arow["pNumberFormatID_FK"].ToString()))
			{
				if ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_CURRENCY |
					(Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALNUMBER |
					(Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_PERCENT |
					(Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_STANDARD |
					(Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SCIENTIFIC)
				{
					return DevExpress.Utils.FormatType.Numeric;
				}
				else if ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALDATE |
					(Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGDATE |
					(Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGTIME |
					(Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMDATE |
					(Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMTIME |
					(Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTDATE |
					(Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTTIME)
				{
					return DevExpress.Utils.FormatType.DateTime;
				}
				else if ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_FORMATEXPR)
				{
					return DevExpress.Utils.FormatType.Custom;
				}
				else
				{
					return DevExpress.Utils.FormatType.None;
				}
			}
			else
			{
				return DevExpress.Utils.FormatType.None;
			}
		}

		/// <summary>
		/// Detail grid currently hosted in the panel. It is disposed and replaced on each cell
		/// click.
		/// </summary>
		private GridExtPL aGridControl;

		public void TreeListExt_Load(object sender, EventArgs e)
		{
			// should initialize the control beforing Loading the Main Data.
			InitData();

		}

		private void PopulateDetailSection(DevExpress.XtraTreeList.Nodes.TreeListNode node)
		{
			// The previous detail object and grid are disposed first, so only one society's detail
			// is ever alive.
			if (PL != null)
			{
				PL.Dispose();
				PL = null;
			}
			// The key column must hold a Guid, or this cast throws. The Guid's text form is then
			// placed in the SQL filter.
			Guid _socID = (Guid)node.GetValue(KeyFieldName);
			PL = new MetaUserSociety_PL("SocietyMetaUser");
			PL.SQLWhere = String.Format("SocietyID_FK = '{0}'", _socID);
			PL.SocietyID_FK = _socID;

			if (aGridControl != null)
			{
				aGridControl.Dispose();
				aGridControl = null;
			}
			aGridControl = new GridExtPL();

			aGridControl.Dock = DockStyle.Fill;
			aGridControl.PL = PL;
			aGridControl.FormCtrlCD = "";
			aGridControl.SecureGrid = true;
			aGridControl.MasterCellValueChanged += new GridExtPL.MasterCellValueChangedEventHandler(this.MasterCellValueChanged);
			aGridControl.InitNewMasterRow += new GridExtPL.InitNewMasterRowEventHandler(this.InitNewMasterRow);
			// Each MDI child named PanelName has all its controls replaced by the new grid and is
			// shown. Every child is refreshed.
			foreach (DevExpress.XtraEditors.XtraForm childForm in this.ParentForm.MdiChildren)
			{
				if (childForm.Name == PanelName)
				{
					childForm.Controls.Clear();
					childForm.Controls.Add(aGridControl);
					childForm.Show();
				}
				childForm.Refresh();
			}
		}
		#region WinFormExt Standard Control
		#region Standard Events
		public void TreeList1_KeyUp(object sender, KeyEventArgs e)
		{
			// Ctrl+Alt+Q shows the name of the query behind the tree.
			if (e.Control && e.Alt & e.KeyCode == Keys.Q)
			{
				string _msg = "";
				_msg = "MetaCommand: " + QueryName + "\r\n";
				MessageWindow.ShowMessage(_msg);
			}
		}
		public void TreeList1_MouseClick(object sender, MouseEventArgs e)
		{
			DevExpress.XtraTreeList.TreeListHitInfo _hi = TreeList1.CalcHitInfo(e.Location);
			// The detail section uses the focused node, not the node taken from the hit info.
			DevExpress.XtraTreeList.Nodes.TreeListNode current_node = this.TreeList1.FocusedNode;
			if (e.Button == MouseButtons.Right)
			{
				DoShowMainViewMenu(_hi);
			}
			if (e.Button == MouseButtons.Left)
			{
				if (_hi.HitInfoType == HitInfoType.Cell)
				{
					this.Cursor = Cursors.WaitCursor;
					PopulateDetailSection(current_node);
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Keeps AllowAll consistent with the four flags. Setting AllowAll copies its value to all
		/// four. Clearing any flag clears AllowAll. Setting a flag sets AllowAll only when all four
		/// are true. For example, with Create, Read and Update true, checking Delete makes AllowAll
		/// true.
		/// </summary>
		private void MasterCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.GridView gv = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
			DataRow vRow = gv.GetDataRow(e.RowHandle);
			// Only rows of the SocietyMetaUser table (tables are named after their query) are kept
			// in step; rows from any other table pass through unchanged.
			if (vRow != null && vRow.Table.TableName == "SocietyMetaUser")
			{
				if (vRow != null && e.Column.FieldName.Contains("Allow"))
				{
					if (e.Column.FieldName == "AllowAll")
					{
						if (Convert.ToBoolean(e.Value))
						{
							vRow["AllowCreate"] = true;
							vRow["AllowRead"] = true;
							vRow["AllowUpdate"] = true;
							vRow["AllowDelete"] = true;
						}
						else
						{
							vRow["AllowCreate"] = false;
							vRow["AllowRead"] = false;
							vRow["AllowUpdate"] = false;
							vRow["AllowDelete"] = false;
						}
					}
					else
					{
						if (!Convert.ToBoolean(e.Value))
						{
							vRow["AllowAll"] = false;
						}
						else
						{
							if (Convert.ToBoolean(vRow["AllowCreate"]) &&
								Convert.ToBoolean(vRow["AllowRead"]) &&
								Convert.ToBoolean(vRow["AllowUpdate"]) &&
								Convert.ToBoolean(vRow["AllowDelete"]))
							{
								vRow["AllowAll"] = true;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Passes the grid's focused new row to PL.NewRecord, so it is set up by the detail object
		/// of the society opened last.
		/// </summary>
		private void InitNewMasterRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.GridView gv = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
			DataRow vRow = gv.GetFocusedDataRow();
			PL.NewRecord(vRow);
		}

		#endregion
		#endregion
	}
}
