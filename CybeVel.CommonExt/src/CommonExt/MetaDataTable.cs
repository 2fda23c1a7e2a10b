/*
 * Loads the rows of a named metadata query (a MetaCommand) into this DataTable through the
 * inherited SqlDataAdapter, and writes row changes back through insert, update and delete commands
 * built from that query's child commands. A caller sets QueryName or MetaCommand, then calls
 * FillBusinessApplicationData or FillTop0. These look up the MetaCommand by name when none is
 * loaded, raise BeforeSql, fill the table, set its primary key and column defaults, and finally
 * call GetLOV_LKP. ApplyChanges assigns the adapter's commands, relays the adapter's row events
 * while Update runs, then accepts changes and can refill the table. The Command field, the adapter
 * and _metaCommand are shared across all these calls, and Dispose releases the first and last of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Xml.Serialization;
using CybeVel.CommonExt.Base;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Security.Cryptography.X509Certificates;

namespace CybeVel.CommonExt
{
    /// <summary>
    /// Descendant of the System.Data.DataTable class. This class aims to provide
    /// developers with an alternative way to manage data, and possibly remove database
    /// specific references from middle tier and client layers
    /// </summary>
    [Serializable()]
    public class MetaDataTable : ExtendedDataTable, IDisposable
    {
        #region Declarations

        /// <summary>
        /// Each constructor creates this from Connection.Command(). FillSchemaQuery, FillTop0 and
        /// FillBusinessApplicationData reuse it as the adapter's SelectCommand, and each disposes
        /// it once its fill is done.
        /// </summary>
        public Microsoft.Data.SqlClient.SqlCommand Command;

        /// <summary>
        /// Starts as a new MetaCommand, so the forwarding properties and the QueryName checks in
        /// the fill methods have an object to read before any query is looked up. GetMetaCommand
        /// and the MetaCommand setter replace it, and Dispose sets it to null.
        /// </summary>
        private MetaCommand _metaCommand = new MetaCommand();

        /// <summary>
        /// Two paths write this field: the QueryName setter, which also renames the table, and the
        /// MetaCommand setter, which does not. The parameterless GetMetaCommand looks the query up
        /// by this name.
        /// </summary>
        private string _queryName;
        /// <summary>
        /// Holds the lazily loaded column metadata read by MetaData; Dispose disposes it and sets
        /// it to null.
        /// </summary>
        private DataTable _metaData;

        private DataTable _metaParams;

        private string _QueryCD = "";
        /// <summary>
        /// These are nullable but start as Guid.Empty rather than null, so a fresh table reports an
        /// empty id, not a missing one.
        /// </summary>
        private Guid? _QueryControlID = Guid.Empty;
        private Guid? _QueryID = Guid.Empty;

        /// <summary>
        /// Subscribers are not serialized with the table, so a deserialized table starts with no
        /// handlers on any of these events.
        /// </summary>
        [field: NonSerialized()]
        private OnRowUpdatingEventHandler OnRowUpdatingEvent;
        [field: NonSerialized()]
        private OnRowUpdatedEventHandler OnRowUpdatedEvent;

        [field: NonSerialized()]
        private BeforeApplyChangesEventHandler BeforeApplyChangesEvent;
        [field: NonSerialized()]
        private AfterApplyChangesEventHandler AfterApplyChangesEvent;
        [field: NonSerialized()]
        private BeforeSqlEventHandler BeforeSqlEvent;

        /// <summary>
        /// Only the IsLoaded property reads or writes this flag; the fill methods here do not
        /// change it.
        /// </summary>
        private bool _IsLoaded = false;

        #endregion

        #region Event

        /// <summary>
        /// Handlers receive the adapter's own event arguments, which RowUpdating relays for each
        /// row while ApplyChanges runs Update.
        /// </summary>
        public delegate void OnRowUpdatingEventHandler(object sender, SqlRowUpdatingEventArgs e);

        /// <summary>
        /// The explicit accessors keep the handlers in a private field, which lets the class invoke
        /// them directly and mark them NonSerialized.
        /// </summary>
        public event OnRowUpdatingEventHandler OnRowUpdating
        {
            add { OnRowUpdatingEvent += value; }
            remove { OnRowUpdatingEvent -= value; }
        }

        public delegate void OnRowUpdatedEventHandler(object sender, SqlRowUpdatedEventArgs e);

        public event OnRowUpdatedEventHandler OnRowUpdated
        {
            add { OnRowUpdatedEvent += value; }
            remove { OnRowUpdatedEvent -= value; }
        }

        /// <summary>
        /// Raised only after an Update that affected rows and left no row errors, just before
        /// AcceptChanges.
        /// </summary>
        public delegate void BeforeApplyChangesEventHandler();

        public event BeforeApplyChangesEventHandler BeforeApplyChanges
        {
            add { BeforeApplyChangesEvent += value; }
            remove { BeforeApplyChangesEvent -= value; }
        }

        /// <summary>
        /// Raised after AcceptChanges and before the optional reload, so handlers see every row as
        /// Unchanged.
        /// </summary>
        public delegate void AfterApplyChangesEventHandler();

        public event AfterApplyChangesEventHandler AfterApplyChanges
        {
            add { AfterApplyChangesEvent += value; }
            remove { AfterApplyChangesEvent -= value; }
        }
        /// <summary>
        /// Handlers get the MetaCommand before the fill methods read its SQL text, so changes they
        /// make to it reach the statement that runs.
        /// </summary>
        public delegate void BeforeSqlEventHandler(MetaCommand mq, CancelEventArgs e);
        public event BeforeSqlEventHandler BeforeSql
        {
            add { BeforeSqlEvent += value; }
            remove { BeforeSqlEvent -= value; }
        }
        
        #endregion

        #region Constructors

        public MetaDataTable()
        {
            this.Command = Connection.Command();
        }

        public MetaDataTable(SqlDataAdapter adapter)
            : base(adapter)
        {
            this.Command = Connection.Command();
        }

        public MetaDataTable(SqlDataAdapter adapter, string command)
            : base(adapter, command)
        {
            this.Command = Connection.Command();
        }

        public MetaDataTable(string tableName)
            : base(tableName)
        {
            this.Command = Connection.Command();
        }

        public MetaDataTable(string tableName, string tableNamespace)
            : base(tableName, tableNamespace)
        {
            this.Command = Connection.Command();
        }

        /// <summary>
        /// The deserialization constructor also gets a new Command from Connection, so a table
        /// rebuilt from a stream can run queries again.
        /// </summary>
        protected MetaDataTable(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.Command = Connection.Command();
        }
        #endregion

        

        #region Properties

        /// <summary>
        /// This property and the ones below it forward to the current MetaCommand, so they reflect
        /// whichever command was last assigned or looked up. After Dispose they read a null
        /// MetaCommand.
        /// </summary>
        public bool HasLookup
        {
            get
            {
                return this.MetaCommand.HasLookup;
            }
        }

        public string GUIDField
        {
            get
            {
                return this.MetaCommand.GUIDField;
            }
        }

        public bool HasLov
        {
            get
            {
                return this.MetaCommand.HasLov;
            }
        }

        public Dictionary<string, Guid> ListOfLookup
        {
            get
            {
                return this.MetaCommand.ListOfLookup;
            }
        }
        
        public Dictionary<string, Guid> ListOfVisibleLookup
        {
            get
            {
                return this.MetaCommand.ListOfVisibleLookup;
            }
        }

        public Dictionary<string, Guid> ListOfLov
        {
            get
            {
                return this.MetaCommand.ListOfLov;
            }
        }
        
        public Dictionary<string, Guid> ListOfVisibleLov
        {
            get
            {
                return this.MetaCommand.ListOfVisibleLov;
            }
        }


        public MetaCommand MetaCommand
        {
            get
            {
                return _metaCommand;
            }
            set
            {
                // A null value is ignored, so the current command and the copied fields are kept.
                if (value != null)
                {
                    _metaCommand = value;
                    // Writes the backing field directly, so TableName is not changed here, unlike
                    // the QueryName setter.
                    this._queryName = _metaCommand.QueryName;
                    // The code and control id are copied only here; the GetMetaCommand overloads
                    // assign _metaCommand without updating them.
                    QueryCD = _metaCommand.MetaQuerieCD;
                    QueryControlID = _metaCommand.MetaControlID;
                }

            }
        }

        public DataTable MetaData
        {
            get
            {
                // The first read fills the column metadata of the VALUE group and caches it. Later
                // reads return the cache, even after the MetaCommand is replaced, unless the
                // setter is first given null.
                if (_metaData == null)
                {
                    this.MetaCommand.FillMetaColumns(IdRepository.METACOLUMNGROUP.VALUE);
                    _metaData = this.MetaCommand.MetaColumns;
                }
                return _metaData;
            }
            set { _metaData = value; }
        }

        public DataTable MetaParams
        {
            get
            {
                // Loaded once in the same way as MetaData; assigning null forces the next read to
                // fetch the parameters again.
                if (_metaParams == null)
                {
                    this.MetaCommand.FillMetaColumnParams();

                    _metaParams = this.MetaCommand.MetaParams;
                }
                return _metaParams;
            }
            set { _metaParams = value; }
        }

        public string QueryName
        {
            get { return _queryName; }
            set
            {
                _queryName = value;
                // Keeping TableName equal to the query name means adapter fills and serialization
                // use that name for the table.
                this.TableName = _queryName;
            }
        }

        public string QueryCD
        {
            get { return _QueryCD; }
            set { _QueryCD = value; }
        }

        
        public Guid? QueryControlID
        {
            get { return _QueryControlID; }
            set { _QueryControlID = value; }
        }

        public Guid? QueryID
        {
            get { return _QueryID; }
            set { _QueryID = value; }
        }

        public bool IsLoaded
        {
            get
            {
                return _IsLoaded;
            }
            set
            {
                _IsLoaded = value;
            }
        }
        #endregion

        #region Standard Methods

        /// <summary>
        /// Get record from DataTable
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataRow GetFromTable(Guid id)
        {
            // Rows.Find looks up by the primary key set in FillTop0 or
            // FillBusinessApplicationData. It returns null when no row matches and throws
            // MissingPrimaryKeyException if no key has been set.
            return this.Rows.Find(id);
        }

        public void OnBeforeSql(MetaCommand mq)
        {
            // Cancel starts false, and this method does not read it after the handlers return.
            CancelEventArgs e = new CancelEventArgs(false);  // Default is false
            if (BeforeSqlEvent != null)
            {
                BeforeSqlEvent(mq, e);
            }
        }

        /// <summary>
        /// Runs the MetaCommand's SQLStatement on a command the caller supplies and keeps owning.
        /// Unlike FillBusinessApplicationData, it sets no primary key and no column defaults before
        /// calling GetLOV_LKP.
        /// </summary>
        public void FillResultQuery(SqlCommand SqlCmd)
        {
            SqlCmd.CommandText = MetaCommand.SQLStatement;
            this.Adapter.SelectCommand = SqlCmd;
            Adapter.Fill(this);
            MetaCommand.GetLOV_LKP();
        }

        /// <summary>
        /// Query metadata source
        /// </summary>
        public void FillSchemaQuery()
        {
            // Nothing is done when the current MetaCommand has no QueryName.
            if (!string.IsNullOrEmpty(this.MetaCommand.QueryName))
            {
                // A command whose CommandTypeID is the stored-procedure id runs as a procedure;
                // any other id runs as plain text.
                if (this.MetaCommand.CommandTypeID.Equals(IdRepository.METALIST_METACOMMANDTYPE_SP))
                {
                    Command.CommandType = CommandType.StoredProcedure;
                } else {
                    Command.CommandType = CommandType.Text;
                }
                Command.CommandText = MetaCommand.SQLStatement;
                this.Adapter.SelectCommand = this.Command;

                // SchemaType.Source reads the columns and the key and constraint details as the
                // source reports them, without loading rows.
                this.Adapter.FillSchema(this, SchemaType.Source);
                Command.Dispose();
            }
        }

        /// <summary>
        /// Follows the same steps as FillBusinessApplicationData, but uses SQLStatementTop0 in
        /// place of SQLStatement and closes the command's connection after the fill.
        /// </summary>
        public void FillTop0()
        {
            // The query is looked up by _queryName only when the current MetaCommand has no name;
            // an already loaded command is used as it is.
            if (string.IsNullOrEmpty(this.MetaCommand.QueryName))
                this.GetMetaCommand();
            // This is false only when GetMetaCommand has just assigned null.
            if (this.MetaCommand != null)
            {
                try
                {
                    this.OnBeforeSql(this.MetaCommand);
                    Command.CommandText = MetaCommand.SQLStatementTop0;
                    Adapter.SelectCommand = Command;
                    Adapter.Fill(this);
                    Command.Connection.Close();
                    // The table name is set after the fill, so it follows the MetaCommand's own
                    // QueryName.
                    this.TableName = this.MetaCommand.QueryName;

                    if (!string.IsNullOrEmpty(this.MetaCommand.GUIDField))
                    {
                        if (this.Columns.Contains(this.MetaCommand.GUIDField))
                        {
                            // For every category other than CFLOV and CFDISPLAY, GUIDField becomes
                            // the primary key; those two categories use PKColumn_Name instead. In
                            // both cases GUIDField must be a result column, or the exception below
                            // is thrown.
                            if (!(this.MetaCommand.CommandCategoryID.Equals(IdRepository.METALIST_METACOMMANDCATEGORIE_CFLOV) || this.MetaCommand.CommandCategoryID.Equals(IdRepository.METALIST_METACOMMANDCATEGORIE_CFDISPLAY)))
                            {
                                this.PrimaryKey = new DataColumn[] { Columns[this.MetaCommand.GUIDField] };
                            }
                            else if ((this.MetaCommand.CommandCategoryID.Equals(IdRepository.METALIST_METACOMMANDCATEGORIE_CFLOV) || this.MetaCommand.CommandCategoryID.Equals(IdRepository.METALIST_METACOMMANDCATEGORIE_CFDISPLAY)))
                            {
                                this.PrimaryKey = new DataColumn[] { Columns[this.MetaCommand.PKColumn_Name] };
                            }
                            this.Columns[this.MetaCommand.GUIDField].AllowDBNull = true;
                        }
                        else
                        {
                            throw new Exception(string.Format("GUIDFIeld {0}, Does Not Exist In Your MetaCommand Select Statement", this.MetaCommand.GUIDField));
                        }
                    }

                    // Lifting the null and unique rules means rows added on the client are not
                    // rejected for a missing or repeated value in these columns.
                    if (this.Columns.Contains("RecordVersion"))
                    {
                        this.Columns["RecordVersion"].AllowDBNull = true;
                        this.Columns["RecordVersion"].Unique = false;
                    }
                    if (this.Columns.Contains("TStamp"))
                    {
                        this.Columns["TStamp"].AllowDBNull = true;
                        this.Columns["TStamp"].Unique = false;
                    }
                    if (this.Columns.Contains("LUpd_UId"))
                    {
                        // Default values are fixed here, when the fill runs. A table filled at
                        // time T gives every row added later T in the date columns and the user
                        // name current at T.
                        this.Columns["LUpd_UId"].DefaultValue = AppManager.UserName;
                    }
                    if (this.Columns.Contains("Crtd_UId"))
                    {
                        this.Columns["Crtd_UId"].DefaultValue = AppManager.UserName;
                    }
                    if (this.Columns.Contains("LUpd_DT"))
                    {
                        this.Columns["LUpd_DT"].DefaultValue = System.DateTime.Now;
                    }
                    if (this.Columns.Contains("Crtd_DT"))
                    {
                        this.Columns["Crtd_DT"].DefaultValue = System.DateTime.Now;
                    }
                    this.MetaCommand.GetLOV_LKP();
                }
                catch (Exception ex)
                {
                    // Any failure in the steps above, including the missing GUIDField, is replaced
                    // by a new Exception naming the QueryName; only the original message text is
                    // kept.
                    throw new Exception(string.Format("Query error MetaDataTable.FillBusinessApplicationData(){0}{1}{0}MetaCommand: {2}", "\r\n", ex.Message, QueryName));
                }
                finally
                {
                    // Runs on success and on failure, so Command is disposed after every call that
                    // reaches the try block.
                    Command.Dispose();
                }
            }
            else
            {
                throw new Exception(string.Format("Command is not Define: MetaDataTable.FillBusinessApplicationData(){0}MetaCommand: {1}", "\r\n", QueryName));
            }

        }

        public void FillBusinessApplicationData()
        {
            if (string.IsNullOrEmpty(this.MetaCommand.QueryName))
                this.GetMetaCommand();
            if (this.MetaCommand != null)
            {
                try
                {
                    // The BeforeSql handlers run before SQLStatement is read on the next line.
                    this.OnBeforeSql(this.MetaCommand);
                    Command.CommandText = MetaCommand.SQLStatement;
                    Adapter.SelectCommand = Command;
                    // Fill merges rows by primary key once a key exists. The first fill appends,
                    // because the key is only set after it; refills update matching rows in place.
                    Adapter.Fill(this);
                    this.TableName = this.MetaCommand.QueryName;

                    if (!string.IsNullOrEmpty(this.MetaCommand.GUIDField))
                    {
                        if (this.Columns.Contains(this.MetaCommand.GUIDField))
                        {
                            if (!(this.MetaCommand.CommandCategoryID.Equals(IdRepository.METALIST_METACOMMANDCATEGORIE_CFLOV) || this.MetaCommand.CommandCategoryID.Equals(IdRepository.METALIST_METACOMMANDCATEGORIE_CFDISPLAY)))
                            {
                                this.PrimaryKey = new DataColumn[] { Columns[this.MetaCommand.GUIDField] };
                            }
                            else if ((this.MetaCommand.CommandCategoryID.Equals(IdRepository.METALIST_METACOMMANDCATEGORIE_CFLOV) || this.MetaCommand.CommandCategoryID.Equals(IdRepository.METALIST_METACOMMANDCATEGORIE_CFDISPLAY)))
                            {
                                this.PrimaryKey = new DataColumn[] { Columns[this.MetaCommand.PKColumn_Name] };
                            }
                            this.Columns[this.MetaCommand.GUIDField].AllowDBNull = true;
                        }
                        else
                        {
                            throw new Exception(string.Format("GUIDFIeld {0}, Does Not Exist In Your MetaCommand Select Statement", this.MetaCommand.GUIDField));
                        }
                    }

                    if (this.Columns.Contains("RecordVersion"))
                    {
                        this.Columns["RecordVersion"].AllowDBNull = true;
                        this.Columns["RecordVersion"].Unique = false;
                    }
                    if (this.Columns.Contains("TStamp"))
                    {
                        this.Columns["TStamp"].AllowDBNull = true;
                        this.Columns["TStamp"].Unique = false;
                    }
                    if (this.Columns.Contains("LUpd_UId"))
                    {
                        this.Columns["LUpd_UId"].DefaultValue = AppManager.UserName;
                    }
                    if (this.Columns.Contains("Crtd_UId"))
                    {
                        this.Columns["Crtd_UId"].DefaultValue = AppManager.UserName;
                    }
                    if (this.Columns.Contains("LUpd_DT"))
                    {
                        this.Columns["LUpd_DT"].DefaultValue = System.DateTime.Now;
                    }
                    if (this.Columns.Contains("Crtd_DT"))
                    {
                        this.Columns["Crtd_DT"].DefaultValue = System.DateTime.Now;
                    }
                    this.MetaCommand.GetLOV_LKP();
                }
                catch (Exception ex)
                {
                    // Unlike FillTop0, the original exception is kept as InnerException.
                    throw new Exception(string.Format("Query error MetaDataTable.FillBusinessApplicationData(){0}{1}{0}MetaCommand: {2}", "\r\n", ex.Message, QueryName),ex);
                }
                finally
                {
                    Command.Dispose();
                }
            }
            else
            {
                throw new Exception(string.Format("Command is not Define: MetaDataTable.FillBusinessApplicationData(){0}MetaCommand: {1}", "\r\n", QueryName));
            }

        }

        /// <summary>
        /// Picks the adapter's delete, update and insert commands from the child queries by their
        /// CommandClassID. When two children share a class, the later one wins. A CUD-class child
        /// is handed to BuildCUDCommands instead.
        /// </summary>
        private void AssignAdapterCommandForCUD()
        {
            foreach (MetaCommand q in this.MetaCommand.ChildQueries)
            {
                if (q.CommandClassID.Equals(IdRepository.METALIST_METACOMMANDCLASS_DELETE))
                {
                    this.Adapter.DeleteCommand = MetaCommand.GetSPCmdByMeta(q, true);                    
                }
                else if (q.CommandClassID.Equals(IdRepository.METALIST_METACOMMANDCLASS_UPDATE))
                {
                    this.Adapter.UpdateCommand = MetaCommand.GetSPCmdByMeta(q, true);
                }
                else if (q.CommandClassID.Equals(IdRepository.METALIST_METACOMMANDCLASS_CREATE))
                {
                    this.Adapter.InsertCommand = MetaCommand.GetSPCmdByMeta(q, true);
                }
                //if query is using the CUDClass you have to recall assigning the cud to all child queries
                else if (q.CommandClassID.Equals(IdRepository.METALIST_METACOMMANDCLASS_CUD))
                {
                    this.BuildCUDCommands(q);
                }
            }
            // When only one of insert or update was found, the other is set to a clone of it. For
            // example, a lone CREATE child gives InsertCommand, and UpdateCommand becomes its
            // clone; DeleteCommand is left as it was.
            if (this.Adapter.UpdateCommand == null)
            {
                if (this.Adapter.InsertCommand != null)
                {
                    this.Adapter.UpdateCommand = this.Adapter.InsertCommand.Clone();
                }
            }
            // This check runs after the one above, so a lone UPDATE child likewise yields a cloned
            // InsertCommand.
            if (this.Adapter.InsertCommand == null)
            {
                if (this.Adapter.UpdateCommand != null)
                {
                    this.Adapter.InsertCommand = this.Adapter.UpdateCommand.Clone();
                }
            }

        }

        /// <summary>
        /// Relays the adapter's RowUpdating event to OnRowUpdating subscribers, passing the adapter
        /// as sender.
        /// </summary>
        private void RowUpdating(object sender, SqlRowUpdatingEventArgs e)
        {
            if (OnRowUpdatingEvent != null)
            {
                OnRowUpdatingEvent(sender, e);
            }
        }

        private void RowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
            if (OnRowUpdatedEvent != null)
            {
                OnRowUpdatedEvent(sender, e);
            }
        }

        #region "Disposing"
        private bool disposedValue = false;
        protected override void Dispose(bool disposing)
        {
            // The base table is disposed on every call; the checks below make the fields here
            // released only once.
            base.Dispose(disposing);
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    //dispose managed state
                    if (this.Command != null) this.Command.Dispose();
                    if (this._metaData != null) this._metaData.Dispose();
                    if (this._metaCommand != null) this._metaCommand.Dispose();
                    //set large fields to null
                    this.Command = null;
                    this._metaData = null;
                    this._metaCommand = null;
                }
            }
            this.disposedValue = true;
        }
        #region " IDisposable Support "
        /// <summary>
        /// Because the class lists IDisposable itself, calls through the interface map to this
        /// method rather than to the inherited Dispose.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
        #endregion


        public void GetMetaCommand()
        {
            // These overloads write the backing field directly, so QueryCD, QueryControlID and the
            // cached MetaData and MetaParams keep their earlier values.
            _metaCommand = MetaCommand.GetMetaQueryByName(this._queryName);
        }

        public void GetMetaCommand(string metaQueryName)
        {
            _metaCommand = MetaCommand.GetMetaQueryByName(metaQueryName);
        }

        public void GetMetaCommand(Guid metaQueryID)
        {
            _metaCommand = MetaCommand.GetMetaQueryById(metaQueryID);
        }

        public void FillBusinessApplicationData(string queryName)
        {
            // The setter renames the table, but the fill below looks the query up again only when
            // the current MetaCommand has no QueryName.
            QueryName = queryName;
            FillBusinessApplicationData();
        }

        /// <summary>
        /// Apply changes to the database tables via SPs
        /// </summary>
        /// <param name="continueUpdateOnError"></param>
        /// <param name="dtTable"></param>
        /// <param name="reload"></param>
        /// <returns></returns>
        public int ApplyChanges(bool continueUpdateOnError = true, DataTable dtTable = null, bool reload = true)
        {
            int rowsAffected = 0;

            // A query whose own class is CUD builds its commands from itself; any other query
            // takes them from its child queries.
            if (this.MetaCommand.CommandClassID.Equals(IdRepository.METALIST_METACOMMANDCLASS_CUD))
            {
                BuildCUDCommands(this.MetaCommand);
            }
            else
            {
                AssignAdapterCommandForCUD();
            }
            // The condition holds when at least one of the three commands is set, and the relays
            // are attached only then.
            if (!(this.Adapter.UpdateCommand == null && this.Adapter.DeleteCommand == null) || this.Adapter.InsertCommand != null)
            {
                // The same condition is checked again after Update, so handlers added here are
                // removed before the method returns normally.
                Adapter.RowUpdated += new SqlRowUpdatedEventHandler(RowUpdated);
                Adapter.RowUpdating += new SqlRowUpdatingEventHandler(RowUpdating);
            }


            // With true, a refused row gets its error set and Update goes on to the next row; with
            // false, the first refused row makes Update throw.
            Adapter.ContinueUpdateOnError = continueUpdateOnError;
            if ((dtTable != null))
            {
                rowsAffected = Adapter.Update(dtTable);
            }
            else
            {
                rowsAffected = Adapter.Update(this);
            }
            // A row the database refused keeps its edits and its error; the saved rows were
            // already accepted by the adapter.
            if (rowsAffected > 0 && !HasErrors)
            {
                if (BeforeApplyChangesEvent != null)
                {
                    BeforeApplyChangesEvent();
                }
                AcceptChanges();
                if (AfterApplyChangesEvent != null)
                {
                    AfterApplyChangesEvent();
                }
                if (reload)
                {
                    // Refills through the adapter's current SelectCommand. With a primary key
                    // already set, fetched rows update matching rows in place rather than adding
                    // duplicates.
                    Adapter.Fill(this);
                }
            }
            if (!(this.Adapter.UpdateCommand == null && this.Adapter.DeleteCommand == null) || this.Adapter.InsertCommand != null)
            {
                // Removing a new delegate built from the same method and target detaches the one
                // added earlier, because delegates compare equal by target and method.
                Adapter.RowUpdated -= new SqlRowUpdatedEventHandler(RowUpdated);
                Adapter.RowUpdating -= new SqlRowUpdatingEventHandler(RowUpdating);
            }

            return rowsAffected;
        }
    }

}
