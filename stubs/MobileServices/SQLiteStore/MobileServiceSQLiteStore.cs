// Stands in for the Azure Mobile Apps SQLite store: the synced tables and the queue of local writes
// in one SQLite file, through sqlite-net.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SQLite;

namespace Microsoft.WindowsAzure.MobileServices.SQLiteStore
{
    /// <summary>
    /// One table per defined type, named like the type, with one column per property of a simple
    /// type, named like the property: text for string and Guid (lower-case), integer for bool and
    /// int, real for double and decimal, real unix seconds (UTC) for DateTime and DateTimeOffset,
    /// blob for byte[]. Other properties (navigation, collections) are not stored. Id is the key.
    /// </summary>
    public class MobileServiceSQLiteStore
    {
        private const string OperationsTable = "__operations";

        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static readonly Dictionary<Type, string> ColumnTypes = new Dictionary<Type, string>
        {
            { typeof(string), "TEXT" },
            { typeof(Guid), "TEXT" },
            { typeof(bool), "INTEGER" },
            { typeof(int), "INTEGER" },
            { typeof(double), "REAL" },
            { typeof(decimal), "REAL" },
            { typeof(DateTime), "REAL" },
            { typeof(DateTimeOffset), "REAL" },
            { typeof(byte[]), "BLOB" },
        };

        private readonly string _path;
        private readonly Dictionary<Type, PropertyInfo[]> _tables = new Dictionary<Type, PropertyInfo[]>();
        private SQLiteConnection _connection;

        /// <summary>
        /// A relative file name is taken in the personal folder.
        /// </summary>
        public MobileServiceSQLiteStore(string fileName)
        {
            _path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileName);
        }

        internal void DefineTable(Type type)
        {
            // Columns come from the readable and writable C# properties of a convertible type,
            // named as in C#, whereas the library's DefineTable<T> builds the table definition
            // from the JSON contract of T.
            _tables[type] = type.GetProperties()
                .Where(p => p.CanRead && p.CanWrite && ColumnTypes.ContainsKey(ColumnType(p.PropertyType)))
                .ToArray();
        }

        /// <summary>
        /// Opens the file and creates the defined tables and the queue that are missing.
        /// </summary>
        internal void Initialize()
        {
            _connection = new SQLiteConnection(_path);
            foreach (var table in _tables)
            {
                var columns = table.Value.Select(p => Quote(p.Name) + " " + ColumnTypes[ColumnType(p.PropertyType)] + (p.Name == "Id" ? " PRIMARY KEY" : ""));
                _connection.Execute("CREATE TABLE IF NOT EXISTS " + Quote(table.Key.Name) + " (" + string.Join(", ", columns) + ")");
            }

            // The library's store also keeps its queue in __operations, but it has __errors and
            // __config system tables as well, and this stub does not create them.
            _connection.Execute("CREATE TABLE IF NOT EXISTS " + Quote(OperationsTable)
                + " (\"Sequence\" INTEGER PRIMARY KEY AUTOINCREMENT, \"TableName\" TEXT, \"ItemId\" TEXT, \"Kind\" TEXT, \"Item\" TEXT)");
        }

        /// <summary>
        /// Loads every row of the table. The library's store reads through a query description and
        /// filters, orders and pages in SQL. Here, queries are applied in memory afterwards.
        /// </summary>
        internal List<T> Read<T>()
        {
            var columns = _tables[typeof(T)].ToDictionary(p => p.Name, StringComparer.OrdinalIgnoreCase);
            var rows = new List<T>();
            lock (_connection)
            {
                var statement = SQLite3.Prepare2(_connection.Handle, "SELECT * FROM " + Quote(typeof(T).Name));
                try
                {
                    while (SQLite3.Step(statement) == SQLite3.Result.Row)
                    {
                        var row = Activator.CreateInstance<T>();
                        for (var i = 0; i < SQLite3.ColumnCount(statement); i++)
                        {
                            if (columns.TryGetValue(SQLite3.ColumnName16(statement, i), out var property))
                            {
                                var value = ReadColumn(statement, i);
                                if (value != null)
                                {
                                    property.SetValue(row, FromColumn(value, property.PropertyType));
                                }
                            }
                        }

                        rows.Add(row);
                    }
                }
                finally
                {
                    SQLite3.Finalize(statement);
                }
            }

            return rows;
        }

        /// <summary>
        /// verb is INSERT (fails on an existing id) or INSERT OR REPLACE.
        /// </summary>
        internal void Write<T>(string verb, T row)
        {
            var columns = _tables[typeof(T)];
            var sql = verb + " INTO " + Quote(typeof(T).Name)
                + " (" + string.Join(", ", columns.Select(p => Quote(p.Name))) + ")"
                + " VALUES (" + string.Join(", ", columns.Select(p => "?")) + ")";
            lock (_connection)
            {
                _connection.Execute(sql, columns.Select(p => ToColumn(p.GetValue(row))).ToArray());
            }
        }

        internal void Delete<T>(T row)
        {
            lock (_connection)
            {
                _connection.Execute("DELETE FROM " + Quote(typeof(T).Name) + " WHERE \"Id\" = ?", IdOf(row));
            }
        }

        /// <summary>
        /// Writes pulled rows in one transaction: a row whose Deleted is true is removed, the others
        /// replace the row with their id.
        /// </summary>
        internal void Merge<T>(List<T> rows)
        {
            var deleted = typeof(T).GetProperty("Deleted");
            lock (_connection)
            {
                _connection.RunInTransaction(() =>
                {
                    foreach (var row in rows)
                    {
                        if ((bool)deleted.GetValue(row))
                        {
                            Delete(row);
                        }
                        else
                        {
                            Write("INSERT OR REPLACE", row);
                        }
                    }
                });
            }
        }

        internal void Enqueue(string kind, string tableName, string itemId, string item)
        {
            lock (_connection)
            {
                _connection.Execute("INSERT INTO " + Quote(OperationsTable) + " (\"TableName\", \"ItemId\", \"Kind\", \"Item\") VALUES (?, ?, ?, ?)",
                    tableName, itemId, kind, item);
            }
        }

        internal List<MobileServiceTableOperation> ReadOperations()
        {
            lock (_connection)
            {
                return _connection.Query<MobileServiceTableOperation>("SELECT * FROM " + Quote(OperationsTable) + " ORDER BY \"Sequence\"");
            }
        }

        internal void RemoveOperation(long sequence)
        {
            lock (_connection)
            {
                _connection.Execute("DELETE FROM " + Quote(OperationsTable) + " WHERE \"Sequence\" = ?", sequence);
            }
        }

        /// <summary>
        /// The row's Id as it is stored.
        /// </summary>
        internal static string IdOf(object row)
        {
            return Convert.ToString(ToColumn(row.GetType().GetProperty("Id").GetValue(row)));
        }

        private static string Quote(string name)
        {
            return "\"" + name + "\"";
        }

        private static Type ColumnType(Type propertyType)
        {
            return Nullable.GetUnderlyingType(propertyType) ?? propertyType;
        }

        private static object ToColumn(object value)
        {
            switch (value)
            {
                case Guid guid:
                    return guid.ToString();
                case DateTime dateTime:
                    return Seconds(dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime);
                case DateTimeOffset dateTimeOffset:
                    return Seconds(dateTimeOffset.UtcDateTime);
                case bool flag:
                    return flag ? 1 : 0;
                case decimal number:
                    return (double)number;
                default:
                    return value;
            }
        }

        private static object FromColumn(object value, Type propertyType)
        {
            var type = ColumnType(propertyType);
            if (type == typeof(Guid))
            {
                return Guid.Parse((string)value);
            }

            if (type == typeof(DateTime))
            {
                return Epoch.AddTicks((long)Math.Round(Convert.ToDouble(value) * TimeSpan.TicksPerSecond));
            }

            if (type == typeof(DateTimeOffset))
            {
                return new DateTimeOffset(Epoch.AddTicks((long)Math.Round(Convert.ToDouble(value) * TimeSpan.TicksPerSecond)));
            }

            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static double Seconds(DateTime utc)
        {
            return (utc - Epoch).Ticks / (double)TimeSpan.TicksPerSecond;
        }

        private static object ReadColumn(SQLitePCL.sqlite3_stmt statement, int index)
        {
            switch (SQLite3.ColumnType(statement, index))
            {
                case SQLite3.ColType.Integer:
                    return SQLite3.ColumnInt64(statement, index);
                case SQLite3.ColType.Float:
                    return SQLite3.ColumnDouble(statement, index);
                case SQLite3.ColType.Text:
                    return SQLite3.ColumnString(statement, index);
                case SQLite3.ColType.Blob:
                    return SQLite3.ColumnByteArray(statement, index);
                default:
                    return null;
            }
        }
    }
}
