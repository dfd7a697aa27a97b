// Stand-in for the maker's framework (namespace TELRAVIK.Data): the object broker, which stores
// objects in the [TableName] table, one [TableColumn] field a column, over ADO.NET. Every value
// goes into the SQL as a parameter.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace TELRAVIK.Data
{
    public class ObjectBroker
    {
        private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly DbSource source;

        public ObjectBroker(DbSource source)
        {
            this.source = source;
        }

        public void Insert(object obj)
        {
            List<FieldInfo> fields = Columns(obj.GetType());
            List<string> names = new List<string>(), marks = new List<string>();
            List<object> values = new List<object>();
            foreach (FieldInfo field in fields)
            {
                names.Add(ColumnOf(field));
                marks.Add("@p" + values.Count);
                values.Add(ToDb(field.GetValue(obj)));
            }
            Execute("INSERT INTO " + TableOf(obj.GetType()) + " (" + string.Join(", ", names) + ") VALUES ("
                + string.Join(", ", marks) + ")", values);
        }

        /// <summary>Writes every column of the row that the object's own key finds.</summary>
        public void Update(object obj)
        {
            UpdateWhere(obj, RowKey(obj));
        }

        /// <summary>Writes every column of the row that the given key finds, the key's column included.</summary>
        public void UpdateWithPrimaryKey(object obj, Key key)
        {
            UpdateWhere(obj, new[] { KeyOf(obj.GetType(), key) });
        }

        public void Delete(object obj)
        {
            DeleteWhere(obj.GetType(), RowKey(obj));
        }

        public void Delete(Type type, Key key)
        {
            DeleteWhere(type, new[] { KeyOf(type, key) });
        }

        /// <summary>The row the key finds, built by the named constructor; null when none matches.</summary>
        public object GetObjectByConstructor(Type type, Key key, string constructorName, params FieldValue[] values)
        {
            List<object> parameters = new List<object>();
            Array found = Select(type, Where(new[] { KeyOf(type, key) }, parameters), "", parameters, constructorName, values);
            return found.Length == 0 ? null : found.GetValue(0);
        }

        /// <summary>The rows the filter finds, in the given order, built by the named constructor.</summary>
        public Array GetObjectsByConstructor(Type type, FilterSentence where, OrderBySentence orderBy,
            string constructorName, params FieldValue[] values)
        {
            return Select(type, where.Text.Trim() == "" ? "" : " WHERE " + where.Text,
                orderBy.Text.Trim() == "" ? "" : " ORDER BY " + orderBy.Text, new List<object>(), constructorName, values);
        }

        private Array Select(Type type, string where, string orderBy, List<object> parameters,
            string constructorName, FieldValue[] values)
        {
            BrokerConstructor mark;
            ConstructorInfo constructor = BrokerConstructorOf(type, constructorName, out mark);
            if (constructor == null)
                throw new MissingMethodException(type.FullName + " has no broker constructor \"" + constructorName + "\".");

            ParameterInfo[] parameterInfos = constructor.GetParameters();
            List<FieldInfo> columns = Columns(type);
            List<object> rows = new List<object>();
            using (DbConnection connection = source.Open())
            using (DbCommand command = Command(connection, "SELECT * FROM " + TableOf(type) + where + orderBy, parameters))
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] arguments = new object[parameterInfos.Length];
                    for (int i = 0; i < arguments.Length; i++)
                        arguments[i] = FromDb(reader[values[i].Column], parameterInfos[i].ParameterType);
                    object obj = constructor.Invoke(arguments);
                    foreach (FieldInfo field in columns)
                        field.SetValue(obj, FromDb(reader[ColumnOf(field)], field.FieldType));
                    rows.Add(obj);
                }
            }
            Array result = Array.CreateInstance(type, rows.Count);
            for (int i = 0; i < rows.Count; i++) result.SetValue(rows[i], i);
            return result;
        }

        private void UpdateWhere(object obj, IList<KeyValuePair<string, object>> key)
        {
            List<string> sets = new List<string>();
            List<object> values = new List<object>();
            foreach (FieldInfo field in Columns(obj.GetType()))
            {
                sets.Add(ColumnOf(field) + " = @p" + values.Count);
                values.Add(ToDb(field.GetValue(obj)));
            }
            Execute("UPDATE " + TableOf(obj.GetType()) + " SET " + string.Join(", ", sets) + Where(key, values), values);
        }

        private void DeleteWhere(Type type, IList<KeyValuePair<string, object>> key)
        {
            List<object> values = new List<object>();
            Execute("DELETE FROM " + TableOf(type) + Where(key, values), values);
        }

        private static string Where(IList<KeyValuePair<string, object>> key, List<object> values)
        {
            List<string> terms = new List<string>();
            foreach (KeyValuePair<string, object> pair in key)
            {
                terms.Add(pair.Key + " = @p" + values.Count);
                values.Add(ToDb(pair.Value));
            }
            return " WHERE " + string.Join(" AND ", terms);
        }

        private void Execute(string sql, List<object> values)
        {
            using (DbConnection connection = source.Open())
            using (DbCommand command = Command(connection, sql, values))
                command.ExecuteNonQuery();
        }

        private static DbCommand Command(DbConnection connection, string sql, List<object> values)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Count; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// The row's key: the [PrimaryKey] fields, else the fields the "CreateByPK" constructor names.
        /// </summary>
        private static IList<KeyValuePair<string, object>> RowKey(object obj)
        {
            List<KeyValuePair<string, object>> key = new List<KeyValuePair<string, object>>();
            foreach (FieldInfo field in Columns(obj.GetType()))
                if (Attribute.IsDefined(field, typeof(PrimaryKey)))
                    key.Add(new KeyValuePair<string, object>(ColumnOf(field), field.GetValue(obj)));
            if (key.Count > 0) return key;

            BrokerConstructor mark;
            if (BrokerConstructorOf(obj.GetType(), "CreateByPK", out mark) != null)
                foreach (string name in mark.FieldNames)
                {
                    FieldInfo field = FieldOf(obj.GetType(), name);
                    key.Add(new KeyValuePair<string, object>(ColumnOf(field), field.GetValue(obj)));
                }
            if (key.Count == 0)
                throw new InvalidOperationException(obj.GetType().FullName + " has no key.");
            return key;
        }

        /// <summary>The constructor whose [BrokerConstructor] has the name, with that mark; null when there is none.</summary>
        private static ConstructorInfo BrokerConstructorOf(Type type, string name, out BrokerConstructor mark)
        {
            foreach (ConstructorInfo constructor in type.GetConstructors(Members))
            {
                mark = (BrokerConstructor)Attribute.GetCustomAttribute(constructor, typeof(BrokerConstructor));
                if (mark != null && mark.Name == name) return constructor;
            }
            mark = null;
            return null;
        }

        private static KeyValuePair<string, object> KeyOf(Type type, Key key)
        {
            return new KeyValuePair<string, object>(key.IsField ? ColumnOf(FieldOf(type, key.Name)) : key.Name, key.Value);
        }

        private static FieldInfo FieldOf(Type type, string name)
        {
            foreach (FieldInfo field in Columns(type))
                if (string.Equals(field.Name, name, StringComparison.OrdinalIgnoreCase)) return field;
            throw new MissingFieldException(type.FullName, name);
        }

        private static List<FieldInfo> Columns(Type type)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (FieldInfo field in type.GetFields(Members))
                if (Attribute.IsDefined(field, typeof(TableColumn))) fields.Add(field);
            return fields;
        }

        private static string ColumnOf(FieldInfo field)
        {
            return ((TableColumn)Attribute.GetCustomAttribute(field, typeof(TableColumn))).Name;
        }

        private static string TableOf(Type type)
        {
            TableName table = (TableName)Attribute.GetCustomAttribute(type, typeof(TableName));
            if (table == null) throw new InvalidOperationException(type.FullName + " has no [TableName].");
            return table.Name;
        }

        private static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is Enum) return Convert.ToInt32(value);
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff");
            return value;
        }

        private static object FromDb(object value, Type type)
        {
            if (value == null || value is DBNull) return null;
            if (type.IsEnum) return Enum.ToObject(type, Convert.ToInt32(value));
            if (type == typeof(DateTime) && value is string) return DateTime.Parse((string)value);
            return Convert.ChangeType(value, type);
        }
    }
}
