/*
 * Copies a DataRow into a new instance of a class, one column at a time. Each column is matched to
 * a property by its exact name, or else by a DisplayAttribute whose Name equals the column name.
 * The value is then converted to the property's type, and Nullable<T> properties are converted
 * through their underlying type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Reflection;

namespace CybeVel.CommonExt.Base
{
    public static class ActivePOCO
    {
        #region Public Methods

        public static T ToObject<T>(this DataRow dataRow)
            where T : new()
        {
            var obj = new T();

            foreach (DataColumn dataColumn in dataRow.Table.Columns)
            {
            
                PropertyInfo prop = GetProperty(typeof(T), dataColumn.ColumnName);

                // Columns with no matching property are skipped, as are DBNull values and the text
                // "NULL"; those properties keep their default values.
                if (prop != null && dataRow[dataColumn] != DBNull.Value && dataRow[dataColumn].ToString() != "NULL")
                {
                    try
                    {
                        prop.SetValue(obj, ChangeType(dataRow[dataColumn], prop.PropertyType), null);
                    }
                    catch (Exception ex)
                    {
                      throw ex;
                    }
                }
            }

            return obj;
        }

        #endregion

        #region Private Methods

        private static PropertyInfo GetProperty(Type type, string attributeName)
        {
            PropertyInfo property = type.GetProperty(attributeName);

            if (property != null)
            {
                return property;    
            }

            // Only runs when no property has the column's exact name; for example, column "Cust
            // Name" maps to a property marked [Display(Name = "Cust Name")].
            return type
                .GetProperties()
                .Where(p => p.IsDefined(typeof(DisplayAttribute), false) && p.GetCustomAttributes(typeof(DisplayAttribute), false).Cast<DisplayAttribute>().Single().Name == attributeName)
                .FirstOrDefault();
        }

        public static object ChangeType(object value, Type type)
        {
            // Convert.ChangeType cannot target Nullable<T>, so the value is converted to T. A long
            // 5 becomes an int 5, which can be assigned to an int? property.
            if (type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                if (value == null)
                    return null;

                return Convert.ChangeType(value, Nullable.GetUnderlyingType(type));
            }

            return Convert.ChangeType(value, type);
        }

        #endregion
    }
}
