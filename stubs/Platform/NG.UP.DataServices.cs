// Stand-in for the platform's data services (NG.UP.DataServices): the session's connection string.
using System;

namespace NG.UP.DataServices
{
    public class DbHelper : NG.Data.DB.DbHelper
    {
    }

    public static class ConnectionInfoService
    {
        [ThreadStatic]
        private static string sessionConnectString;

        public static void SetSessionConnectString(string connectString)
        {
            sessionConnectString = connectString;
        }
    }
}
