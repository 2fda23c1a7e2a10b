/*
 * Loads every user table's columns from the SQL Server catalog when the form is built and shows
 * them as a checkable tree, with each table as a parent node and each column as a child. Next and
 * Previous switch between the table tab and the settings tab, and Create is enabled only on the
 * settings tab. Create rebuilds each checked table from its checked columns and writes it to an
 * XML file. That XML then goes through one or both XSLT templates to produce .vb files. The
 * transform methods read the shared fields xmlFilePath and resultFilePath, so each field must be
 * set just before its method is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Xsl;
using Microsoft.Data.SqlClient;
using CybeVel.CommonExt;
using Base = CybeVel.CommonExt.Base;
using CybeVel.WinFormExt.Forms;

namespace CybeVel.WinFormExt
{
	public partial class CodeGeneratorForm : DevExpress.XtraEditors.XtraForm
	{
		#region "SQL Part"

		private const string CST_GETTABLES_SQL = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_CATALOG = '{0}' AND TABLE_NAME NOT IN ({1}) AND TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_TYPE ASC, TABLE_NAME ASC";
		private const string CST_GETFIELDS_SQL = "SELECT DISTINCT TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, DATA_TYPE, IS_NULLABLE, CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME IN ({0}) ORDER BY TABLE_NAME, ORDINAL_POSITION";
		/// <summary>
		/// The rows come back sorted by table name, and InitData depends on that order to put all
		/// of a table's columns together under one DataBaseTable.
		/// </summary>
		private const string CST_GETTABLESCMDTEXT = "select Tab.object_id as 'TableID', Tab.Name as 'TableName', Col.column_id as 'ColumnID', Col.Name as 'ColumnName', Col.is_identity as 'IsIdentity', Ty.Name as 'ColumnTypeName', Col.max_length as 'MaxLength', Col.is_nullable as 'IsNullable', Col.is_rowguidcol as 'IsUnique' from sys.tables as Tab INNER JOIN sys.Columns as Col ON Tab.object_ID = Col.object_id INNER JOIN sys.Types as Ty ON Col.user_type_id = Ty.user_type_id WHERE	Tab.Name <> 'dtproperties' AND Tab.Name <> 'sysdiagrams' AND Ty.Name <> 'sysname' ORDER BY	TableName";
		#endregion

		private XmlSerializer aSerializer;
		private List<DataBaseTable> databaseTableList = new List<DataBaseTable>();
		private string xmlFilePath;
		private string resultFilePath;

		public CodeGeneratorForm()
		{
			InitializeComponent();
			Cursor = Cursors.WaitCursor;
			InitData();
			LoadTreeViewTable();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Runs a single pass over the reader and starts a new DataBaseTable each time TableName
		/// differs from the previous row. For example, rows A,A,B give two tables, with two columns
		/// and one column.
		/// </summary>
		private void InitData()
		{
			using (var cmd = Base.Connection.Command())
			{
				SqlDataReader dr = null;
				cmd.CommandText = CST_GETTABLESCMDTEXT;
				dr = cmd.ExecuteReader();
				var bt = new DataBaseTable();
				string tableName = string.Empty;
				while (dr.Read())
				{
					if (tableName != dr.GetString(dr.GetOrdinal("TableName")))
					{
						tableName = dr.GetString(dr.GetOrdinal("TableName"));
						bt = new DataBaseTable(tableName);
						databaseTableList.Add(bt);
					}
					bt.TableColumnsList.Add(FillObject(dr));
				}
				dr.Close();
			}
		}
		/// <summary>
		/// sys.columns.max_length is a smallint holding a byte count, so it is read through
		/// Convert.ToInt32 rather than GetInt32. It is -1 for max-length types.
		/// </summary>
		private DataBaseTableColumn FillObject(SqlDataReader myReader)
		{
			var dbt = new DataBaseTableColumn();
			dbt.ColumnID = myReader.GetInt32(myReader.GetOrdinal("ColumnID"));
			dbt.ColumnName = myReader.GetString(myReader.GetOrdinal("ColumnName"));
			dbt.ColumnTypeName = myReader.GetString(myReader.GetOrdinal("ColumnTypeName"));
			dbt.MaxLength = Convert.ToInt32(myReader.GetValue(myReader.GetOrdinal("MaxLength")));
			dbt.IsNullable = myReader.GetBoolean(myReader.GetOrdinal("IsNullable"));
			dbt.IsUnique = myReader.GetBoolean(myReader.GetOrdinal("IsUnique"));
			// The mapping uses the nullable flag just read, so that flag must be assigned before
			// this line.
			dbt.PropertyTypeName = GetPropertyTypeString(dbt.ColumnTypeName, dbt.IsNullable);
			return dbt;
		}
		/// <summary>
		/// Types not listed here map to an empty string. Only value types get a trailing "?" when
		/// the column is nullable; String and Byte() never do. For example, a nullable "int" gives
		/// "Integer?".
		/// </summary>
		public string GetPropertyTypeString(string propertyName, bool isNullable)
		{
			string strReturnValue = string.Empty;
			switch (propertyName)
			{
				case "uniqueidentifier":
					strReturnValue = "Guid";
					if (isNullable)
						strReturnValue = strReturnValue + "?";
					break;
				case "int":
				case "smallint":
					strReturnValue = "Integer";
					if (isNullable)
						strReturnValue = strReturnValue + "?";
					break;
				case "timestamp":
				case "binary":
					strReturnValue = "Byte()";
					break;
				case "bit":
					strReturnValue = "Boolean";
					if (isNullable)
						strReturnValue = strReturnValue + "?";
					break;
				case "nvarchar":
				case "varchar":
				case "char":
				case "nchar":
				case "text":
					strReturnValue = "String";
					break;
				case "decimal":
				case "numeric":
				case "money":
				case "smallmoney":
					strReturnValue = "Decimal";
					if (isNullable)
						strReturnValue = strReturnValue + "?";
					break;
				case "real":
					strReturnValue = "Single";
					if (isNullable)
						strReturnValue = strReturnValue + "?";
					break;
				case "float":
					strReturnValue = "Double";
					if (isNullable)
						strReturnValue = strReturnValue + "?";
					break;
				case "datetime":
				case "smalldatetime":
					strReturnValue = "Date";
					if (isNullable)
						strReturnValue = strReturnValue + "?";
					break;
			}
			return strReturnValue;
		}
		private void LoadTreeViewTable()
		{
			TreeNode anode = null;
			// Each table node's column nodes are added right after it, so the tree keeps the
			// query's table order.
			if (databaseTableList != null && databaseTableList.Count > 0)
			{
				foreach (DataBaseTable tabCol in databaseTableList)
				{
					anode = AddParentNode(tabCol);
					foreach (DataBaseTableColumn colNode in tabCol.TableColumnsList)
						AddChildNode(colNode, anode);
				}
			}
		}
		private TreeNode AddParentNode(DataBaseTable tabCol)
		{
			var newNode = new TreeNode();
			newNode.Tag = tabCol;
			newNode.Text = tabCol.TableName;
			TreeViewTable.Nodes.Add(newNode);
			return newNode;
		}
		private void AddChildNode(DataBaseTableColumn tabCol, TreeNode parentNode)
		{
			var newNode = new TreeNode();
			newNode.Tag = tabCol;
			newNode.Text = Convert.ToString(tabCol.ColumnName) + " (" + Convert.ToString(tabCol.ColumnTypeName) + "(" + Convert.ToString(tabCol.MaxLength) + "), " + Convert.ToString(tabCol.IsNullableDisplay) + ")";
			parentNode.Nodes.Add(newNode);
		}
		/// <summary>
		/// Checking a table node checks all of its column nodes, and unchecking it clears them.
		/// Setting a child's Checked raises this handler again for that child. Its Tag is a column,
		/// so it takes the else branch, which only clears that child's own nodes, and it has none.
		/// Checking a single column never changes its parent.
		/// </summary>
		public void TreeViewTable_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			var aNode = e.Node.Tag as DataBaseTable;
			if (e.Node.Checked && (aNode != null))
			{
				foreach (TreeNode atreeNode in e.Node.Nodes)
					atreeNode.Checked = true;
			}
			else
			{
				foreach (TreeNode atreeNode in e.Node.Nodes)
					atreeNode.Checked = false;
			}
		}
		public void btnCreate_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				if (!(string.IsNullOrEmpty(txtNamespace.Text)))
				{
					// Only top-level table nodes are scanned. A checked column under an unchecked
					// table is ignored.
					foreach (TreeNode atreeNode in TreeViewTable.Nodes)
					{
						if (atreeNode.Checked)
						{
							DataBaseTable aTable = null;
							// TableName is taken from the node text, and the tree allows label
							// editing, so a renamed node changes the class name and the output
							// file names. The column objects are the ones built in InitData, taken
							// from each node's Tag.
							aTable = new DataBaseTable()
							{
								TableName = atreeNode.Text,
                                ClassNamespace = txtNamespace.Text,
								TableColumnsList = new System.Collections.Generic.List<DataBaseTableColumn>()
							};
							foreach (TreeNode atreeNode1 in atreeNode.Nodes)
							{
								if (atreeNode1.Checked)
								{
									var aColumn = atreeNode1.Tag as DataBaseTableColumn;
									aTable.TableColumnsList.Add(aColumn);
								}
							}
							// A checked table with no checked columns gets no XML file and no
							// output.
							if (aTable.TableColumnsList.Count > 0)
							{
								// The XML goes to the user's Personal folder as
								// CodeGen_<table>.xml and replaces any earlier file of that name.
								xmlFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CodeGen_" + aTable.TableName + ".xml");
								//Create XML file
								Serialize(aTable);
								if (chkObj.Checked && !(string.IsNullOrEmpty(txtOuputPathObject.Text)))
								{
									//Object file result
									resultFilePath = txtOuputPathObject.Text + aTable.TableName + ".vb";
									CreateObjectClass();
								}
								if (chkPL.Checked && !(string.IsNullOrEmpty(txtOuputPathPL.Text)))
								{
									resultFilePath = txtOuputPathPL.Text + aTable.TableName + "_PL.vb";
									CreatePL();
								}
							}
						}
					}
				}
				// This message appears whenever no exception escapes the loop, including when the
				// namespace is empty or no table was checked. The transform methods catch their
				// own errors, so a failed template does not stop it.
				MessageWindow.ShowMessage("Files successfully created.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
		public void btnNext_Click(object sender, EventArgs e)
		{
			btnNext.Enabled = false;
			btnPrev.Enabled = true;
			btnCreate.Enabled = true;
			// Keeps exactly one tab page enabled, so the user moves between the two pages only
			// with these buttons.
			TabCtrl.SelectedTabPageIndex = 1;
			TabCtrl.TabPages[1].PageEnabled = true;
			TabCtrl.TabPages[0].PageEnabled = false;
		}

		public void btnPrev_Click(object sender, EventArgs e)
		{
			btnPrev.Enabled = false;
			btnNext.Enabled = true;
			btnCreate.Enabled = false;
			TabCtrl.SelectedTabPageIndex = 0;
			TabCtrl.TabPages[0].PageEnabled = true;
			TabCtrl.TabPages[1].PageEnabled = false;
		}

		public void btnPLDialog_Click(object sender, EventArgs e)
		{
			if (FolderBrowserPL.ShowDialog(this) == DialogResult.OK)
			{
				// Adds a trailing backslash so that btnCreate_Click can append the file name
				// directly.
				txtOuputPathPL.Text = FolderBrowserPL.SelectedPath + @"\";
			}
		}
		public void btnObjectDialog_Click(object sender, EventArgs e)
		{
			if (FolderBrowserObject.ShowDialog(this) == DialogResult.OK)
			{
				txtOuputPathObject.Text = FolderBrowserObject.SelectedPath + @"\";
			}
		}

		/// <summary>
		/// A serializer is built for the runtime type of each table. The StreamWriter overwrites
		/// the file at xmlFilePath.
		/// </summary>
		private void Serialize(DataBaseTable aTable)
		{
			aSerializer = new XmlSerializer(aTable.GetType());
			using (StreamWriter writer = new StreamWriter(xmlFilePath))
			{
				aSerializer.Serialize(writer, aTable);
				writer.Close();
			}
		}
		/// <summary>
		/// Loads and compiles the object template for each table, then transforms the current
		/// xmlFilePath into resultFilePath. Errors appear in a message box and are not rethrown, so
		/// the remaining tables are still processed.
		/// </summary>
		private void CreateObjectClass()
		{
			try
			{
				XslCompiledTransform xslCompiledTransform = new XslCompiledTransform();
				xslCompiledTransform.Load(txtTemplatePathObj.Text);
				xslCompiledTransform.Transform(xmlFilePath, resultFilePath);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Failed Layer : " + ex.Message);
			}
		}

		/// <summary>
		/// Works the same way as CreateObjectClass but with the process-layer template. It relies
		/// on resultFilePath having been reassigned to the _PL.vb name just before the call.
		/// </summary>
		private void CreatePL()
		{
				try
				{
					XslCompiledTransform xslCompiledTransform = new XslCompiledTransform();
					xslCompiledTransform.Load(txtTemplatePathPL.Text);
					xslCompiledTransform.Transform(xmlFilePath, resultFilePath);
				}
				catch (Exception ex)
				{
					MessageBox.Show("Failed Layer : " + ex.Message);
				}
		}
	}
}
