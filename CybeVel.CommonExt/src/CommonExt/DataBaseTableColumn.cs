/*
 * Describes one column's metadata (ID, name, database type name, maximum length, nullability,
 * uniqueness and a separate property type name), each kept as a plain read/write property over a
 * private field. A read-only property turns the nullability into text, and instances are held in
 * DataBaseTable.TableColumnsList.
 */
namespace CybeVel.CommonExt

{
    public class DataBaseTableColumn
    {
        /// <summary>
        /// All fields start at their type defaults (0, false or null) until set, and the setters do
        /// no checking.
        /// </summary>
        private int _columnID;
        private string _columnName;
        private string _columnTypeName;
        private int _maxLength;
        private bool _isNullable;
        private string _propertyTypeName;
        private bool _isUnique;

        #region Properties
        public int ColumnID
        {
            get
            {
                return _columnID;
            }
            set
            {
                _columnID = value;
            }
        }
        public string ColumnName
        {
            get
            {
                return _columnName;
            }
            set
            {
                _columnName = value;
            }
        }
        public string ColumnTypeName
        {
            get
            {
                return _columnTypeName;
            }
            set
            {
                _columnTypeName = value;
            }
        }
        public int MaxLength
        {
            get
            {
                return _maxLength;
            }
            set
            {
                _maxLength = value;
            }
        }
        public bool IsNullable
        {
            get
            {
                return _isNullable;
            }
            set
            {
                _isNullable = value;
            }
        }
        /// <summary>
        /// Computed on each read from IsNullable and never stored, so it always matches the current
        /// flag: true gives "null" and false gives "not null", the same words T-SQL uses for column
        /// nullability.
        /// </summary>
        public string IsNullableDisplay
        {
            get
            {
                if (IsNullable)
                {
                    return "null";
                }
                else
                {
                    return "not null";
                }
            }
        }
        /// <summary>
        /// Kept apart from ColumnTypeName, so a column can carry both its database type name and a
        /// second type name; nothing here links or converts the two.
        /// </summary>
        public string PropertyTypeName
        {
            get
            {
                return _propertyTypeName;
            }
            set
            {
                _propertyTypeName = value;
            }
        }
        public bool IsUnique
        {
            get
            {
                return _isUnique;
            }
            set
            {
                _isUnique = value;
            }
        }

        #endregion
    }
}
