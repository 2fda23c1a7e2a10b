/*
 * Holds one SQL command defined by metadata: its clause texts (select, from, where, group by,
 * having, order by), type and category IDs, permissions and parent/child links. These are loaded
 * from stored procedures such as ssp_MetaQuery through GetMetaQueryProperties. The SQL text is
 * built on demand from the clause properties and cached in _sqlStatement, which SQLStatement,
 * SQLStatementParsed and SQLStatementTop0 share, so a clause change only shows once that cache is
 * cleared or set. Column, parameter and child-query metadata are likewise loaded on the first read
 * of MetaColumns, MetaParams, LOVTable and ChildQueries. The execution methods take a command from
 * Connection.Command(), run the cached text and dispose readers and commands in finally blocks,
 * while GetLOV_LKP and GetParamsLOV_LKP turn column rows into the LOV dictionaries and LOVList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using Microsoft.Data.SqlClient;

using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Cache;
using System.Text;
using System.ComponentModel;
namespace CybeVel.CommonExt
{
	/// <summary>
	/// Instances come either from the parameterless constructor, which allocates the collections
	/// that the lazy getters and Add helpers dereference, or from GetMetaQueryProperties, which
	/// fills one from the first row of a metadata reader.
	/// </summary>
	[Serializable]
	public class MetaCommand : IDisposable
	{
		/// <summary>
		/// Cached SQL text, where null or empty means not yet built. The getters and setters of
		/// SQLStatement, SQLStatementParsed and SQLStatementTop0 all share it, and GetSQLSchemaInfo
		/// resets it to null around its own build.
		/// </summary>
		private string _sqlStatement;               
		/// <summary>
		/// Name of the row-version column. When left empty, RecordVersionField works it out from
		/// the SQL text on first read.
		/// </summary>
		private string _recordVersionField;				
		/// <summary>
		/// Child commands. While this list is empty, each read of ChildQueries loads them through
		/// FillChildQuery.
		/// </summary>
		private List<MetaCommand> _childQueries;        
		private Dictionary<string, string> _metaColumnCaption;   
		/// <summary>
		/// Maps a column name to its LOV query ID. AddToListOfLov fills it from GetLOV_LKP and
		/// GetParamsLOV_LKP, and the first entry for a column wins.
		/// </summary>
		private Dictionary<string, Guid> _listOfLov;	
		/// <summary>
		/// Maps a column name to that column's own metadata ID. The same two methods fill it in
		/// step with _listOfLov.
		/// </summary>
		private Dictionary<string, Guid> _listOfLovColID;
		/// <summary>
		/// Maps a column name to a lookup query ID. It is added to only through AddToListOfLookup,
		/// and HasLookup reports whether it has entries.
		/// </summary>
		private Dictionary<string, Guid> _listOfLookup;	
		/// <summary>
		/// LOV columns whose pVisible flag is nonzero. It feeds ListOfVisibleLov.
		/// </summary>
		private Dictionary<string, Guid> _listOfVisibleLov;
		/// <summary>
		/// GetParamsLOV_LKP replaces this with the very same dictionary instance as
		/// _listOfVisibleLov, so after that call a change to one shows in the other.
		/// </summary>
		private Dictionary<string, Guid> _listOfVisibleLookup;
		/// <summary>
		/// Reverse map from LOV query ID to column name. Only GetParamsLOV_LKP fills it, and only
		/// for visible parameter rows.
		/// </summary>
		private Dictionary<Guid, string> _listOfLOVID;
		/// <summary>
		/// Column metadata returned by ssp_PrepareGrid. MetaColumns and LOVTable both read and
		/// write this same table, so whichever getter loads it first decides its contents.
		/// </summary>
		private DataTable _metaColumns = new DataTable();
		/// <summary>
		/// Parameter metadata rows. InitQueryParams reads ColumnName and pDataTypeID_FK from them,
		/// and GetParamsLOV_LKP reads the LOV columns.
		/// </summary>
		private DataTable _metaParams = new DataTable();
		private bool disposedValue;
		/// <summary>
		/// Holds one MetaLOV per visible LOV column, appended by GetLOV_LKP. Repeated calls append
		/// again without clearing the list.
		/// </summary>
		public List<MetaLOV> LOVList;
		/// <summary>
		/// OnBeforeSql raises this at the start of FillResultQuery. A handler can set Cancel to
		/// skip the CopyTo step that follows.
		/// </summary>
		public event BeforeSqlEventHandler BeforeSql;

		/// <summary>
		/// Handler signature for BeforeSql. The MetaCommand passed is the one CopyTo writes into
		/// when the event is not cancelled.
		/// </summary>
		public delegate void BeforeSqlEventHandler(MetaCommand mq, CancelEventArgs e);
		public string MetaQuerieCD { get; set; }
		public Guid? MetaControlID { get; set; }
		public bool AllowCreate { get; set; }
		public bool AllowRead { get; set; }
		public bool AllowUpdate { get; set; }
		public bool AllowDelete { get; set; }
		public string ApplicationName  { get; set; } 
		public string Caption { get; set; }
		public Guid? CaptionId { get; set; }
		public Guid? CommandCategoryID { get; set; }
		public Guid? CommandClassID { get; set; }
		public Guid? CommandGroupID { get; set; }
		/// <summary>
		/// Compared with IdRepository's select and stored-procedure type IDs to decide whether
		/// SELECT is prefixed and whether commands run as procedures. A null value matches neither.
		/// </summary>
		public Guid? CommandTypeID { get; set; }
		public Dictionary<string, object> DefaultParentValue { get; set; }
		public Guid? ParentID { get; set; }
		/// <summary>
		/// Used as the cache key in GetMetaCUDCommand and as the parameter value when loading child
		/// and CUD commands.
		/// </summary>
		public Guid QueryID { get; set; }
		public int RelationOrder { get; set; }
		public string PKColumn_Name { get; set; }
		public string FKColumn_Name { get; set; }
		public Guid? TipId { get; set; }
		/// <summary>
		/// The column compared with a row ID by GetDataById, SQLRefetchRow and
		/// SQLRefetchRowVersion.
		/// </summary>
		public string GUIDField { get; set; }
		public string QueryName { get; set; }
		/// <summary>
		/// Clause bodies are stored without their keywords; the builders add FROM, WHERE and the
		/// rest.
		/// </summary>
		public string SQLFrom { get; set; }
		public string SQLGroupBy { get; set; }
		public string SQLHaving { get; set; }
		public string SQLOrderBy { get; set; }
		/// <summary>
		/// The select list for select-type commands. For stored-procedure commands, GetSPCmdByMeta
		/// uses it as the procedure name.
		/// </summary>
		public string SQLSelect { get; set; }
		/// <summary>
		/// FillResultQuery writes its results here. Each run clears and reloads the table, so rows
		/// from an earlier run are not kept.
		/// </summary>
		public DataTable ResultQuery { get; set; }
		public string SQLWhere { get; set; }
		/// <summary>
		/// An extra condition that the statement builders AND after SQLWhere.
		/// GetMetaQueryProperties does not set it.
		/// </summary>
		public string SQLWhereContext { get; set; }
		public string ToolTip { get; set; }
		/// <summary>
		/// The table name that qualifies GUIDField in SQLRefetchRow and is the FROM target in
		/// SQLRefetchRowVersion.
		/// </summary>
		public string UniqueTable { get; set; }

        public bool HasLookup { get { return _listOfLookup.Count > 0 ; }}
		public bool HasLov { get { return _listOfLov.Count > 0 ; }}
		/// <summary>
		/// These getters return the live dictionaries, so edits made through them change this
		/// command's own state.
		/// </summary>
		public Dictionary<string, Guid> ListOfLookup { get { return _listOfLookup; } }
		public Dictionary<string, Guid> ListOfVisibleLookup { get { return _listOfVisibleLookup; } }
		public Dictionary<string, Guid> ListOfLov { get { return _listOfLov; } }
		public Dictionary<Guid, string> ListOfLOVID { get { return _listOfLOVID; } }
		public Dictionary<string, Guid> ListOfLOVColID { get { return _listOfLovColID; } }
		public Dictionary<string, Guid> ListOfVisibleLov { get { return _listOfVisibleLov; } }
		/// <summary>
		/// Loaded on first read when empty. A command with no children queries the database again
		/// on every read, because the list stays empty.
		/// </summary>
		public List<MetaCommand> ChildQueries
		{
			get
			{
				if (_childQueries.Count == 0)
				{
					FillChildQuery();
				}
				return _childQueries;
			}
			set { _childQueries = value; }
		}

		public Dictionary<string, string> MetaColumnCaption { get { return _metaColumnCaption; } }

		/// <summary>
		/// Calls FillMetaColumns with METACOLUMNGROUP.ALL when _metaColumns is empty. That method
		/// fills _metaColumns only when the group ID equals VALUE's ID or is Guid.Empty.
		/// </summary>
		public DataTable LOVTable
		{
			get
			{
				try
				{
					if (_metaColumns.Rows.Count == 0)
					{
						FillMetaColumns(IdRepository.METACOLUMNGROUP.ALL);
					}
					return _metaColumns;
				}
				catch (Exception)
				{					
					throw;
				}
			}		
			// Replaces the same table that MetaColumns returns.
			set { _metaColumns = value; }
		}
		/// <summary>
		/// Shares _metaColumns with LOVTable. Whichever getter first finds the table empty decides
		/// which column group it holds, until a setter replaces it.
		/// </summary>
		public DataTable MetaColumns
		{
			get
			{
				if (_metaColumns.Rows.Count == 0)
				{
					FillMetaColumns(IdRepository.METACOLUMNGROUP.VALUE);
				}
				return _metaColumns;
			}
			set
			{				
				_metaColumns = value;
			}
		}
		
		public DataTable MetaParams
		{
			get
			{
				if (_metaParams.Rows.Count == 0)
				{
					// Only the PARAMETER branch of FillMetaColumns writes _metaParams. While the
					// table stays empty, each read repeats the query.
					FillMetaColumns(IdRepository.METACOLUMNGROUP.PARAMETER);
				}
				return _metaParams;
			}
			set
			{
				_metaParams = value;
			}
		}

		/// <summary>
		/// Chosen on first read by searching the built SQL text. Any occurrence of RecordVersion,
		/// even inside a where clause or an alias, picks that name; otherwise TStamp is used. For
		/// example, SQLSelect "ID, Name, TStamp" gives TStamp.
		/// </summary>
		public string RecordVersionField
		{
			get
			{
				if (string.IsNullOrEmpty(_recordVersionField))
				{
					// Reading SQLStatement here builds and caches the statement if it is not yet
					// cached, a side effect of this getter.
					if (SQLStatement.Contains("RecordVersion"))
					{
						_recordVersionField = "RecordVersion";
					}
					else
					{
						_recordVersionField = "TStamp";
					}
				}
				return _recordVersionField;
			}
			set { _recordVersionField = value; }
		}
		/// <summary>
		/// Built once by BuildSQLstatement and reused afterwards. Clause properties changed later
		/// are ignored until _sqlStatement is cleared or this property is set, and setting it to
		/// null or empty forces a rebuild on the next read.
		/// </summary>
		public string SQLStatement
		{
			get
			{
				if (string.IsNullOrEmpty(_sqlStatement))
				{
					BuildSQLstatement();
				}
				return _sqlStatement;
			}
			set { _sqlStatement = value; }
		}
		/// <summary>
		/// Joins the clause properties with single spaces. On a select-type command, SQLSelect "a,
		/// b", SQLFrom "T", SQLWhere "x = 1" and SQLOrderBy "a" give "SELECT a, b FROM T WHERE x =
		/// 1 ORDER BY a". For other types no SELECT keyword is added and SQLSelect is used as it
		/// stands.
		/// </summary>
		public void BuildSQLstatement()
		{
			StringBuilder b = new StringBuilder();			
			if (CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SELECT){
				 b.Append("SELECT ");
			}
			b.Append(SQLSelect);
			if (SQLFrom != string.Empty)
			{
				if (b.Length > 0)
				{
					b.Append(" ");
				}
				b.Append("FROM ");
				b.Append(SQLFrom);
			}
			// A WHERE is written when either SQLWhere or SQLWhereContext has text.
			if ((!string.IsNullOrEmpty(SQLWhere) || !string.IsNullOrEmpty(SQLWhereContext)))
			{
				if (b.Length > 0)
				{
					b.Append(" ");
				}
				b.Append("WHERE ");
				b.Append(SQLWhere);
				if (!string.IsNullOrEmpty(SQLWhereContext))
				{
					if (b.Length > 0)
					{
						b.Append(" ");
					}
					// With both parts set, the result has two spaces before AND, e.g. "WHERE x = 1
					// AND y = 2". With SQLWhere empty it becomes "WHERE  y = 2".
					if (SQLWhere != string.Empty)
					{
						b.Append(" AND ");
					}
					b.Append(SQLWhereContext);
				}
			}
			if (!string.IsNullOrEmpty(SQLGroupBy))
			{
				if (b.Length > 0)
				{
					b.Append(" ");
				}
				b.Append("GROUP BY ");
				b.Append(SQLGroupBy);
			}
			if (!string.IsNullOrEmpty(SQLHaving))
			{
				if (b.Length > 0)
				{
					b.Append(" ");
				}
				b.Append("HAVING ");
				b.Append(SQLHaving);
			}
			if (!string.IsNullOrEmpty(SQLOrderBy))
			{
				if (b.Length > 0)
				{
					b.Append(" ");
				}
				b.Append("ORDER BY ");
				b.Append(SQLOrderBy);
			}
			// Overwrites any cached text, including a multi-line form cached earlier by
			// SQLStatementParsed.
			_sqlStatement = b.ToString();
		}
		/// <summary>
		/// Multi-line variant, with each clause keyword and body on its own line. It reads and
		/// fills the same _sqlStatement cache as SQLStatement, so it returns whichever form was
		/// built first.
		/// </summary>
		public string SQLStatementParsed{
			get
			{
				if (string.IsNullOrEmpty(_sqlStatement))
				{
					StringBuilder b = new StringBuilder();
					if (CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SELECT){
						 // Each clause body ends in CRLF, so a select-type result reads
						 // "SELECT\r\na, b\r\nFROM\r\nT\r\n" with no separating spaces needed.
						 b.Append("SELECT\r\n");
					}
					b.Append(SQLSelect + "\r\n");
					if (!string.IsNullOrEmpty(SQLFrom))
					{
						if (b.Length > 0)
						{
							b.Append("");
						}
						b.Append("FROM\r\n");
						b.Append( SQLFrom + "\r\n");
					}
					if ((!string.IsNullOrEmpty(SQLWhere) || !string.IsNullOrEmpty(SQLWhereContext)))
					{
						if (b.Length > 0)
						{
							b.Append("");
						}
						b.Append("WHERE\r\n");
						b.Append(SQLWhere + "\r\n");
						if (!string.IsNullOrEmpty(SQLWhereContext))
						{
							if (b.Length > 0)
							{
								b.Append(" ");
							}
							if (!string.IsNullOrEmpty(SQLWhere))
							{
								b.Append(" AND ");
							}
							// With a where clause and a context, this gives "WHERE\r\nx = 1\r\n
							// AND y = 2\r\n".
							b.Append(SQLWhereContext + "\r\n");
						}
					}
					if (!string.IsNullOrEmpty(SQLGroupBy))
					{
						if (b.Length > 0)
						{
							b.Append(" ");
						}
						b.Append("GROUP BY\r\n");
						b.Append(SQLGroupBy + "\r\n");
					}
					if (!string.IsNullOrEmpty(SQLHaving))
					{
						if (b.Length > 0)
						{
							b.Append(" ");
						}
						b.Append("HAVING\r\n");
						b.Append(SQLHaving + "\r\n");
					}
					if (!string.IsNullOrEmpty(SQLOrderBy))
					{
						if (b.Length > 0)
						{
							b.Append(" ");
						}
						b.Append("ORDER BY\r\n");
						b.Append(SQLOrderBy + "\r\n");
					}
					_sqlStatement = b.ToString();
				}
				return _sqlStatement;
			}
			set { _sqlStatement = value; }
		}
		/// <summary>
		/// Same clauses with "TOP 0", which returns the column shape and no rows. It reads the
		/// shared _sqlStatement cache but does not fill it, so if a statement is already cached it
		/// returns that statement unchanged, without TOP 0.
		/// </summary>
		public string SQLStatementTop0
		{
			get
			{
				if (string.IsNullOrEmpty(_sqlStatement))
				{
					StringBuilder b = new StringBuilder();
					if (CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SELECT){
						 // TOP 0 is written straight after SELECT, so only select-type commands
						 // get it; other types return the plain clauses.
						 b.Append("SELECT Top 0 ");
					}
					b.Append(SQLSelect);
					if (!string.IsNullOrEmpty(SQLFrom))
					{
						if (b.Length > 0)
						{
							b.Append(" ");
						}
						b.Append("FROM ");
						b.Append(SQLFrom);
					}
					if ((!string.IsNullOrEmpty(SQLWhere) || !string.IsNullOrEmpty(SQLWhereContext)))
					{
						if (b.Length > 0)
						{
							b.Append(" ");
						}
						b.Append("WHERE ");
						b.Append(SQLWhere);
						if (!string.IsNullOrEmpty(SQLWhereContext))
						{
							if (b.Length > 0)
							{
								b.Append(" ");
							}
							if (SQLWhere != string.Empty)
							{
								b.Append(" AND ");
							}
							b.Append(SQLWhereContext);
						}
					}
					if (!string.IsNullOrEmpty(SQLGroupBy))
					{
						if (b.Length > 0)
						{
							b.Append(" ");
						}
						b.Append("GROUP BY ");
						b.Append(SQLGroupBy);
					}
					if (!string.IsNullOrEmpty(SQLHaving))
					{
						if (b.Length > 0)
						{
							b.Append(" ");
						}
						b.Append("HAVING ");
						b.Append(SQLHaving);
					}
					if (!string.IsNullOrEmpty(SQLOrderBy))
					{
						if (b.Length > 0)
						{
							b.Append(" ");
						}
						b.Append("ORDER BY ");
						b.Append(SQLOrderBy);
					}
					// Returned without being stored, so SQLStatement is never replaced by the TOP
					// 0 form.
					return b.ToString();
				}
				return _sqlStatement;
			}
			set { _sqlStatement = value; }
		}
		/// <summary>
		/// Builds a multi-line statement with the caller's field list in place of SQLSelect and no
		/// ORDER BY. It neither reads nor writes _sqlStatement. For example, fields "COUNT(*)" on a
		/// select-type command with SQLFrom "T" gives "SELECT \r\nCOUNT(*)\r\n FROM \r\nT\r\n",
		/// followed by any WHERE, GROUP BY and HAVING.
		/// </summary>
		public string GetSQLForSubSelect(string fields)
		{
			StringBuilder b = new StringBuilder();
			if (CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SELECT)
			{
				b.Append("SELECT \r\n");
			}
			b.Append( fields + "\r\n");
			if (SQLFrom != string.Empty)
			{
				if (b.Length > 0)
				{
					b.Append(" ");
				}
				b.Append("FROM \r\n");
				b.Append( SQLFrom + "\r\n");
			}
			if (SQLWhere != string.Empty || SQLWhereContext != string.Empty)
			{
				if (b.Length > 0)
				{
					b.Append(" ");
				}
				b.Append("WHERE \r\n");
				b.Append( SQLWhere + "\r\n");
				if (!string.IsNullOrEmpty(SQLWhereContext))
				{
					if (b.Length > 0)
					{
						b.Append(" ");
					}
					if (SQLWhere != string.Empty)
					{
						b.Append(" AND ");
					}
					b.Append( SQLWhereContext + "\r\n");
				}
			}
			if (SQLGroupBy != string.Empty)
			{
				if (b.Length > 0)
				{
					b.Append(" ");
				}
				b.Append("GROUP BY \r\n");
				b.Append( SQLGroupBy + "\r\n");
			}
			if (SQLHaving != string.Empty)
			{
				if (b.Length > 0)
				{
					b.Append(" ");
				}
				b.Append("HAVING \r\n");
				b.Append( SQLHaving + "\r\n");
			}
			return b.ToString();
		}


		/// <summary>
		/// Allocates the dictionaries, lists and ResultQuery that the lazy getters and Add helpers
		/// dereference. The column and parameter tables are created where they are declared.
		/// </summary>
		public MetaCommand()
		{
			_childQueries = new List<MetaCommand>();
			_metaColumnCaption = new Dictionary<string, string>();
			_listOfLov = new Dictionary<string,Guid>();
			_listOfLovColID = new Dictionary<string, Guid>();
			_listOfLookup = new Dictionary<string,Guid>();
			_listOfVisibleLov = new Dictionary<string, Guid>();
			_listOfVisibleLookup = new Dictionary<string, Guid>();
			DefaultParentValue = new Dictionary<string, object>();
			LOVList = new List<MetaLOV>();
			_listOfLOVID = new Dictionary<Guid, string>();
			ResultQuery = new DataTable();
		}

		/// <summary>
		/// Returns the result-set schema, one row per column from GetSchemaTable, by running the
		/// statement with CommandBehavior.SchemaOnly so no data is fetched. SQLWhere is blanked
		/// while the text is built and restored afterwards, so the schema query does not depend on
		/// the filter.
		/// </summary>
		public DataTable GetSQLSchemaInfo()
		{
			var sqlCmd = Connection.Command();
			SqlDataReader reader = null;
			string whereStore = "";
			try
			{
				whereStore = SQLWhere;
				SQLWhere = string.Empty;
				// Without clearing the cache, the stored statement and its WHERE would be reused
				// instead of rebuilt.
				_sqlStatement = null;

				sqlCmd.CommandText = SQLStatement;
				SQLWhere = whereStore;
				// Drops the text built without a where clause, so the next SQLStatement read
				// rebuilds with the restored SQLWhere.
				_sqlStatement = null;

				if (CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SP)
				{
					sqlCmd.CommandType = CommandType.StoredProcedure;
				}
				reader = sqlCmd.ExecuteReader(CommandBehavior.SchemaOnly);

				return reader.GetSchemaTable();
			}
			catch (Exception ex)
			{				
				// This message reads SQLStatement again, which rebuilds it from the restored
				// SQLWhere, so the text shown can include a WHERE that the failed query did not
				// have.
				throw new Exception($"Invalid SQL command: MetaCommand.GetSchemaInfo()\r\n{this.SQLStatement}\r\n\r\n{ex.Message}Queryname: {QueryName}");
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
					reader = null;
				}
				sqlCmd.Connection.Close();
				sqlCmd.Dispose();
				sqlCmd = null;
			}
		}

		/// <summary>
		/// Used to set datatype and column name for MassUpdate Definition
		/// </summary>
		public DataTable GetSPSchemaInfo()
		{
			System.Data.DataTable schemaTable = null;
			System.Data.DataRow schemaTableRow = null;
			using (SqlCommand cmd = MetaCommand.GetSPCmdByMetaName(this.QueryName,null))
			{
				if (cmd != null)
				{
					schemaTable = new System.Data.DataTable("SchemaTable");
					schemaTable.Columns.Add("ColumnName");
					schemaTable.Columns.Add("DataTypeName");
					schemaTable.Columns.Add("DataType");
					// Adds one row per parameter derived from the server, including @RETURN_VALUE,
					// which DeriveParameters adds for SQL Server procedures.
					foreach (SqlParameter item in cmd.Parameters)
					{
						schemaTableRow = schemaTable.NewRow();
						// The column name keeps the leading @, unlike the SourceColumn that
						// GetSPCmdByMeta sets with trimming on.
						schemaTableRow["ColumnName"] = item.ParameterName;
						schemaTableRow["DataTypeName"] = item.SqlDbType.ToString();
						schemaTableRow["DataType"] = IdRepository.SqlDbTypeToType[item.SqlDbType].ToString();
						schemaTable.Rows.Add(schemaTableRow);
					}
					// Disposing the command does not close the connection that
					// GetSPCmdByMetaName opened for it.
					cmd.Connection.Close();
				}
			}
			return schemaTable;
		}

		/// <summary>
		/// Returns a command that has not been run, carrying SQLStatement and one typed parameter
		/// per MetaParams row, with no values set. The caller owns the command and disposes it, or
		/// hands it to FillResultQuery, which disposes it.
		/// </summary>
		public SqlCommand InitQueryParams()
		{
			var sqlcmd = Connection.Command();
			sqlcmd.CommandText = SQLStatement;
			if (CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SP)
			{
				sqlcmd.CommandType = CommandType.StoredProcedure;
			}

			SqlParameter param = null;
			foreach (DataRow row in MetaParams.Rows)
			{
				// The parameter name is the ColumnName value as stored. The type comes from
				// mapping pDataTypeID_FK through IdRepository.GUIDToSqlDbType, and a DBNull there
				// fails the Guid cast.
				param = new SqlParameter(row["ColumnName"].ToString(), IdRepository.GUIDToSqlDbType[((Guid)row["pDataTypeID_FK"])]);
				sqlcmd.Parameters.Add(param);
			}
			return sqlcmd;
		}
		/// <summary>
		/// Replaces ResultQuery's rows with the statement's results and names the table after
		/// QueryName. For stored-procedure commands, an optional prepared command (e.g. from
		/// InitQueryParams, with values set) is cloned so its parameters are used, and the passed
		/// command is then disposed here. The behavior argument goes straight to ExecuteReader.
		/// </summary>
		public void FillResultQuery(CommandBehavior CommandBehavior = CommandBehavior.Default, SqlCommand sqlCmd = null)
		{
			var sqlCmdExecute = Connection.Command();
			SqlDataReader reader = null;
			try
			{
				ResultQuery.Clear();
				ResultQuery.TableName = this.QueryName;
				// This passes the instance itself, so when the event is not cancelled CopyTo
				// copies it onto itself. A handler can change clause properties here, but a
				// statement that is already cached ignores those changes.
				this.OnBeforeSql(this);

				if (CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SP)
				{
					if (sqlCmd != null)
					{
						sqlCmdExecute.Dispose();
						// The clone keeps the caller's parameters and values. The default command
						// created above is disposed first so it is not left open.
						sqlCmdExecute = sqlCmd.Clone();
						sqlCmd.Dispose();						
					}
					sqlCmdExecute.CommandType = CommandType.StoredProcedure;
				}
				// The text is set after cloning, so it overwrites whatever text the passed command
				// had.
				sqlCmdExecute.CommandText = this.SQLStatement;
				reader = sqlCmdExecute.ExecuteReader(CommandBehavior);
				ResultQuery.BeginLoadData();
				ResultQuery.Load(reader);
				ResultQuery.EndLoadData();				
			}
			catch (Exception ex)
			{				
				// The original error is kept as InnerException.
				throw new Exception($"Invalid SQL command: MetaCommand.FillResultQuery()\r\n{this.SQLStatement}\r\n\r\nQueryname: {this.QueryName}", ex);
			}
			finally
			{
				if (reader == null)
				{
				}
				else
				{
					reader.Close();
				}
				reader = null;
				sqlCmdExecute?.Dispose();
				sqlCmdExecute = null;
			}
		}

		/// <summary>
		/// Runs the statement as text and returns the affected row count. The connection is closed
		/// afterwards.
		/// </summary>
		public int ExecuteQuery()
		{
			var sqlCmdExecute = Connection.Command();
			int rowAffected = 0;
			try
			{
				sqlCmdExecute.CommandText = this.SQLStatement;
				rowAffected = sqlCmdExecute.ExecuteNonQuery();
			}
			catch (Exception)
			{					
				// The original exception is dropped; only the statement and the query name reach
				// the caller.
				throw new Exception($"Invalid SQL command: MetaCommand.ExecuteQuery()\r\n{this.SQLStatement}\r\n\r\nQueryname: {this.QueryName}");
			}
			finally
			{
				sqlCmdExecute.Connection.Close();
				sqlCmdExecute.Dispose();
				sqlCmdExecute = null;
			}
			return rowAffected;
		}

		/// <summary>
		/// Raises BeforeSql with a new CancelEventArgs that starts uncancelled. Unless a handler
		/// sets Cancel, this command's definition is copied onto mq, so with no subscribers the
		/// copy always happens.
		/// </summary>
		public void OnBeforeSql(MetaCommand mq)
		{
			CancelEventArgs ce = new CancelEventArgs(false);
			BeforeSql?.Invoke(mq, ce);
			if (!ce.Cancel)
			{
				this.CopyTo(mq);
			}
		}

		/// <summary>
		/// Copies identity, type IDs, clauses, relation, caption and permission fields onto mq. The
		/// LOV dictionaries, metadata tables, ResultQuery and the cached _sqlStatement are not
		/// copied, so mq keeps its own cached text until that is cleared.
		/// </summary>
		public void CopyTo(MetaCommand mq)
		{
			mq.QueryID = this.QueryID;
			mq.ApplicationName = this.ApplicationName;
			mq.QueryName = this.QueryName;
			mq.ParentID = this.ParentID;
			mq.UniqueTable = this.UniqueTable;
			mq.GUIDField = this.GUIDField;
                
			mq.CommandCategoryID = this.CommandCategoryID;
			mq.CommandClassID = this.CommandClassID;
			mq.CommandGroupID = this.CommandGroupID;
			mq.CommandTypeID = this.CommandTypeID;

			mq.SQLSelect = this.SQLSelect;
			mq.SQLFrom = this.SQLFrom;
			mq.SQLWhere = this.SQLWhere;
			mq.SQLWhereContext = this.SQLWhereContext;
			mq.SQLOrderBy = this.SQLOrderBy;
			mq.SQLGroupBy = this.SQLGroupBy;
			mq.SQLHaving = this.SQLHaving;

			mq.RelationOrder = this.RelationOrder;
			mq.PKColumn_Name = this.PKColumn_Name;
			mq.FKColumn_Name = this.FKColumn_Name;

			mq.CaptionId = this.CaptionId;
			mq.TipId = this.TipId;
			mq.Caption = this.Caption;
			mq.ToolTip = this.ToolTip;
			mq.MetaQuerieCD = this.MetaQuerieCD;
			mq.MetaControlID = this.MetaControlID;

			mq.AllowCreate = this.AllowCreate;
			mq.AllowRead = this.AllowRead;
			mq.AllowUpdate = this.AllowUpdate;
		}

		/// <summary>
		/// Loads the named command, filters it to the row whose GUIDField equals id, and returns
		/// the first result row or null. The row belongs to the command's ResultQuery, which
		/// Dispose disposes when the using block ends.
		/// </summary>
		public static DataRow GetDataById(string queryName, Guid id)
		{
			DataRow row = null;
			using (MetaCommand mq = MetaCommand.GetMetaQueryByName(queryName))
			{
				// Replaces any stored SQLWhere instead of ANDing with it. The ID is written into
				// the text as a quoted GUID string.
				mq.SQLWhere = string.Format("{0} = '{1}'", mq.GUIDField, id.ToString());
				mq.FillResultQuery();
				if (mq.ResultQuery.Rows.Count > 0)
				{
					row = mq.ResultQuery.Rows[0];
				}
				return row;
			}
		}

		/// <summary>
		/// Resolves the name to metadata and then to a stored-procedure command with derived
		/// parameters. GetMetaQueryByName already throws when no row is found, so this null check
		/// is a second guard.
		/// </summary>
		public static SqlCommand GetSPCmdByMetaName(string queryName, string applicationName = null)
		{
			MetaCommand mq = null;
            
			mq = MetaCommand.GetMetaQueryByName(queryName,applicationName);
			if (mq == null)
			{
				throw new Exception($"Invalid MetaCommand: MetaCommand.GetSPCmdByName()\r\n{queryName}");
			}
			return MetaCommand.GetSPCmdByMeta(mq);
		}

		/// <summary>
		/// Counterpart of GetSPCmdByMetaName that looks the command up by ID instead of by name.
		/// </summary>
		public static SqlCommand GetSPCmdByMetaID(Guid queryID, string applicationName = null)
		{
			MetaCommand mq = null;
			mq = MetaCommand.GetMetaQueryById(queryID);
			if (mq == null)
			{
				throw new Exception($"Invalid MetaCommand: MetaCommand.GetSPCmdByID()\r\n{queryID}");
			}
			return MetaCommand.GetSPCmdByMeta(mq);
		}

		/// <summary>
		/// Runs ssp_MetaQuery with the given ID and/or name plus the current language; an argument
		/// left unset is added with a null value. The first row is mapped through
		/// GetMetaQueryProperties, and because this throws when no row comes back, callers never
		/// receive null.
		/// </summary>
		private static MetaCommand GetSSPMetaQuery(Guid? queryId = null, string queryName = null, string applicationName = null, Guid? controlID = null)
		{
			MetaCommand mq;
			SqlConnection conn = new SqlConnection(AppManager.ConnectionString);
			SqlCommand sqlCmd = conn.CreateCommand();
			sqlCmd.Connection = conn;
			sqlCmd.Connection.Open();
			SqlDataReader dataReader = null;
			try
			{
				sqlCmd.CommandText = "ssp_MetaQuery";
				sqlCmd.CommandType = CommandType.StoredProcedure;
				sqlCmd.Parameters.AddWithValue("@QueryID", queryId);
				sqlCmd.Parameters.AddWithValue("@QueryName", queryName);
				sqlCmd.Parameters.AddWithValue("@ApplicationName", applicationName);
				sqlCmd.Parameters.AddWithValue("@LanguageStringID_FK", AppManager.LanguageId);
				// CloseConnection ties the connection to the reader, so closing the reader in
				// finally also closes the connection.
				dataReader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
				mq = GetMetaQueryProperties(dataReader);
				if (mq == null)
				{
					throw new Exception($"Cannot Find MetaCommand: ' {queryName}  ' \r\n Note MetaCommand and contact administrator. ");
				}
				return mq; 
				

			}
			finally
			{
				if (dataReader == null)
				{
				}
				else
				{
					dataReader.Close();
				}
				dataReader = null;

				sqlCmd?.Dispose();
				sqlCmd = null;
			}
		}

		/// <summary>
		/// Variant of GetSSPMetaQuery that goes through CacheExt. The key is the ID string when an
		/// ID is given, else the name. A hit returns whatever CacheExt holds for the key, cast to
		/// MetaCommand; a miss queries ssp_MetaQuery and stores the result with
		/// AddMetaCommandCacheObject.
		/// </summary>
		private static MetaCommand GetSSPMetaQueryCache(Guid? queryId = null, string queryName = null, string applicationName = null, Guid? controlID = null)
		{
			string key;
			if (queryId != null)
			{
				key = queryId.ToString();
			}
			else
			{
				key = queryName;
			}
			object mqObCache = CacheExt.GetCacheObject(key);
			if (mqObCache == null)
			{
				MetaCommand mq = null;
				SqlConnection conn = new SqlConnection(AppManager.ConnectionString);
				SqlCommand sqlCmd = conn.CreateCommand();
				sqlCmd.Connection = conn;
				sqlCmd.Connection.Open();
				SqlDataReader dataReader = null;
				try
				{
					if (sqlCmd != null)
					{
						sqlCmd.CommandText = "ssp_MetaQuery";
						sqlCmd.CommandType = CommandType.StoredProcedure;
						sqlCmd.Parameters.AddWithValue("@QueryID", queryId);
						sqlCmd.Parameters.AddWithValue("@QueryName", queryName);
						sqlCmd.Parameters.AddWithValue("@ApplicationName", applicationName);
						sqlCmd.Parameters.AddWithValue("@LanguageStringID_FK", AppManager.LanguageId);
						dataReader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
						mq = GetMetaQueryProperties(dataReader);
						if (mq == null)
						{
							throw new Exception($"Cannot Find MetaCommand: ' {queryName}  ' \r\n Note MetaCommand and contact administrator. ");
						}
						CacheExt.AddMetaCommandCacheObject(key, mq, 1);
						return mq;
					}
					else
					{
						throw new Exception($"Command is nothing: ' {mq.QueryName} ' \r\n Note MetaCommand and contact administrator. ");
					}
				}
				catch (Exception e)
				{					
					throw e;
				}
				finally
				{
					if (dataReader != null)
					{
						dataReader.Close();
						dataReader = null;
					}

					sqlCmd.Dispose();
					sqlCmd = null;
				}
			}

			return ((MetaCommand)mqObCache);
		}

		/// <summary>
		/// Loads the command linked to a control through ssp_MetaQueryByControlID. Unlike the name
		/// and ID lookups, it returns null instead of throwing when no row matches.
		/// </summary>
		public static MetaCommand GetMetaQueryByControlID(Guid controlID)
		{
			MetaCommand mq = null;
			SqlCommand sqlCmd = Connection.Command();            
			SqlDataReader dataReader = null;
			try
			{
				sqlCmd.CommandText = "ssp_MetaQueryByControlID";
				sqlCmd.CommandType = CommandType.StoredProcedure;
				sqlCmd.Parameters.AddWithValue("@ControlID", controlID);
				sqlCmd.Parameters.AddWithValue("@LanguageStringID_FK", AppManager.LanguageId);
				dataReader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
				mq = GetMetaQueryProperties(dataReader);
				return mq;
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
					dataReader = null;
				}
				sqlCmd.Dispose();
				sqlCmd = null;
			}
		}

		public static MetaCommand GetMetaQueryByCode(string controlCode)
		{
			MetaCommand mq = null;
			SqlCommand sqlCmd = Connection.Command();
			SqlDataReader dataReader = null;
			try
			{
				sqlCmd.CommandText = "ssp_MetaQueryByControlCD";
				sqlCmd.CommandType = CommandType.StoredProcedure;
				sqlCmd.Parameters.AddWithValue("@ControlID", controlCode);
				sqlCmd.Parameters.AddWithValue("@LanguageStringID_FK", AppManager.LanguageId);
				dataReader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
				mq = GetMetaQueryProperties(dataReader);
				return mq;
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
					dataReader = null;
				}
				sqlCmd.Dispose();
				sqlCmd = null;
			}
		}

		/// <summary>
		/// Builds a stored-procedure command named by mq.SQLSelect and gets its parameters from the
		/// server with DeriveParameters, which needs an open connection on the command. A command
		/// of any other type throws.
		/// </summary>
		public static SqlCommand GetSPCmdByMeta(MetaCommand mq, bool trimAt = true)
		{
			SqlCommand sqlCmd = null;
			if (mq.CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SP)
			{
				sqlCmd = Connection.Command();
				sqlCmd.CommandText = mq.SQLSelect;
				sqlCmd.CommandType = CommandType.StoredProcedure;
				SqlCommandBuilder.DeriveParameters(sqlCmd);
				// SourceColumn lets row-bound updates fill each parameter from the row's Current
				// values. With trimAt on, @CustomerID maps to column CustomerID; with it off, the
				// name keeps the @. TrimStart removes every leading @, not just one.
				if (trimAt)
				{
					foreach (SqlParameter param in sqlCmd.Parameters)
					{
						param.SourceColumn = param.ParameterName.TrimStart('@');
						param.SourceVersion = DataRowVersion.Current;
					}
				}
				else
				{
					foreach (SqlParameter param in sqlCmd.Parameters)
					{
						param.SourceColumn = param.ParameterName;
						param.SourceVersion = DataRowVersion.Current;
					}
				}
			}
			else
			{
				throw new Exception($"Not Define has SP: MetaCommand.GetSPCmdByName()\r\n{mq.QueryName}");
			}
			return sqlCmd;
		}
		#region Properties
		/// <summary>
		/// Not cached: each call goes to the database.
		/// </summary>
		public static MetaCommand GetMetaQueryById(Guid guid)
		{
			return GetSSPMetaQuery(queryId: guid); 
		}

		public static MetaCommand GetMetaQueryByName(string queryName, string applicationName = null)
		{
			return GetSSPMetaQuery(queryName: queryName, applicationName: applicationName);
		}

		/// <summary>
		/// Maps only the reader's first row onto a new MetaCommand and returns null when there is
		/// none; the reader is not closed here. Text columns use ToString, so a DBNull becomes an
		/// empty string, while the nullable ID columns stay null on DBNull.
		/// </summary>
		public static MetaCommand GetMetaQueryProperties(SqlDataReader reader)
		{
			MetaCommand mq = new MetaCommand();
			if (reader.Read())
			{
				// new Guid(string) needs a parseable ID. A DBNull here becomes an empty string and
				// throws FormatException.
				mq.QueryID = new Guid(reader["QueryID"].ToString());
				mq.ApplicationName = reader["ApplicationName"].ToString();
				mq.GUIDField = reader["GUIDField"].ToString();
				mq.QueryName = reader["QueryName"].ToString();
				mq.SQLFrom = reader["SQLFrom"].ToString();
				mq.SQLGroupBy = reader["SQLGroupBy"].ToString();
				mq.SQLHaving = reader["SQLHaving"].ToString();
				mq.SQLOrderBy = reader["SQLOrderBy"].ToString();
				mq.SQLSelect = reader["SQLSelect"].ToString();
				mq.SQLWhere = reader["SQLWhere"].ToString();
				mq.UniqueTable = reader["UniqueTable"].ToString();

				if (reader["CommandTypeID_FK"] != System.DBNull.Value)
				{
					mq.CommandTypeID = new Guid(reader["CommandTypeID_FK"].ToString());
				}
				if (reader["ControlID_FK"] != System.DBNull.Value)
				{
					mq.MetaControlID = new Guid(reader["ControlID_FK"].ToString());
				}
				if (reader["CommandCategoryID_FK"] != System.DBNull.Value)
				{
					mq.CommandCategoryID = new Guid(reader["CommandCategoryID_FK"].ToString());
				}
				if (reader["CommandClassID_FK"] != System.DBNull.Value)
				{
					mq.CommandClassID = new Guid(reader["CommandClassID_FK"].ToString());
				}
				if (reader["CommandGroupID_FK"] != System.DBNull.Value)
				{
					mq.CommandGroupID = new Guid(reader["CommandGroupID_FK"].ToString());
				}
				if (reader["ParentID_FK"] != System.DBNull.Value)
				{
					mq.ParentID = new Guid(reader["ParentID_FK"].ToString());
				}
				if (reader["CaptionId_FK"] != System.DBNull.Value)
				{
					mq.CaptionId = new Guid(reader["CaptionId_FK"].ToString());
				}
				if (reader["TipId_FK"] != System.DBNull.Value)
				{
					mq.TipId = new Guid(reader["TipId_FK"].ToString());
				}
				if (reader["RelationOrder"] != System.DBNull.Value)
				{
					// RelationOrder stays 0 when the column is DBNull.
					mq.RelationOrder = Convert.ToInt32(reader["RelationOrder"]) ;
				}
				mq.PKColumn_Name = reader["PKColumn_Name"].ToString();
				mq.FKColumn_Name = reader["FKColumn_Name"].ToString();
				mq.MetaQuerieCD = reader["MetaQuerieCD"].ToString();
				// Convert.ToBoolean throws on DBNull, so these permission columns must be
				// non-null.
				mq.AllowCreate = Convert.ToBoolean(reader["AllowCreate"]);
				mq.AllowRead = Convert.ToBoolean(reader["AllowRead"]);
				mq.AllowUpdate = Convert.ToBoolean(reader["AllowUpdate"]);
				mq.ToolTip = reader["pToolTip"].ToString();
				mq.Caption = reader["pCaption"].ToString();
			}
			else
			{
				mq = null;
			}
			return mq;
		}
		#endregion

		/// <summary>
		/// Returns the first row of tableName whose guidFieldName equals id, or null. The
		/// identifiers are quoted part by part and the ID is passed as a parameter, so "dbo.Orders"
		/// becomes "[dbo].[Orders]".
		/// </summary>
		public static DataRow FetchRow(string tableName, string guidFieldName, Guid id)
		{
			SqlCommand sqlCmd = Connection.Command();
			SqlDataReader dataReader = null;
			DataTable dataTable = new DataTable();
			DataRow currentRow= null;
			try
			{
				sqlCmd.CommandText = string.Format("SELECT * FROM {0} WHERE {1} = @id", QuoteIdentifierParts(tableName), QuoteIdentifierParts(guidFieldName));
				sqlCmd.Parameters.AddWithValue("@id", id.ToString());
				dataReader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
				// HasRows keeps Rows[0] from being read on an empty result.
				if (dataReader.HasRows)
				{
					dataTable.Load(dataReader);
					currentRow = dataTable.Rows[0];
				}
			}
			catch (Exception)
			{				
				// If quoting fails before the text is set, the message shows empty command text.
				throw new Exception($"Invalid SQL command: MetaCommand.FetchRow\r\n {sqlCmd.CommandText}");
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
					dataReader = null;
				}
				dataTable.Dispose();
				sqlCmd.Dispose();
				dataTable = null;
				sqlCmd = null;
			}
			return  currentRow;
		}

		/// <summary>
		/// Splits on dots, trims each part, removes any existing quoting with UnquoteIdentifier and
		/// quotes it again. Both "[dbo]. Orders" and "dbo.Orders" give "[dbo].[Orders]". Blank
		/// parts stay empty, so "db..table" becomes "[db]..[table]".
		/// </summary>
		private static string QuoteIdentifierParts(string name)
		{
			using (SqlCommandBuilder builder = new SqlCommandBuilder())
			{
				return string.Join(".", name.Split('.').Select(p => p.Trim().Length == 0 ? string.Empty : builder.QuoteIdentifier(builder.UnquoteIdentifier(p.Trim()))));
			}
		}

		/// <summary>
		/// Re-reads one record through this command's own select and from clauses, limited by
		/// SQLRefetchRow to the given ID, and returns it or null.
		/// </summary>
		public DataRow RefetchRow(Guid id)
		{
			SqlCommand sqlCmd = Connection.Command();
			SqlDataReader dataReader = null;
			DataTable dataTable = new DataTable();
			DataRow currentRow = null;
			try
			{
				sqlCmd.CommandText = SQLRefetchRow(id);
				dataReader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (dataReader.HasRows)
				{
					dataTable.Load(dataReader);
					currentRow = dataTable.Rows[0];
				}
			}
			catch (Exception)
			{				
				throw new Exception($"Invalid SQL command: MetaCommand.RefetchDataRow\r\n{sqlCmd.CommandText}");
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
					dataReader = null;
				}
				sqlCmd.Dispose();
				sqlCmd = null;
				dataTable.Dispose();
				dataTable = null;
			}
			return currentRow;
		}

		/// <summary>
		/// Reads only the row-version column for one record. Returns null when the record is
		/// missing or the column is DBNull, and the column must hold binary data for the byte[]
		/// cast.
		/// </summary>
		public byte[] RefetchRowVersion(Guid id)
		{
			SqlCommand sqlCmd = Connection.Command();
			SqlDataReader dataReader = null;
			byte[] rowVersion = null;
			try
			{
				sqlCmd.CommandText = SQLRefetchRowVersion(id);
				dataReader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (dataReader.Read())
				{
					if (dataReader[this.RecordVersionField] != System.DBNull.Value)
					{
						rowVersion = (byte[])dataReader[this.RecordVersionField];
					}
				}
			}
			catch (Exception)
			{				
				throw new Exception($"Invalid SQL command: MetaCommand.RefetchRowVersion\r\n{sqlCmd.CommandText}");
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
					dataReader = null;
				}
				sqlCmd.Dispose();
				sqlCmd = null;
			}			
			return rowVersion;
		}

		public MetaCommand GetMetaCUDCommand()
		{
			SqlCommand sqlCmd = null;
			MetaCommand mq = null;
			SqlDataReader dataReader = null;

            if ( (mq = (MetaCommand)CybeVel.CommonExt.Cache.CacheExt.GetCacheObject(this.QueryID.ToString()) ) != null) {
                return mq;
            }
            else
            {
                try
                {
                    // The procedure is itself loaded by name from metadata, so the text run is
                    // SSPMetaQuery's SQLSelect with its derived parameters.
                    sqlCmd = GetSPCmdByMetaName("SSPMetaQuery", null);
                    sqlCmd.Parameters["@ParentID_FK"].Value = this.QueryID;
                    sqlCmd.Parameters["@CommandClassID_FK"].Value = IdRepository.METALIST_METACOMMANDCLASS_CUD;
                    dataReader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
                    mq = MetaCommand.GetMetaQueryProperties(dataReader);
                    CacheExt.AddMetaCommandCacheObject(this.QueryID.ToString(), mq);
                    return mq;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (dataReader != null)
                    {
                        dataReader.Close();
                        dataReader = null;
                    }
                    sqlCmd.Dispose();
                    sqlCmd = null;
                }
            }
        }        
    
		/// <summary>
		/// With RecordVersionField TStamp, UniqueTable Orders and GUIDField OrderID this gives
		/// "SELECT TStamp FROM Orders WHERE OrderID = '...'" with the ID in the quotes. Reading
		/// RecordVersionField may also build and cache SQLStatement.
		/// </summary>
		private string SQLRefetchRowVersion(Guid id)
		{
			return string.Format("SELECT {0} FROM {1} WHERE {2} = '{3}'", this.RecordVersionField, this.UniqueTable, this.GUIDField, id.ToString());
		}

		/// <summary>
		/// Works like BuildSQLstatement without grouping or ordering, but always adds a WHERE on
		/// UniqueTable.GUIDField. An existing SQLWhere is kept and ANDed; SQLWhereContext is not
		/// used.
		/// </summary>
		private string SQLRefetchRow(Guid id)
		{
			StringBuilder sb = new StringBuilder();
			if (this.CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SELECT){
				 sb.Append("SELECT ");
			}
			sb.Append(this.SQLSelect);
			if (this.SQLFrom != string.Empty)
			{
				if (sb.Length > 0)
				{
					sb.Append(" ");
				}
				sb.Append("FROM ");
				sb.Append(this.SQLFrom);
			}
			if (sb.Length > 0)
			{
				sb.Append(" ");
			}
			sb.Append("WHERE ");
			if (this.SQLWhere != string.Empty)
			{
				sb.Append(this.SQLWhere);
				sb.Append(" AND ");
			}
			// The {{{2}}} format puts braces around the ID, e.g. Orders.OrderID = '{...}'.
			sb.Append(string.Format("{0}.{1} = '{{{2}}}'", this.UniqueTable, this.GUIDField, id));
			return sb.ToString();
		}

		/// <summary>
		/// Asks the SSPMetaQueryChild procedure for the child query IDs of this QueryID and loads
		/// each one with GetMetaQueryById, one database round trip per child. The children are
		/// appended to _childQueries without clearing it first.
		/// </summary>
		public void FillChildQuery()
		{
			DataTable dataTable = new DataTable();
			MetaCommand mq = new MetaCommand();
			SqlCommand sqlCmd = null;
			SqlDataReader reader = null;
			try
			{
				sqlCmd = GetSPCmdByMetaName("SSPMetaQueryChild", null);
				sqlCmd.Parameters["@QueryID"].Value = this.QueryID;
				reader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
				dataTable.BeginLoadData();
				dataTable.Load(reader);
				dataTable.EndLoadData();
				foreach (DataRow dataRow in dataTable.Rows)
				{
					mq = GetMetaQueryById((Guid)dataRow["QueryID"]);
					_childQueries.Add(mq);
				}
			}
			catch (Exception)
			{				
				// Building this message reads SQLStatement, which builds and caches it as a side
				// effect.
				throw new Exception($"Invalid SQL command: MetaCommand.FillChildQuery()\r\n{this.SQLStatement}");
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
					reader = null;
				}
				if (sqlCmd != null)
				{
					sqlCmd.Dispose();
					sqlCmd = null;
				}
				dataTable.Dispose();
			}
		}

		/// <summary>
		/// Returns the raw result of SSPMetaQueryChildDisplay for this QueryName as a new table
		/// that the caller owns.
		/// </summary>
		public DataTable GetChildDisplayQuery()
		{
			DataTable displayTable = new DataTable();
			SqlCommand cmd = MetaCommand.GetSPCmdByMetaName("SSPMetaQueryChildDisplay",null);
			SqlDataReader reader = null;
			cmd.Parameters["@QueryName"].Value = this.QueryName;
			reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
			displayTable.BeginInit();
			displayTable.BeginLoadData();
			displayTable.Load(reader);
			displayTable.EndLoadData();
			displayTable.EndInit();
			reader.Close();
			cmd.Dispose();
			reader = null;
			cmd = null;
			return displayTable;
		}

		/// <summary>
		/// Calls ssp_PrepareGrid for this QueryName, user and language, passing the group ID, or
		/// DBNull when it is Guid.Empty. Returns true when a table was loaded; for any other group
		/// the query runs and its rows are discarded, returning false. An empty QueryName throws.
		/// </summary>
		public bool FillMetaColumns(IdRepository.METACOLUMNGROUP METACOLUMNGROUPID)
        {
            bool retVal = false;
            SqlCommand sqlCmd = Connection.Command();
            SqlDataReader sqlRdr = null;
            try{
                if (this.QueryName != string.Empty){
                    sqlCmd.CommandText = "ssp_PrepareGrid";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.AddWithValue("@QueryName", this.QueryName);
                    sqlCmd.Parameters.AddWithValue("@UserID_FK", AppManager.UserID);
                    sqlCmd.Parameters.AddWithValue("@LanguageStringID_FK", AppManager.LanguageId);
                    if (METACOLUMNGROUPID.ID == Guid.Empty)
                    {                
                       sqlCmd.Parameters.AddWithValue("@ColumnGroupID_FK",System.DBNull.Value);
                    }
                    else
                    {
                       sqlCmd.Parameters.AddWithValue("@ColumnGroupID_FK",METACOLUMNGROUPID.ID);
                    }
                    sqlRdr = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
                    // The non-short-circuit | evaluates both comparisons, but the result is the
                    // same as ||.
                    if ((IdRepository.METACOLUMNGROUP.VALUE.ID == METACOLUMNGROUPID.ID | METACOLUMNGROUPID.ID == Guid.Empty))
                    {

                        // Clear removes rows but keeps columns, so Load merges into the previous
                        // schema rather than starting fresh.
                        _metaColumns.Clear();
                        _metaColumns.BeginLoadData();
                        _metaColumns.Load(sqlRdr);
                        _metaColumns.EndLoadData();
                        retVal = true;
					}
                    else if (IdRepository.METACOLUMNGROUP.PARAMETER.ToString() == METACOLUMNGROUPID.ID.ToString())
                    {
                        _metaParams.Clear();
                        _metaParams.BeginLoadData();
                        _metaParams.Load(sqlRdr);
                        _metaParams.EndLoadData();
                        retVal = true;
                    }
                }
                else{
                    throw new Exception("QueryName is empty: MetaCommand.FillMetaColumns()");
				}                
			}
			catch (Exception ex)
			{
				retVal = false;
				throw ex;
			}
			finally{
                sqlRdr?.Close();
                sqlRdr = null;
                if (sqlCmd != null){
                    sqlCmd.Dispose();
                    sqlCmd = null;
                }
            }
			return retVal;
		}
        /// <summary>
        /// Parameterless form that always targets the value group through
        /// IdRepository.METALIST_METACOLUMNGROUPE_VALUE and fills _metaColumns. Unlike the
        /// overload, it never sends DBNull and returns nothing.
        /// </summary>
        public void FillMetaColumns()
        {
            SqlCommand sqlCmd = Connection.Command();
            SqlDataReader sqlRdr = null;
            try{
                if (this.QueryName != string.Empty){
                    sqlCmd.CommandText = "ssp_PrepareGrid";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.AddWithValue("@QueryName", this.QueryName);
                    sqlCmd.Parameters.AddWithValue("@UserID_FK", AppManager.UserID);
                    sqlCmd.Parameters.AddWithValue("@LanguageStringID_FK", AppManager.LanguageId);
                    sqlCmd.Parameters.AddWithValue("@ColumnGroupID_FK", IdRepository.METALIST_METACOLUMNGROUPE_VALUE);

                    sqlRdr = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
                    _metaColumns.Clear();
                    _metaColumns.BeginLoadData();
                    _metaColumns.Load(sqlRdr);
					_metaColumns.EndLoadData();
				}
                else{
                    throw new Exception("QueryName is empty: MetaCommand.FillMetaColumns()");
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			finally{
                sqlRdr?.Close();
                sqlRdr = null;
                if (sqlCmd != null){
                    sqlCmd.Dispose();
                    sqlCmd = null;
                }
            }
		}


		/// <summary>
		/// Fills _metaParams using METALIST_METACOLUMNGROUPE_PARAMETER. If called before MetaParams
		/// is read, the getter finds rows and skips its own load.
		/// </summary>
		public void FillMetaColumnParams()
		{
			SqlCommand sqlCmd = Connection.Command();
			SqlDataReader sqlRdr = null;
			try
			{
				if (this.QueryName != string.Empty)
				{
					sqlCmd.CommandText = "ssp_PrepareGrid";
					sqlCmd.CommandType = CommandType.StoredProcedure;
					sqlCmd.Parameters.AddWithValue("@QueryName", this.QueryName);
					sqlCmd.Parameters.AddWithValue("@UserID_FK", AppManager.UserID);
					sqlCmd.Parameters.AddWithValue("@LanguageStringID_FK", AppManager.LanguageId);
					sqlCmd.Parameters.AddWithValue("@ColumnGroupID_FK", IdRepository.METALIST_METACOLUMNGROUPE_PARAMETER);

					sqlRdr = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
					_metaParams.Clear();
					_metaParams.BeginLoadData();
					_metaParams.Load(sqlRdr);
					_metaParams.EndLoadData();
				}
				else
				{
					throw new Exception("QueryName is empty: MetaCommand.FillMetaParams()");
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				sqlRdr?.Close();
				sqlRdr = null;
				if (sqlCmd != null)
				{
					sqlCmd.Dispose();
					sqlCmd = null;
				}
			}
		}

		/// <summary>
		/// Walks the LOVTable rows. For each visible row with an LOV query, it builds a MetaLOV,
		/// records the column in the LOV dictionaries and appends it to LOVList. Each such row also
		/// loads its LOV command with GetMetaQueryById, one database call per row.
		/// </summary>
		public void GetLOV_LKP()
		{
			bool isVisible = false;
			foreach (DataRow row in this.LOVTable.Rows)
			{
				// pVisible must be numeric: nonzero means visible, and DBNull makes
				// Convert.ToInt32 throw.
				isVisible = Convert.ToInt32(row["pVisible"]) == 0 ? false : true;
				if (isVisible && !row.IsNull("LOVQueryID_FK"))
				{
					var metalov=new MetaLOV();
					metalov.LOVID = new Guid(row["LOVQueryID_FK"].ToString());
					metalov.MetaColumnNameRef = row["ColumnName"].ToString();
					metalov.MetaColumRefID = new Guid(row["ColumnID"].ToString());
					metalov.ChainingLOVID = row["SubQueryID_FK"] != DBNull.Value ? new Guid(row["SubQueryID_FK"].ToString()): Guid.Empty;
					metalov.ParentMetaCommandRefID=new Guid(row["QueryID_FK"].ToString());
					// LOVAllowSharing and pButton are unboxed straight to bool, so these columns
					// must be non-null bit values.
					metalov.Is_Chained = (bool)row["LOVAllowSharing"];
					metalov.ShowFilter = (bool)row["pButton"];

					metalov.LOVMetaQuery=MetaCommand.GetMetaQueryById(new Guid(row["LOVQueryID_FK"].ToString()));

					metalov.DefaultValue = row["pDefaultValue"] == DBNull.Value ? "" : row["pDefaultValue"].ToString();


					// For a chained LOV, finds the column whose LOV query is the chaining one and
					// records its name without @ as the filter column. A source row with
					// ColumnName @CountryID gives ChangingColumnName CountryID and ChangingFilter
					// "CountryID = ".
					if (metalov.Is_Chained && metalov.ChainingLOVID!=Guid.Empty)
					{						
						// Field<Guid?> reads DBNull as null, so rows without an LOV query never
						// match.
						DataRow sourceRow = (from myrow in LOVTable.AsEnumerable()
											 where myrow.Field<Guid?>("LOVQueryID_FK") == metalov.ChainingLOVID
											 select myrow).FirstOrDefault();
						if (sourceRow != null)
						{
							string ch = sourceRow["ColumnName"].ToString().Replace("@", "");
							metalov.ChangingColumnName = ch;
							metalov.ChangingFilter = ch + " = ";
						}
					}					

					AddToListOfLovColID(metalov.MetaColumnNameRef, metalov.MetaColumRefID);			
					AddToListOfLov(metalov.MetaColumnNameRef, metalov.LOVID);
					if (!_listOfVisibleLov.ContainsKey(metalov.MetaColumnNameRef))
					{
						_listOfVisibleLov.Add(metalov.MetaColumnNameRef, metalov.LOVID);
					}
					LOVList.Add(metalov);
				}
			}

		}

		/// <summary>
		/// Parameter-row counterpart of GetLOV_LKP. Every row with an LOV query goes into
		/// _listOfLov and _listOfLovColID whatever its visibility, while only visible rows go into
		/// _listOfVisibleLov and the reverse map _listOfLOVID. No MetaLOV objects are built.
		/// </summary>
		public void GetParamsLOV_LKP()
		{
			bool isVisible = false;
			string keyname = "";
			foreach (DataRow row in this.MetaParams.Rows)
			{
				isVisible = Convert.ToInt32(row["pVisible"]) == 0 ? false : true;
				keyname = row["ColumnName"].ToString();
				if (!row.IsNull("LOVQueryID_FK"))
				{

					Guid LOVID = new Guid(row["LOVQueryID_FK"].ToString());
					AddToListOfLovColID(keyname, new Guid(row["ColumnID"].ToString()));

					AddToListOfLov(keyname, LOVID);
					if (isVisible)
					{
						if (!_listOfVisibleLov.ContainsKey(keyname))
						{
							_listOfVisibleLov.Add(keyname, LOVID);
							// Reverse keys must be unique, so Add throws ArgumentException when
							// two visible parameters with different names share one LOV query ID.
							_listOfLOVID.Add(LOVID, keyname);
						}
					}
				}
			}
			// After this assignment, ListOfVisibleLookup and ListOfVisibleLov return the same
			// dictionary.
			_listOfVisibleLookup = _listOfVisibleLov;
		}

        /// <summary>
        /// Keeps the first ID for a column; a later call with the same key is ignored instead of
        /// overwriting or throwing.
        /// </summary>
        public void AddToListOfLookup(string keyColumn, Guid qryID){
			if (!_listOfLookup.ContainsKey(keyColumn))
			{
				_listOfLookup.Add(keyColumn, qryID);
			}
		}

		/// <summary>
		/// The first LOV ID per column wins; a duplicate key is ignored.
		/// </summary>
		public void AddToListOfLov(string keyColumn, Guid qryID)
		{
			if (!_listOfLov.ContainsKey(keyColumn))
			{
				_listOfLov.Add(keyColumn, qryID);
			}
		}

		/// <summary>
		/// The first column ID per name wins; a duplicate key is ignored.
		/// </summary>
		public void AddToListOfLovColID(string keyColumn, Guid ColumnID)
		{
			if (!_listOfLovColID.ContainsKey(keyColumn))
			{
				_listOfLovColID.Add(keyColumn, ColumnID);
			}
		}

		/// <summary>
		/// Returns QueryName, which is null on an instance that was only constructed.
		/// </summary>
		public override string ToString()
		{
			return this.QueryName;
		}

		/// <summary>
		/// Disposes ResultQuery and drops the collection references. After that, the lazy getters
		/// and Add helpers that dereference these fields throw NullReferenceException.
		/// disposedValue is set even when disposing is false, so later calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{					
					ResultQuery.Dispose();
					ResultQuery = null;
					_childQueries = null;
					DefaultParentValue = null;
					_metaColumnCaption = null;
					_metaColumns = null;
					_listOfLookup = null;
					_listOfLov = null;
					_listOfVisibleLookup = null;
					_listOfVisibleLov = null;
				}
			}
			disposedValue = true;
		}

		/// <summary>
		/// Called at the end of using blocks such as the one in GetDataById.
		/// </summary>
		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		private void MetaQuery_BeforeSql(MetaCommand mq, CancelEventArgs e)
		{
		}
	}
}
