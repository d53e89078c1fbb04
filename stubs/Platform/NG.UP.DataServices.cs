// Stand-in for the platform's data services (NG.UP.DataServices): the session's connection, which the
// platform stand-ins work on; the default account's while none is set.
using System;
using System.Data;
using System.Web;
using A3.A3Common.CommonUIP;
using MySqlConnector;
using NG.Data.DB;

namespace NG.UP.DataServices
{
    public class DbHelper : NG.Data.DB.DbHelper
    {
        private const string HeldConnection = "NG.UP.DataServices.DbHelper.Connection";

        /// <summary>Holds the session's connection open until Close.</summary>
        public static void Open()
        {
            HttpContext.Current.Items[HeldConnection] = Connect(ConnectionInfoService.GetSessionConnectString());
        }

        public static void Close()
        {
            MySqlConnection held = HttpContext.Current.Items[HeldConnection] as MySqlConnection;
            if (held != null)
            {
                held.Dispose();
                HttpContext.Current.Items.Remove(HeldConnection);
            }
        }

        internal static T OnSession<T>(string sql, Func<MySqlCommand, T> work, params NGDataParameter[] parameters)
        {
            MySqlConnection held = HttpContext.Current == null ? null : HttpContext.Current.Items[HeldConnection] as MySqlConnection;
            return held != null ? Execute(held, sql, parameters, work) : Run(ConnectionInfoService.GetSessionConnectString(), sql, parameters, work);
        }

        internal static DataTable SessionTable(string sql, params NGDataParameter[] parameters)
        {
            return OnSession(sql, ReadTable, parameters);
        }

        internal static object SessionScalar(string sql, params NGDataParameter[] parameters)
        {
            return OnSession(sql, command => command.ExecuteScalar(), parameters);
        }
    }

    public static class ConnectionInfoService
    {
        private const string SessionConnectString = "NG.UP.DataServices.ConnectionInfoService.ConnectString";

        public static void SetSessionConnectString(string connectString)
        {
            HttpContext.Current.Items[SessionConnectString] = connectString;
        }

        public static string GetSessionConnectString()
        {
            string connectString = HttpContext.Current == null ? null : (string)HttpContext.Current.Items[SessionConnectString];
            if (connectString == null)
            {
                PubConnBuilder builder = new PubConnBuilder();
                connectString = builder.GetClientDbConnectStr(builder.GetDefaultConnectionString(), "", DbcntConfigProvider.GetDbPrefixName());
            }
            return connectString;
        }
    }
}
