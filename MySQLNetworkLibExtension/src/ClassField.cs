using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using MySqlConnector;
using NetworkLib;

namespace MySQLNetworkLibExtension
{
    /// <summary>
    /// One saved property as a table column. Numbers and booleans go into the SQL as invariant
    /// text (mySQLValue); every other value goes as a parameter (mySQLParam).
    /// </summary>
    public class ClassField
    {
        // Column types read back as the property's own type, so the converter returns them as is.
        static readonly Dictionary<Type, string> InlineTypes = new Dictionary<Type, string>
        {
            { typeof(byte), "TINYINT UNSIGNED" }, { typeof(sbyte), "TINYINT" },
            { typeof(short), "SMALLINT" }, { typeof(ushort), "SMALLINT UNSIGNED" },
            { typeof(int), "INT" }, { typeof(uint), "INT UNSIGNED" },
            { typeof(long), "BIGINT" }, { typeof(ulong), "BIGINT UNSIGNED" },
            { typeof(float), "FLOAT" }, { typeof(double), "DOUBLE" }, { typeof(bool), "BOOL" },
        };

        PropertyInfo Property;
        DBParamsAttribute DBParams;

        public string FieldName { get { return "`" + Property.Name + "`"; } }
        public string SQLType { get; private set; }
        public string mySQLValue { get; private set; }
        public MySqlParameter mySQLParam { get; private set; }

        public ClassField(PropertyInfo field, object value)
        {
            Property = field;
            object[] atts = field.GetCustomAttributes(typeof(DBParamsAttribute), false);
            if (atts.Length > 0)
                DBParams = (DBParamsAttribute)atts[0];
            bool large = DBParams != null && DBParams.isLarge;
            Type type = field.PropertyType;
            string sqlType;

            if (DBParams != null && DBParams.Hexadecimal)
            {
                // Read back by the converter's hex branch.
                SQLType = "VARCHAR(16)";
                value = value == null ? null : String.Format("{0:X}", value);
            }
            else if (InlineTypes.TryGetValue(type, out sqlType))
            {
                SQLType = sqlType;
                mySQLValue = value == null ? "NULL" : Convert.ToString(value, CultureInfo.InvariantCulture);
                return;
            }
            else if (type.IsEnum)
            {
                // Stored by name, read back with Enum.Parse.
                SQLType = "VARCHAR(128)";
                value = value == null ? null : value.ToString();
            }
            else if (type == typeof(DateTime))
                SQLType = "DATETIME(6)";
            else if (type == typeof(byte[]))
                SQLType = large ? "LONGBLOB" : "BLOB";
            else
            {
                // A TEXT column cannot be keyed without a length.
                SQLType = DBParams != null && DBParams.Unique ? "VARCHAR(255)" : large ? "LONGTEXT" : "TEXT";
                if (value != null && type != typeof(string))
                    value = Convert.ToString(value, CultureInfo.InvariantCulture);
            }

            if (value != null)
                mySQLParam = new MySqlParameter { Value = value };
            else
                mySQLValue = "NULL";
        }

        public void SetValue(object target, object dbValue)
        {
            object value = Converter.ConvertDataToType(dbValue, Property.PropertyType, DBParams);
            // A database null left by the converter becomes the property type's default.
            if (value is DBNull)
                value = Property.PropertyType.IsValueType ? Activator.CreateInstance(Property.PropertyType) : null;
            Property.SetValue(target, value, null);
        }
    }
}
