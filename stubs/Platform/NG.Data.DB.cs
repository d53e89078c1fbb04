// Stand-in for the platform's data layer (NG.Data.DB): it reaches the Oracle stand-in, MariaDB in
// sql_mode=ORACLE, through MySqlConnector, and takes the Oracle forms that the site's SQL uses.
using System;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace NG.Data.DB
{
    public enum NGDbType
    {
        Binary,
        Decimal
    }

    public class NGDataParameter
    {
        public NGDataParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
            Direction = ParameterDirection.Input;
        }

        public NGDataParameter(string parameterName, NGDbType dbType, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
            : this(parameterName, value)
        {
            DbType = dbType;
            Direction = direction;
        }

        public NGDataParameter(string parameterName, NGDbType dbType, int size, string sourceColumn)
            : this(parameterName, null)
        {
            DbType = dbType;
        }

        public string ParameterName { get; set; }

        public NGDbType? DbType { get; set; }

        public ParameterDirection Direction { get; set; }

        public object Value { get; set; }
    }

    public static class DbConvert
    {
        public static string ToSqlString(string value)
        {
            return value == null ? "null" : "'" + value.Replace("'", "''") + "'";
        }

        public static string ToSqlDateTime(DateTime value)
        {
            return "to_date('" + value.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss')";
        }
    }

    public class DbHelper
    {
        private static readonly Regex CallPattern = new Regex(@"^\s*call\s+\[(\w+)\]\s*$", RegexOptions.IgnoreCase);

        private static readonly Regex DeleteWithoutFrom = new Regex(@"\bdelete(?!\s+from\b)\s+", RegexOptions.IgnoreCase);

        public static int ExecuteNonQuery(string connString, string sql, params NGDataParameter[] parameters)
        {
            return Run(connString, sql, parameters, command => command.ExecuteNonQuery());
        }

        public static object ExecuteScalar(string connString, string sql, params NGDataParameter[] parameters)
        {
            return Run(connString, sql, parameters, command => command.ExecuteScalar());
        }

        public static DataTable GetDataTable(string connString, string sql, params NGDataParameter[] parameters)
        {
            return Run(connString, sql, parameters, ReadTable);
        }

        internal static DataTable ReadTable(MySqlCommand command)
        {
            DataTable table = new DataTable();
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                table.Load(reader);
            }
            return table;
        }

        internal static MySqlConnection Connect(string connString)
        {
            MySqlConnection connection = new MySqlConnection(connString);
            connection.Open();
            using (MySqlCommand mode = new MySqlCommand("SET SESSION sql_mode='ORACLE'", connection))
            {
                mode.ExecuteNonQuery();
            }
            return connection;
        }

        internal static T Run<T>(string connString, string sql, NGDataParameter[] parameters, Func<MySqlCommand, T> work)
        {
            using (MySqlConnection connection = Connect(connString))
            {
                return Execute(connection, sql, parameters, work);
            }
        }

        internal static T Execute<T>(MySqlConnection connection, string sql, NGDataParameter[] parameters, Func<MySqlCommand, T> work)
        {
            // one command is one unit, as on Oracle: committed when it succeeds, rolled back when it fails
            using (MySqlTransaction transaction = connection.BeginTransaction())
            using (MySqlCommand command = new MySqlCommand(DeleteWithoutFrom.Replace(sql, "delete from "), connection, transaction))
            {
                Match call = CallPattern.Match(sql);
                if (call.Success)
                {
                    command.CommandText = call.Groups[1].Value;
                    command.CommandType = CommandType.StoredProcedure;
                }
                parameters = parameters ?? new NGDataParameter[0];
                for (int i = 0; i < parameters.Length; i++)
                {
                    command.CommandText = command.CommandText.Replace("{" + i + "}", "@" + parameters[i].ParameterName);
                }
                foreach (NGDataParameter parameter in parameters)
                {
                    MySqlParameter added = command.Parameters.AddWithValue("@" + parameter.ParameterName, parameter.Value ?? DBNull.Value);
                    added.Direction = parameter.Direction;
                    if (parameter.DbType.HasValue)
                    {
                        added.MySqlDbType = parameter.DbType == NGDbType.Binary ? MySqlDbType.LongBlob : MySqlDbType.Decimal;
                    }
                }
                T result = work(command);
                transaction.Commit();
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (parameters[i].Direction != ParameterDirection.Input)
                    {
                        parameters[i].Value = command.Parameters[i].Value;
                    }
                }
                return result;
            }
        }
    }
}
