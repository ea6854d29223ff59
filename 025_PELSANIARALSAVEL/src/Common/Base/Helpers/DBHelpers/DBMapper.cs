/*
 * Fills new T instances from data reader rows by reflection. Each public instance property is
 * matched to a column named by its ColumnAttribute or, failing that, by the property name. The map
 * is built once per mapper and reused for every row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ComponentModel.DataAnnotations.Schema;

namespace PELSANIA.RALSAVEL.Common.Base.Helpers.DBHelpers
{
    public class DBMapper<T> where T : class, new()
    {
        readonly Dictionary<string, KeyValuePair<PropertyInfo, Type>> _mapping;

        public DBMapper()
        {
            var type = typeof(T);
            _mapping = new Dictionary<string, KeyValuePair<PropertyInfo, Type>>();

            var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var prop in props)
            {
                var attr = prop.GetCustomAttribute<ColumnAttribute>();
                // If two properties resolve to the same column name, Dictionary.Add throws and the
                // mapper cannot be constructed.
                if (attr != null && attr.Name != null)
                    _mapping.Add(attr.Name, new KeyValuePair<PropertyInfo, Type>(prop, prop.PropertyType));
                else
                    _mapping.Add(prop.Name, new KeyValuePair<PropertyInfo, Type>(prop, prop.PropertyType));
            }
        }

        public List<T> MapFromReader(IDataReader reader)
        {
            try
            {
                var lst = new List<T>();

                while (reader.Read())
                {
                    var entry = new T();
                    // Every mapped property is set on every row, so each mapped name must exist as
                    // a reader column.
                    foreach (var map in _mapping)
                    {
                        var value = ConvertValue(reader, map);
                        map.Value.Key.SetValue(entry, value);
                    }

                    lst.Add(entry);
                }

                return lst;
            }
            catch(Exception)
            {
                throw;
            }
        }

        private object ConvertValue(IDataReader reader, KeyValuePair<string, KeyValuePair<PropertyInfo, Type>> entry)
        {
            var ord = reader.GetOrdinal(entry.Key);
            // GetOrdinal throws when the column is absent; a database null is written to the
            // property as null.
            if (reader.IsDBNull(ord)) return null;

            var underlyingType = Nullable.GetUnderlyingType(entry.Value.Key.PropertyType);
            // Convert.ChangeType cannot target Nullable<T>, so for an int? property the value is
            // converted to int, and SetValue accepts the boxed int.
            if (underlyingType != null)
                return Convert.ChangeType(reader[entry.Key], underlyingType);

            return Convert.ChangeType(reader[entry.Key], entry.Value.Value);
        }
    }
}
