/*
 * Wraps column values either as SQLite command parameters or as inline SQL fragments. Each
 * DBParameter holds a column name, a placeholder made of "@col" plus that name, a value and a
 * DbType. ColumnParameter binds its value to a command. InsertOrReplaceParameter and
 * ValueIncrementByMaxParameter instead turn the placeholder into a subquery and bind nothing.
 * WhereParameter binds like a column but also carries a comparison operator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using GEAP.Data;
using TrAnSys.Extensions.Text;

namespace GEAP.Data
{
    public abstract class DBParameter
    {
        protected string _colName;
        protected string _parName;
        protected object _colValue;
        protected DbType _type;

        public DBParameter(string colName, object colValue, DbType type)
        {
            _colName = colName;
            // Example: the column "title" gives the placeholder "@coltitle", which is the name the
            // value is bound under.
            _parName = "@col" + colName;
            _colValue = colValue;
            _type = type;
        }

        public string ColName { get { return _colName; } }
        public string ParName { get { return _parName; } }

        public abstract void AddToCommand(SQLiteCommand command);

    }

    public class ColumnParameter : DBParameter
    {
        /// <summary>
        /// Write-only, so a parameter object can take a new value before it is bound again.
        /// </summary>
        public object ColValue { set { _colValue = value; } }

        public ColumnParameter(string colName, object colValue, DbType type) : base(colName, colValue, type) { }
        public ColumnParameter(string colName, byte[] data) : this(colName, data, DbType.Binary)
        {
        }
        public ColumnParameter(string colName, string colValue):this(colName, colValue, DbType.String)
        {
        }
        public ColumnParameter(string colName, long colValue) : this(colName, colValue, DbType.Int64)
        {
        }
        public ColumnParameter(string colName, int colValue) : this(colName, colValue, DbType.Int32)
        {
        }
        public ColumnParameter(string colName, DateTime colValue) : this(colName, colValue, DbType.DateTime)
        {
        }

        public override void AddToCommand(SQLiteCommand command)
        {
            // The third argument sets the parameter's source column to the column name.
            var dd = new SQLiteParameter(_parName,  _type, _colName);
            dd.Value = _colValue;
            command.Parameters.Add(dd);
        }
    }

    public class InsertOrReplaceParameter : ColumnParameter
    {
        /// <summary>
        /// ParName becomes a subquery that reads colName from the row matching all the key pairs.
        /// Example: ("difexp_id", "t", ("section_id", "3"), ("difexp_title", "A's")) gives (SELECT
        /// difexp_id FROM t WHERE section_id = 3 AND difexp_title = 'A''s').
        /// </summary>
        public InsertOrReplaceParameter(string colName, string tableName, params (string, string)[] keycomparers) : base(colName, string.Empty, DbType.Int64)
        {
            // Digit-only values are written bare; any other value is quoted, with its single
            // quotes doubled.
            var ordens = string.Join(" AND ", keycomparers.Select(kc => StringEdition.IsDigitsOnly(kc.Item2) ? kc.Item1 + " = " + kc.Item2 : kc.Item1 + " = '" + kc.Item2.Replace("'", "''") + "'"));
            _parName = "(SELECT " + colName + " FROM " + tableName + " WHERE " + ordens + ")";
        }

        /// <summary>
        /// Empty because the value lives inside ParName as SQL text.
        /// </summary>
        public override void AddToCommand(SQLiteCommand command)
        {
        }
    }

    public class ValueIncrementByMaxParameter : ColumnParameter
    {
        public ValueIncrementByMaxParameter(string colName, string tableName, params (string, string)[] keycomparers) : base(colName, string.Empty, DbType.Int64)
        {
            var where_cond = "";
            // With no key pairs, the maximum is taken over the whole table.
            if (keycomparers.Length != 0)
            {
                where_cond = " WHERE " + string.Join(" AND ", keycomparers.Select(kc => StringEdition.IsDigitsOnly(kc.Item2) ? kc.Item1 + " = " + kc.Item2 : kc.Item1 + " = '" + kc.Item2.Replace("'", "''") + "'"));
            }
            
            // COALESCE turns an empty table or no match into 1, so the first value is 2; otherwise
            // the value is the maximum plus one, for example 7 gives 8.
            _parName = "(SELECT COALESCE(MAX(" + colName + "), 1) + 1 FROM " + tableName + where_cond + ")";
        }

        public override void AddToCommand(SQLiteCommand command)
        {
        }
    }

    public class WhereParameter : DBParameter
    {
        /// <summary>
        /// Defaults to UInt64 and "="; Comparer is only exposed here, since this class writes no
        /// SQL text.
        /// </summary>
        public WhereParameter(string colName, object colValue, DbType type = DbType.UInt64, string comparer = "=") : base(colName, colValue, type)
        {
            Comparer = comparer;
        }
        public string Comparer { get; }

        public override void AddToCommand(SQLiteCommand command)
        {
            // Unlike ColumnParameter, no source column is set.
            var dd = new SQLiteParameter(_parName, _type);
            dd.Value = _colValue;
            command.Parameters.Add(dd);
        }
    }
}
