// Stand-in for the platform's connection builders (A3.A3Common): the accounts' connection strings,
// read from the site's Web.config (connection string NG, appSettings DefaultAccount and DbPrefixName).
using System;
using System.Configuration;
using MySqlConnector;

namespace A3.A3Common.CommonUIP
{
    public class PubConnBuilder
    {
        public string GetDefaultAccount()
        {
            return ConfigurationManager.AppSettings["DefaultAccount"];
        }

        public string GetDefaultConnectionString()
        {
            return ConfigurationManager.ConnectionStrings["NG"].ConnectionString;
        }

        /// <summary>The connection string of an account (or its database).</summary>
        public string GetConnectionString(string alias, bool isPub)
        {
            return GetClientDbConnectStr(GetDefaultConnectionString(), alias, DbcntConfigProvider.GetDbPrefixName());
        }

        public string GetClientDbConnectStr(string connString, string dbCode, string dbPrefixName)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(connString);
            // dbCode: the account (0001) or its database (ng0001)
            string database = string.IsNullOrEmpty(dbCode) ? GetDefaultAccount() : dbCode;
            builder.Database = database.StartsWith(dbPrefixName, StringComparison.OrdinalIgnoreCase) ? database : dbPrefixName + database;
            return builder.ConnectionString;
        }
    }

    public static class DbcntConfigProvider
    {
        public static string GetDbPrefixName()
        {
            return ConfigurationManager.AppSettings["DbPrefixName"];
        }
    }
}

namespace A3.A3Common.BrinotiaCommonUIP
{
    using A3.A3Common.CommonUIP;

    public class BrinotiaPubConnBuilder
    {
        public string GetCurrentDefaultConnString()
        {
            PubConnBuilder builder = new PubConnBuilder();
            return builder.GetClientDbConnectStr(builder.GetDefaultConnectionString(), builder.GetDefaultAccount(), DbcntConfigProvider.GetDbPrefixName());
        }
    }
}
