/*
 * Turns a column name and value into a typed SQLiteCommand parameter, or into literal SQL subquery
 * text that needs no binding. ColumnParameter and WhereParameter add one SQLiteParameter named by
 * ParName. InsertOrReplaceParameter and ValueIncrementByMaxParameter overwrite the protected
 * _parName with a subquery, and their AddToCommand adds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using GeapCommon.Extensions;

namespace GEAP.Classes.Base.Data.DB
{
    public abstract class DBParameter
    {
        protected string _colName;

        protected string _parName;

        protected object _colValue;

        protected DbType _type;

        public string ColName { get { return _colName; } }

        public string ParName { get { return _parName; } }

        public abstract void AddToCommand(SQLiteCommand command);

        public DBParameter(string colName, object colValue, DbType type)
        {
            this._colName = colName;
            this._parName = "@col" + colName;
            this._colValue = colValue;
            this._type = type;
        }
    }

    public class ColumnParameter : DBParameter
    {
        /// <summary>
        /// Write-only, so an existing parameter can take a new value while keeping its name and
        /// type.
        /// </summary>
        public object ColValue { set { this._colValue = value; } }

        public ColumnParameter(string colName, object colValue, DbType type)
            : base(colName, colValue, type)
        {
        }

        /// <summary>
        /// Each typed overload only picks the DbType for its value type: a long maps to Int64 and a
        /// byte array maps to Binary.
        /// </summary>
        public ColumnParameter(string colName, byte[] data)
            : this(colName, data, DbType.Binary)
        {
        }

        public ColumnParameter(string colName, string colValue)
            : this(colName, colValue, DbType.String)
        {
        }

        public ColumnParameter(string colName, long colValue)
            : this(colName, colValue, DbType.Int64)
        {
        }

        public ColumnParameter(string colName, int colValue)
            : this(colName, colValue, DbType.Int32)
        {
        }

        public ColumnParameter(string colName, DateTime colValue)
            : this(colName, colValue, DbType.DateTime)
        {
        }

        public override void AddToCommand(SQLiteCommand command)
        {
            // Sets the column name as SourceColumn as well as the parameter name; WhereParameter
            // leaves SourceColumn unset.
            SQLiteParameter parameter = new SQLiteParameter(this._parName, this._type, this._colName) { Value = this._colValue };
            command.Parameters.Add(parameter);
        }
    }

    public class InsertOrReplaceParameter : ColumnParameter
    {
        public InsertOrReplaceParameter(string colName, string tableName, params (string, string)[] keycomparers)
            : base(colName, string.Empty, DbType.Int64)
        {
            // Values that pass IsDigitsOnly are written unquoted. Others are wrapped in single
            // quotes with each inner quote doubled, so ("name", "O'Hara") gives name = 'O''Hara'.
            string condition = string.Join(" AND ", keycomparers.Select((kc) =>
            {
                if (kc.Item2.IsDigitsOnly())
                    return kc.Item1 + " = " + kc.Item2;
                else
                    return kc.Item1 + " = '" + kc.Item2?.Replace("'", "''") + "'";
            }));
            // ParName now returns a scalar subquery that reads colName from the matching row, e.g.
            // (SELECT proj_id FROM geap_projects WHERE proj_id = 3). The empty value passed to the
            // base constructor is never bound.
            this._parName = "(SELECT " + colName + " FROM " + tableName + " WHERE " + condition + ")";
        }

        // Does't need properties assingment on add
        public override void AddToCommand(SQLiteCommand command) { }
    }

    public class ValueIncrementByMaxParameter : ColumnParameter
    {
        public ValueIncrementByMaxParameter(string colName, string tableName, params (string, string)[] keycomparers)
            : base(colName, string.Empty, DbType.Int64)
        {
            string where = "";

            // With no key pairs the WHERE clause is left out, so the maximum is taken over the
            // whole table.
            if (keycomparers.Length > 0)
            {
                where = " WHERE " + string.Join(" AND ", keycomparers.Select((kc) =>
                {
                    if (kc.Item2.IsDigitsOnly())
                        return kc.Item1 + " = " + kc.Item2;
                    else
                        return kc.Item1 + " = '" + kc.Item2?.Replace("'", "''") + "'";
                }));
            }

            // Yields the largest stored value plus one. When no row matches, COALESCE turns the
            // NULL maximum into 1 and the result is 2; a maximum of 5 gives 6.
            this._parName = "(SELECT COALESCE(MAX(" + colName + "), 1) + 1 FROM " + tableName + where + ")";
        }


        // Does't need properties assingment on add
        public override void AddToCommand(SQLiteCommand command) { }
    }

    public class WhereParameter : DBParameter
    {
        public string Comparer { get; }

        /// <summary>
        /// Defaults to a UInt64 value compared with "=". This class only stores the comparer in
        /// Comparer and never uses it itself.
        /// </summary>
        public WhereParameter(string colName, object colValue, 
            DbType type = DbType.UInt64, string comparer = "=")
            : base(colName, colValue, type) { this.Comparer = comparer; }

        public override void AddToCommand(SQLiteCommand command)
        {
            SQLiteParameter parameter = new SQLiteParameter(
                this._parName, this._type) { Value = this._colValue };
            command.Parameters.Add(parameter);
        }
    }
}
