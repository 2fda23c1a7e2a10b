namespace CybeVel.CommonExt

{
    /// <summary>
    /// Metadata for a single column. Values are stored exactly as assigned, with no validation.
    /// </summary>
    public class DataBaseTableColumn
    {
        private int _columnID;
        private string _columnName;
        private string _columnTypeName;
        private int _maxLength;
        private bool _isNullable;
        private string _propertyTypeName;
        private bool _isUnique;

        #region Properties
        /// <summary>
        /// Defaults to 0 until set.
        /// </summary>
        public int ColumnID
        {
            get
            {
                int functionReturnValue = 0;
                functionReturnValue = _columnID;
                return functionReturnValue;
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
                // The "" start value is overwritten, so an unset name reads as null, not an empty
                // string.
                string functionReturnValue = "";
                functionReturnValue = _columnName;
                return functionReturnValue;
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
                string functionReturnValue = "";
                functionReturnValue = _columnTypeName;
                return functionReturnValue;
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
                int functionReturnValue = 0;
                functionReturnValue = _maxLength;
                return functionReturnValue;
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
                bool functionReturnValue = false;
                functionReturnValue = _isNullable;
                return functionReturnValue;
            }
            set
            {
                _isNullable = value;
            }
        }
        /// <summary>
        /// Read-only text for the nullability as written in a column definition. For example,
        /// IsNullable false gives "not null", as in "varchar(50) not null".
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
        /// Kept separately from ColumnTypeName; nothing in this class maps one to the other.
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
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        public bool IsUnique
        {
            get
            {
                bool functionReturnValue = false;
                functionReturnValue = _isUnique;
                return functionReturnValue;
            }
            set
            {
                _isUnique = value;
            }
        }

        #endregion
    }
}
