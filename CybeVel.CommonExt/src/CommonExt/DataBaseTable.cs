/*
 * Holds a database table's name, a namespace string and the list of its column metadata objects,
 * each exposed as a plain read/write property over a private field.
 */
using System.Collections.Generic;
namespace CybeVel.CommonExt


{
    public class DataBaseTable
    {
        // Database Table & column metadata as read from a schema from the database
        private string _tableName;
        private string _classNamespace;

        #region Constructor
        /// <summary>
        /// Leaves TableColumnsList null, so callers using this constructor must assign a list
        /// before adding columns.
        /// </summary>
        public DataBaseTable()
        {
        }
        /// <summary>
        /// Starts with an empty, non-null column list, ready for DataBaseTableColumn entries to be
        /// added.
        /// </summary>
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
                return _tableName;
            }
            set
            {
                _tableName = value;
            }
        }
        public string ClassNamespace
        {
            get
            {
                return _classNamespace;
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
                return aTableColumnList;
            }
            set
            {
                aTableColumnList = value;
            }
        }

        #endregion

        #region Private attributes
        /// <summary>
        /// Backing field for TableColumnsList; it is null until a constructor or the setter assigns
        /// it.
        /// </summary>
        private List<DataBaseTableColumn> aTableColumnList;
        #endregion

    }
}
