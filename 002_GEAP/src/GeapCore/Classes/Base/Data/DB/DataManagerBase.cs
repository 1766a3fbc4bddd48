/*
 * Wraps access to one SQLite database file for derived data managers, and learns the expected
 * table layout by reflection over the derived class. Every wrapper opens its own connection from
 * FilePath through CreateSQLiteConnection and disposes it before returning, so no connection lives
 * between calls. LastRowId is the only state the calls share: DBQuery and the insert wrappers both
 * write it. The table list is read from public const string fields that carry both SetColumns and
 * Order attributes, and it is cached on first use. CheckAndGetTableInfoFields checks those tables
 * against an existing file, and GenerateNewTables creates them in a new one.
 */
using GEAP.Classes.Base.Transcriptome;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using GeapSDK.Language;

namespace GEAP.Classes.Base.Data.DB
{
    public abstract class DataManagerBase
    {
        /// <summary>
        /// 2 × 1024 × 1024 × 1024 = 2,147,483,648 bytes.
        /// </summary>
        protected const ulong MINREQUIREDSPACE = 2UL * 1024 * 1024 * 1024; // 2 GB
        protected const string TABLEPREF = "geap_";

        /// <summary>
        /// Set by DBQuery only when its connection reports a nonzero row id, and always set by
        /// DBInsert and DBInsOrReplace.
        /// </summary>
        public long LastRowId { get; protected set; }
        public string FilePath { get; protected set; }

        /// <summary>
        ///     Before inheriting classes attempt initialization, they must check if the specified file is valid or not.
        ///     Then they must fail with FileNotFoundException, ArgumentException or InvalidOperationException as appropriate.
        /// </summary>
        protected DataManagerBase(string filePath) { FilePath = filePath; }

        #region command wrappers

        public void DBNonQuery(params string[] sqlCommands) => DBQuery(sqlCommands);

        /// <summary>
        /// Runs the commands in array order on one connection and one command object. Each
        /// ExecuteScalar result, which is the first column of the first row or null, goes into the
        /// list at the same index. No transaction wraps the batch, so if a later command throws,
        /// the earlier ones stay applied. An empty array still opens a connection and returns an
        /// empty list.
        /// </summary>
        public List<object> DBQuery(params string[] sqlCommands)
        {
            using (var cn = CreateSQLiteConnection())
            {
                cn.Open();
                using (var cmd = new SQLiteCommand(cn))
                {
                    var results = new List<object>();
                    foreach (var sql in sqlCommands)
                    {
                        cmd.CommandText = sql;
                        results.Add(cmd.ExecuteScalar());
                        // The connection is new for each call, so its insert row id stays 0 until
                        // an insert succeeds on it; the check keeps non-insert batches from
                        // resetting LastRowId to 0.
                        if (cn.LastInsertRowId != 0) { LastRowId = cn.LastInsertRowId; }
                    }

                    return results;
                }
            }
        }

        public List<T> DBGetResults<T>(string sql, Func<SQLiteDataReader, T> select) => DBGetResults(sql, select, System.Data.CommandBehavior.Default);
        /// <summary>
        /// Projects each row through select while the reader sits on that row, and keeps the rows
        /// in reader order.
        /// </summary>
        public List<T> DBGetResults<T>(string sql, Func<SQLiteDataReader, T> select, System.Data.CommandBehavior behavior)
        {
            var results = new List<T>();
            DBReadResults(sql, r => results.Add(select(r)), behavior);
            return results;
        }

        public void DBReadResults(string sql, Action<SQLiteDataReader> method) => DBReadResults(sql, method, System.Data.CommandBehavior.Default);
        /// <summary>
        /// The callback gets the same reader for every row, and the reader is disposed once the
        /// loop ends, so the callback must copy out any values it needs.
        /// </summary>
        public void DBReadResults(string sql, Action<SQLiteDataReader> method, System.Data.CommandBehavior behavior)
        {
            using (var cn = CreateSQLiteConnection())
            {
                cn.Open();
                using (var cmd = new SQLiteCommand(sql, cn))
                using (var reader = cmd.ExecuteReader(behavior))
                {
                    while (reader.Read()) { method(reader); }
                }
            }
        }

        public void DBInsert(string tableName, params ColumnParameter[] parameters) => dbInsRep(tableName, "INSERT", parameters);

        /// <summary>
        /// On a unique or primary key conflict, SQLite deletes the clashing row and inserts the new
        /// one, so the returned id is the new row's id.
        /// </summary>
        public long DBInsOrReplace(string tableName, params ColumnParameter[] parameters) => dbInsRep(tableName, "INSERT OR REPLACE", parameters);

        /// <summary>
        ///     Inserts a value list in a specified table.
        /// </summary>
        /// <param name="sqlCom">The insert command, including its conflict resolution.</param>
        private long dbInsRep(string tableName, string sqlCom, params ColumnParameter[] parameters)
        {
            using (var cn = CreateSQLiteConnection())
            {
                cn.Open();

                // Null parameters are dropped so that column names, placeholders and bound values
                // stay aligned. For (a, null, b) the statement lists only a and b. The query is
                // lazy and is filtered again on each of its three enumerations.
                var pars = parameters.Where(par => par != null);
                var colnames = string.Join(", ", pars.Select(p => p.ColName));
                var parnames = string.Join(", ", pars.Select(p => p.ParName));

                using (var cmd = new SQLiteCommand($"{sqlCom} INTO {tableName} ({colnames}) VALUES ({parnames})", cn))
                {
                    foreach (var par in pars) { par.AddToCommand(cmd); }
                    cmd.ExecuteNonQuery();
                    LastRowId = cn.LastInsertRowId;
                    return LastRowId;
                }
            }
        }

        /// <summary>
        /// ColumnParameters become the "col = par" SET list. WhereParameters become conditions
        /// joined with AND. Because the text always contains SET and WHERE, callers must pass at
        /// least one of each kind.
        /// </summary>
        public void DBUpdate(string tableName, params DBParameter[] parameters)
        {
            using (var cn = CreateSQLiteConnection())
            {
                cn.Open();

                string colNames = string.Join(", ", parameters.OfType<ColumnParameter>().Select(p => p.ColName + " = " + p.ParName));
                string whereClause = string.Join(" AND ", parameters.OfType<WhereParameter>().Select(p => p.ColName + " " + p.Comparer + " " + p.ParName));

                using (var cmd = new SQLiteCommand("UPDATE " + tableName + " SET " + colNames + " WHERE " + whereClause, cn))
                {
                    // Binds the values of every parameter, WHERE ones included, since each
                    // placeholder in the statement needs a value.
                    foreach (var par in parameters) { par.AddToCommand(cmd); }
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Null or DBNull gives default(T). A value already of type T is returned as it is. Any
        /// other value is converted to T, or to its underlying type when T is Nullable. For
        /// example, SQLite integers arrive as long, so a long 42 read as int? is converted to int
        /// 42, and a long outside the int range makes Convert.ChangeType throw OverflowException.
        /// </summary>
        public T DBGetValue<T>(string sql)
        {
            using (var cn = CreateSQLiteConnection())
            {
                cn.Open();
                using (var cmd = new SQLiteCommand(sql, cn))
                {
                    var value = cmd.ExecuteScalar();
                    if (value == null || value is DBNull) { return default(T); }
                    if (value is T) { return (T)value; }
                    return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
                }
            }
        }

        /// <summary>
        /// Foreign key enforcement is a per-connection setting in SQLite, so putting it in the
        /// connection string applies it to every wrapper call.
        /// </summary>
        protected SQLiteConnection CreateSQLiteConnection()
            => new SQLiteConnection("Data Source=" + FilePath + ";Version=3;foreign keys=true;");
        #endregion

        #region protected methods
        /// <summary>
        /// Throws InvalidOperationException when any expected table is missing. The message differs
        /// between a file with some of the tables, where the missing names are listed, and a file
        /// with none of them. On success it returns the cached field list.
        /// </summary>
        protected IReadOnlyList<FieldInfo> CheckAndGetTableInfoFields()
        {
            var expectedInfoTables = getTableInfoFields();
            // Each field's constant value is its table name.
            var tablenames = expectedInfoTables.Select(f => (string)f.GetRawConstantValue()).ToList();
            var quotedTableNames = "'" + string.Join("', '", tablenames) + "'";
            var existingTablesQuery = "SELECT name FROM sqlite_master WHERE type='table' AND name IN (" + quotedTableNames + ")";
            var presentTables = this.DBGetResults(existingTablesQuery, r => Convert.ToString(r["name"]));
            var missingTables = tablenames.Except(presentTables);
            if (missingTables.Any())
            {
                if (presentTables.Any()) { throw new InvalidOperationException(LanguageManaging.Eng("Banco de dados inválido! Faltam as tabelas:\n", "Invalid database! There are missing tables:\n") + string.Join(", ", missingTables)); }
                else { throw new InvalidOperationException(LanguageManaging.Eng("Este banco de dados está sem nenhuma tabela válida!", "This database has no valid tables!")); }
            }
            return expectedInfoTables;
        }

        protected void GenerateNewTables()
        {
            // For each field this builds "CREATE TABLE name (" + column definitions + constraints
            // + ")", and appends " WITHOUT ROWID" when UseRowID is false. Constraint SQLValues are
            // joined with no separator, so each one must carry its own leading comma.
            var sqlCommands = getTableInfoFields().Select(field => new { Name = (string)field.GetRawConstantValue(), Attribute = field.GetCustomAttribute<SetColumnsAttribute>(), Constraint = field.IsDefined(typeof(SetConstraintAttribute), false) ? string.Join("", field.GetCustomAttributes<SetConstraintAttribute>().Select(c => c.SQLValue)) : "" })
                     .Select(ti => "CREATE TABLE " + ti.Name + " (" + ti.Attribute.JointValues + ti.Constraint + ")" + (ti.Attribute.UseRowID ? "" : " WITHOUT ROWID")).ToArray();
            // Tables are created in Order sequence on one connection without a transaction, so a
            // failure leaves the earlier tables in place.
            DBQuery(sqlCommands);
        }
        #endregion

        // Privates:

        private IReadOnlyList<FieldInfo> _tableInfoFields;
        /// <summary>
        ///     Gets the table name from fields marked with 'SetColumn' attribute, and sorts them by 'Order'.
        ///     This ensures the correct table names are being searched for and correct CREATE TABLE commands are issued.
        /// </summary>
        private IReadOnlyList<FieldInfo> getTableInfoFields()
        {
            // GetType() is the runtime derived type, so the fields searched are the subclass's,
            // and FlattenHierarchy adds public constants declared on its base classes. IsLiteral
            // with !IsInitOnly limits the match to const fields.
            if (_tableInfoFields == null)
            {
                _tableInfoFields = GetType().GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
                        .Where(fi => fi.IsLiteral && !fi.IsInitOnly
                                     && fi.FieldType == typeof(string)
                                     && fi.IsDefined(typeof(SetColumnsAttribute), false)
                                     && fi.IsDefined(typeof(OrderAttribute), false))
                        .OrderBy(fi => fi.GetCustomAttribute<OrderAttribute>().Order)
                        .ToList();
            }
            return _tableInfoFields;
        }

    }
}
