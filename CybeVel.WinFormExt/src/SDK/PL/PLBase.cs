using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Data.SqlClient;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;

namespace SystemBOXSDK.PL
{
    /// <summary>
    /// The PL kinds that PLBase.CreateInstanceOf can build by name.
    /// </summary>
    public enum PLTypeOf
    {
        Void_PL,
        EntryForm_PL
    }

    /// <summary>
    /// Process layer of one meta query: loads the query's rows (with its child queries) into a
    /// MetaDataSet, gives new rows their defaults, validates rows and saves the changes back.
    /// The data set can be loaded again after Dispose, so one PL may serve several grids in turn.
    /// Subclasses add the defaults, checks and export/import of their own data.
    /// </summary>
    public abstract class PLBase : IDisposable
    {
        private const string RequiredValue = "Value required";

        protected PLBase(string queryName)
        {
            QueryName = queryName;
        }

        /// <summary>Name of the meta query the PL loads.</summary>
        public string QueryName { get; set; }

        /// <summary>Extra condition on the main query (SQL text, as in MetaDataSet.SQLWhere).</summary>
        public string SQLWhere { get; set; }

        /// <summary>When set, only the record with this key (the query's GUIDField) is loaded.</summary>
        public Guid ID { get; set; }

        public MetaDataSet Dataset { get; private set; }

        /// <summary>The main query's table, the first table of Dataset.</summary>
        public MetaDataTable MetaDataTable { get; private set; }

        public static PLBase CreateInstanceOf(PLTypeOf plType, string queryName)
        {
            switch (plType)
            {
                case PLTypeOf.EntryForm_PL:
                    return new EntryForm_PL(queryName);
                default:
                    return new Void_PL(queryName);
            }
        }

        public void InitData()
        {
            InitData(true);
        }

        /// <summary>
        /// Loads the main query filtered by SQLWhere and ID; with withChild, also its child queries
        /// (the rows belonging to the loaded main rows) and their relations.
        /// </summary>
        public virtual void InitData(bool withChild)
        {
            ReleaseData();
            string where = SQLWhere;
            if (ID != Guid.Empty)
            {
                using (MetaCommand mq = MetaCommand.GetMetaQueryByName(QueryName))
                {
                    string idFilter = string.Format("{0} = '{1}'", mq.GUIDField, ID);
                    where = string.IsNullOrWhiteSpace(where) ? idFilter : string.Format("({0}) AND {1}", where, idFilter);
                }
            }

            Dataset = new MetaDataSet(QueryName) { QueryName = QueryName, SQLWhere = where };
            if (withChild)
            {
                Dataset.FillDataSetByQueryName();
                MetaDataTable = (MetaDataTable)Dataset.Tables[0];
            }
            else
            {
                MetaDataTable = new MetaDataTable() { QueryName = QueryName };
                MetaDataTable.GetMetaCommand();
                if (!string.IsNullOrWhiteSpace(where))
                {
                    if (!string.IsNullOrEmpty(MetaDataTable.MetaCommand.SQLWhere))
                    { MetaDataTable.MetaCommand.SQLWhere += " AND "; }
                    MetaDataTable.MetaCommand.SQLWhere += string.Format(" {0}", where);
                }
                MetaDataTable.FillBusinessApplicationData();
                Dataset.Tables.Add(MetaDataTable);
            }
            foreach (MetaDataTable table in Dataset.Tables.OfType<MetaDataTable>())
            {
                table.OnRowUpdated += OnRowUpdated;
            }
        }

        /// <summary>
        /// Defaults of a new row (of the main table or of a child table): a new key when the key
        /// column is empty. The audit columns get their defaults from the table itself.
        /// </summary>
        public virtual void NewRecord(DataRow row)
        {
            string keyField = (row.Table as MetaDataTable ?? MetaDataTable)?.GUIDField;
            if (!string.IsNullOrEmpty(keyField) && row.Table.Columns.Contains(keyField) && row.IsNull(keyField))
            {
                row[keyField] = Guid.NewGuid();
            }
        }

        /// <summary>A new right grants nothing until it is ticked: the empty rights of the row become false.</summary>
        protected static void NoRights(DataRow row)
        {
            foreach (string right in new[] { "AllowAll", "AllowCreate", "AllowRead", "AllowUpdate", "AllowDelete" })
            {
                if (row.Table.Columns.Contains(right) && row.IsNull(right))
                {
                    row[right] = false;
                }
            }
        }

        /// <summary>
        /// Marks each required column (not AllowDBNull) that is empty, and clears that mark once
        /// the column has a value. Errors set by others stay.
        /// </summary>
        public virtual void ValidateRow(DataRow row)
        {
            foreach (DataColumn column in row.Table.Columns)
            {
                if (!column.AllowDBNull && row.IsNull(column))
                {
                    row.SetColumnError(column, RequiredValue);
                }
                else if (row.GetColumnError(column) == RequiredValue)
                {
                    row.SetColumnError(column, string.Empty);
                }
            }
        }

        /// <summary>
        /// Called for every row sent to the database: a row that failed keeps the error text, so
        /// the grid shows which row was refused.
        /// </summary>
        public virtual void OnRowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
            if (e.Status == UpdateStatus.ErrorsOccurred && e.Row != null && e.Errors != null)
            {
                e.Row.RowError = e.Errors.Message;
            }
        }

        /// <summary>
        /// Validates the new and changed rows, then saves every table of the data set (main table
        /// first). Returns false, saving nothing, when a row holds errors. A database failure is
        /// thrown with the failing table named and the original exception (e.g.
        /// DBConcurrencyException) as inner exception.
        /// </summary>
        public virtual bool Save()
        {
            foreach (DataTable table in Dataset.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                    {
                        ValidateRow(row);
                    }
                }
            }
            if (Dataset.HasErrors)
            {
                return false;
            }
            foreach (MetaDataTable table in Dataset.Tables.OfType<MetaDataTable>())
            {
                if (table.GetChanges() == null)
                {
                    continue;
                }
                try
                {
                    table.ApplyChanges(false);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Save of {0} failed: {1}", table.TableName, ex.Message), ex);
                }
            }
            return true;
        }

        public void Dispose()
        {
            ReleaseData();
        }

        private void ReleaseData()
        {
            if (Dataset != null)
            {
                foreach (MetaDataTable table in Dataset.Tables.OfType<MetaDataTable>())
                {
                    table.OnRowUpdated -= OnRowUpdated;
                }
                Dataset.Dispose();
            }
            Dataset = null;
            MetaDataTable = null;
        }

        #region Export / import of rows as DataSet XML

        /// <summary>
        /// Writes the record with the given key and its child rows, as loaded by the PL, to a
        /// DataSet XML file with its schema.
        /// </summary>
        protected static bool ExportToFile(PLBase pl, Guid id, string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                WriteRows(pl, id, stream);
            }
            return true;
        }

        /// <summary>
        /// Reads a DataSet XML file written by ExportToFile into the PL's query (see ImportRows).
        /// </summary>
        protected internal static int ImportFromFile(PLBase pl, string fileName, MissingSchemaAction missingSchemaAction = MissingSchemaAction.Add, string parentColumn = null)
        {
            DataSet source = new DataSet();
            source.ReadXml(fileName, XmlReadMode.ReadSchema);
            return ImportRows(pl, source, missingSchemaAction, parentColumn);
        }

        /// <summary>
        /// Copies the record with the given key and its child rows from the current database to the
        /// bypass (master) database of AppManager.ByPassConnectionString. createPL makes a PL of the
        /// same query for each side.
        /// </summary>
        protected static bool ExportToMaster(Func<PLBase> createPL, Guid id)
        {
            DataSet rows = new DataSet();
            using (MemoryStream stream = new MemoryStream())
            {
                using (PLBase source = createPL())
                {
                    WriteRows(source, id, stream);
                }
                stream.Position = 0;
                rows.ReadXml(stream, XmlReadMode.ReadSchema);
            }

            bool bypass = AppManager.BypassConnection;
            AppManager.BypassConnection = true;
            try
            {
                // Connection.Command() works on the connection last built by Connection.Db.
                SqlConnection masterConnection = Connection.Db;
                using (PLBase master = createPL())
                {
                    ImportRows(master, rows, MissingSchemaAction.Add);
                }
            }
            finally
            {
                AppManager.BypassConnection = bypass;
                SqlConnection connection = Connection.Db;
            }
            return true;
        }

        private static void WriteRows(PLBase pl, Guid id, Stream stream)
        {
            pl.ID = id;
            pl.InitData(true);
            pl.Dataset.WriteXml(stream, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Adds or updates the PL's rows from the tables of source that the PL's data set holds
        /// (same table names), matching rows by primary key. A new row is merged with
        /// missingSchemaAction; an existing one takes the differing values but keeps its own row
        /// version, so the update is checked against the database's current row. With parentColumn,
        /// rows whose parent is in the same table are written after that parent. Returns the
        /// number of rows added or changed (0: already up to date); a failed save throws.
        /// </summary>
        protected static int ImportRows(PLBase pl, DataSet source, MissingSchemaAction missingSchemaAction, string parentColumn = null)
        {
            if (source.Tables.Count == 0)
            {
                return 0;
            }
            DataTable main = source.Tables.Contains(pl.QueryName) ? source.Tables[pl.QueryName] : source.Tables[0];
            if (main.Rows.Count == 0 || main.PrimaryKey.Length != 1)
            {
                return 0;
            }
            string keyColumn = main.PrimaryKey[0].ColumnName;
            pl.SQLWhere = string.Format("{0} IN ({1})", keyColumn, string.Join(",", main.Rows.Cast<DataRow>().Select(r => string.Format("'{0}'", (Guid)r[keyColumn]))));
            pl.InitData(true);

            int count = 0;
            foreach (DataTable target in pl.Dataset.Tables)
            {
                if (source.Tables.Contains(target.TableName) && source.Tables[target.TableName].PrimaryKey.Length == 1)
                {
                    count += MergeRows(source.Tables[target.TableName], target, missingSchemaAction, parentColumn);
                }
            }
            if (count > 0 && !pl.Save())
            {
                DataRow failed = pl.Dataset.Tables.Cast<DataTable>().SelectMany(t => t.GetErrors()).First();
                throw new Exception(string.Format("{0}: {1}", failed.Table.TableName, failed.RowError + string.Join(" ", failed.GetColumnsInError().Select(c => c.ColumnName + " " + failed.GetColumnError(c)))));
            }
            return count;
        }

        private static int MergeRows(DataTable source, DataTable target, MissingSchemaAction missingSchemaAction, string parentColumn)
        {
            string keyColumn = source.PrimaryKey[0].ColumnName;
            DataTable newRows = source.Clone();
            int count = 0;
            foreach (DataRow row in OrderParentsFirst(source, keyColumn, parentColumn))
            {
                DataRow existing = target.Select().FirstOrDefault(r => Equals(r[keyColumn], row[keyColumn]));
                if (existing == null)
                {
                    newRows.ImportRow(row);
                    count++;
                    continue;
                }
                bool changed = false;
                foreach (DataColumn column in source.Columns)
                {
                    if (IsRowVersion(column.ColumnName) || !target.Columns.Contains(column.ColumnName))
                    {
                        continue;
                    }
                    if (!StructuralComparisons.StructuralEqualityComparer.Equals(existing[column.ColumnName], row[column]))
                    {
                        existing[column.ColumnName] = row[column];
                        changed = true;
                    }
                }
                if (changed)
                {
                    count++;
                }
            }
            if (newRows.Rows.Count > 0)
            {
                foreach (DataColumn column in newRows.Columns.Cast<DataColumn>().Where(c => IsRowVersion(c.ColumnName)).ToList())
                {
                    newRows.Columns.Remove(column);
                }
                newRows.AcceptChanges();
                foreach (DataRow row in newRows.Rows)
                {
                    row.SetAdded();
                }
                target.Merge(newRows, false, missingSchemaAction);
            }
            return count;
        }

        private static IEnumerable<DataRow> OrderParentsFirst(DataTable table, string keyColumn, string parentColumn)
        {
            List<DataRow> pending = table.Rows.Cast<DataRow>().ToList();
            if (string.IsNullOrEmpty(parentColumn) || !table.Columns.Contains(parentColumn))
            {
                return pending;
            }
            List<DataRow> ordered = new List<DataRow>();
            while (pending.Count > 0)
            {
                List<DataRow> ready = pending.Where(r => !pending.Any(p => p != r && Equals(p[keyColumn], r[parentColumn]))).ToList();
                if (ready.Count == 0)
                {
                    ready = pending;
                }
                ordered.AddRange(ready);
                pending = pending.Except(ready).ToList();
            }
            return ordered;
        }

        private static bool IsRowVersion(string columnName)
        {
            return columnName == "RecordVersion" || columnName == "TStamp";
        }
        #endregion
    }
}
