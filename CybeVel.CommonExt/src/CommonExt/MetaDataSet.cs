/*
 * Loads a query described in metadata into a DataSet as one main table plus related child tables.
 * The query is found by name, control GUID or query GUID. The two GUID paths copy the found
 * query's name into QueryName, and all three paths then call InitData, which builds every table
 * from QueryName. An optional SQLWhere filter is ANDed onto the main query and, as an IN
 * sub-select on the main query, onto each readable child. Each table's default view takes its
 * create, update and delete rights from MetaQueryAccess, and each child is linked to its parent by
 * a DataRelation.
 */
using CybeVel.CommonExt.Base;
using System;
using System.Data;
using System.Runtime.Serialization;

namespace CybeVel.CommonExt
{
    // Metadata Dataset
    public class MetaDataSet : DataSet
    {
        /// <summary>
        /// Command found by the last Fill call; it is only checked for existence and read for its
        /// query name.
        /// </summary>
        private MetaCommand mq;
        /// <summary>
        /// Main table, kept so that child filters can sub-select its key column.
        /// </summary>
        private MetaDataTable mainDataTable;

        private string _QueryName = null;
        private Guid _ControlID = Guid.Empty;
        private Guid _QueryID = Guid.Empty;

        public MetaDataSet()
        { 
        }

        public MetaDataSet(string datasetName) : base(datasetName)
        {
        }

        public MetaDataSet(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public MetaDataSet(SerializationInfo info, StreamingContext context, bool constructSchema) : base(info, context, constructSchema)
        {
        }

        #region Property Get Set

        public string QueryName 
        {
            get { return _QueryName; }
            set { _QueryName = value; }
        }

        public Guid ControlID
        {
            get { return _ControlID; }
            set { _ControlID = value; }
        }

        public Guid QueryID
        {
            get { return _QueryID; }
            set { _QueryID = value; }
        }

        /// <summary>
        /// Extra filter ANDed onto the main query and used to restrict children; when it starts
        /// empty, InitData may overwrite it with a child's own filter.
        /// </summary>
        public string SQLWhere { get; set; }
        #endregion

        #region Standard Methods

        /// <summary>
        /// Throws when QueryName is null or names no known query; otherwise it loads the tables
        /// under that name.
        /// </summary>
        public void FillDataSetByQueryName()
        {
            // check QueryName is not null 
            if (QueryName != null)
            {
                //Fill Metadata Manager for this Dataset get mainquery
                mq = MetaCommand.GetMetaQueryByName(QueryName);

                //check if QueryName exists in Metadata
                if (mq == null)
                {
                    throw new Exception(string.Format("MetaCommand for {0} does not exist", QueryName));
                }
                InitData();
            }
            else
            {
                throw new Exception("Queryname must be initialize");
            }
        }

        public void FillDataSetByControlID()
        {
            // check ControlID is not empty 
            if (!ControlID.Equals(Guid.Empty))
            {
                //Fill Metadata Manager for this Dataset get mainquery
                mq = MetaCommand.GetMetaQueryByControlID(ControlID);

                //check if the query exists in Metadata
                if (mq == null)
                {
                    throw new Exception(string.Format("MetaCommand for MetaControl guid {0} does not exist", ControlID.ToString()));
                }
                // InitData builds its tables from QueryName, so the found name must be copied here
                // first.
                QueryName = mq.QueryName;
                InitData();
            }
            else
            {
                throw new Exception("QueryID must be initialize");
            }
        }

        public void FillDataSetByQueryID()
        {
            // check QueryID is not empty 
            if (!QueryID.Equals(Guid.Empty))
            {
                //Fill Metadata Manager for this Dataset get mainquery
                mq = MetaCommand.GetMetaQueryById(QueryID);

                //check if the query exists in Metadata
                if (mq == null)
                {
                    throw new Exception(string.Format("MetaCommand for guid {0} does not exist", QueryID.ToString()));
                }
                QueryName = mq.QueryName;
                InitData();
            }
            else
            {
                throw new Exception("QueryID must be initialize");
            }
        }

        /// <summary>
        /// QueryName must be set before this runs; the tables are added to the dataset's existing
        /// collection.
        /// </summary>
        public virtual void InitData()
        {
            string fk = "";
            MetaQueryAccess mqa = null;
            DataRelation dr;
            MetaDataTable childDataTable = null;

            try
            {
                mainDataTable = new MetaDataTable();
                mainDataTable.QueryName = QueryName;
                if (!string.IsNullOrEmpty(SQLWhere))
                {
                    mainDataTable.GetMetaCommand();
                    if (!string.IsNullOrEmpty(mainDataTable.MetaCommand.SQLWhere))
                    { mainDataTable.MetaCommand.SQLWhere += " AND "; }
                    // The command is loaded before its filter is extended. For example, a stored
                    // filter "Active=1" with SQLWhere "Region=5" becomes "Active=1 AND  Region=5";
                    // with no stored filter it becomes " Region=5".
                    mainDataTable.MetaCommand.SQLWhere += string.Format(" {0}", SQLWhere);
                }
                else
                { mainDataTable.GetMetaCommand(); }

                mainDataTable.FillBusinessApplicationData();
                mqa = new MetaQueryAccess(mainDataTable.MetaCommand.MetaQuerieCD);

                Tables.Add(mainDataTable);
                mainDataTable.DefaultView.AllowNew = mqa.AllowCreate;
                mainDataTable.DefaultView.AllowEdit = mqa.AllowUpdate;
                mainDataTable.DefaultView.AllowDelete = mqa.AllowDelete;

                // Rows are handled in the order the child query returns them, which matters
                // because each relation looks up its parent among the tables already added.
                foreach (DataRow row in mainDataTable.MetaCommand.GetChildDisplayQuery().Rows)
                {
                    // This access object only decides visibility; children that are not visible
                    // are not loaded at all.
                    mqa = new MetaQueryAccess(Convert.ToString(row["QuerieCD"]));
                    if (mqa.Visible)
                    {
                        // Rows with a negative RelationOrder are skipped, so they get no table and
                        // no relation.
                        if (Convert.ToInt32(row["RelationOrder"]) >= 0)
                        {
                            fk = row["FKColumn_Name"].ToString();
                            childDataTable = new MetaDataTable() { QueryName = row["QueryName"].ToString() };
                            childDataTable.GetMetaCommand();

                            // Replaced by the child command's own rights, which decide read
                            // filtering and the view permissions below.
                            mqa = new MetaQueryAccess(childDataTable.MetaCommand.MetaQuerieCD);
                            // Convert.ToInt16(false) is 0, so a read right of zero gives the
                            // filter "1=2", which matches no rows.
                            if (mqa.AllowRead == Convert.ToInt16(false))
                            {
                                childDataTable.MetaCommand.SQLWhere = "1=2";
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(SQLWhere))
                                {
                                    if (!string.IsNullOrEmpty(childDataTable.MetaCommand.SQLWhere))
                                    { childDataTable.MetaCommand.SQLWhere += " AND "; }
                                    // For example, with FK "OrderID" and PK "ID" this appends "
                                    // OrderID IN (<main query's sub-select of ID>)", so the child
                                    // only holds rows that belong to the filtered main rows.
                                    childDataTable.MetaCommand.SQLWhere += string.Format(" {0} IN ({1})", row["FKColumn_Name"].ToString(), mainDataTable.MetaCommand.GetSQLForSubSelect(row["PKColumn_Name"].ToString()));
                                }
                                else
                                {
                                    // SQLWhere is null or empty here. If the child has a non-empty
                                    // filter, it is copied into SQLWhere, and later visible
                                    // children in this loop then take the IN branch above.
                                    if (!string.Equals(SQLWhere, childDataTable.MetaCommand.SQLWhere, StringComparison.OrdinalIgnoreCase))
                                    { SQLWhere = childDataTable.MetaCommand.SQLWhere; } // save all
                                }
                            }

                            childDataTable.FillBusinessApplicationData();

                            Tables.Add(childDataTable);
                            childDataTable.DefaultView.AllowNew = mqa.AllowCreate;
                            childDataTable.DefaultView.AllowEdit = mqa.AllowUpdate;
                            childDataTable.DefaultView.AllowDelete = mqa.AllowDelete;

                            // The parent table is looked up by ParentQueryName, and requesting
                            // constraints adds a unique constraint on the parent key column and a
                            // foreign key constraint on the child column.
                            dr = new DataRelation(row["Relation"].ToString(), Tables[row["ParentQueryName"].ToString()].Columns[row["PKColumn_Name"].ToString()], childDataTable.Columns[fk], true);
                            Relations.Add(dr);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
