using System.Collections.Generic;
namespace CybeVel.CommonExt


{
    /// <summary>
    /// Table metadata: a name plus its columns.
    /// </summary>
    public class DataBaseTable
    {
        // Database Table & column metadata as read from a schema from the database
        private string _tableName;
        private string _classNamespace;

        #region Constructor
        /// <summary>
        /// This constructor leaves TableColumnsList null; only the name constructor creates an
        /// empty list.
        /// </summary>
        public DataBaseTable()
        {
        }
        public DataBaseTable(string aTableName)
        {
            this.TableName = aTableName;
            this.TableColumnsList = new List<DataBaseTableColumn>();
        }
        #endregion

        #region Properties
        public string TableName
        {
            get
            {
                // The "" start value is overwritten, so the getter returns null while no name is
                // set.
                string functionReturnValue = "";
                functionReturnValue = _tableName;
                return functionReturnValue;
            }
            set
            {
                _tableName = value;
            }
        }
        /// <summary>
        /// No constructor sets this, so it stays null until assigned.
        /// </summary>
        public string ClassNamespace
        {
            get
            {
                string functionReturnValue = "";
                functionReturnValue = _classNamespace;
                return functionReturnValue;
            }
            set
            {
                _classNamespace = value;
            }
        }
        public List<DataBaseTableColumn> TableColumnsList
        {
            get
            {
                List<DataBaseTableColumn> functionReturnValue = null;
                functionReturnValue = aTableColumnList;
                return functionReturnValue;
            }
            set
            {
                aTableColumnList = value;
            }
        }

        #endregion

        #region Private attributes
        private List<DataBaseTableColumn> aTableColumnList;
        #endregion

    }
}
