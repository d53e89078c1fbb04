using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CommonService.Tests
{
    /// <summary>
    /// Calls the running site as a client does (SOAP 1.1) and puts rows straight into MariaDB.
    /// </summary>
    public static class Site
    {
        public static readonly XNamespace Ns = "http://tempuri.org/";

        public static readonly string Var = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "var"));

        private static readonly HttpClient Http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/"), Timeout = TimeSpan.FromMinutes(5) };

        /// <summary>Posts method(parameters) to page and returns the method's result element.</summary>
        public static XElement Call(string page, string method, params object[] parameters)
        {
            XElement call = new XElement(Ns + method, Fields(parameters));
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            string envelope = new XElement(soap + "Envelope", new XElement(soap + "Body", call)).ToString();
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, page) { Content = new StringContent(envelope, Encoding.UTF8, "text/xml") };
            request.Headers.Add("SOAPAction", "\"http://tempuri.org/" + method + "\"");
            string answer = Http.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
            XElement result = XDocument.Parse(answer).Descendants(Ns + method + "Result").FirstOrDefault();
            Assert.True(result != null, answer);
            return result;
        }

        /// <summary>Elements from name, value pairs.</summary>
        public static XElement[] Fields(params object[] pairs)
        {
            return Enumerable.Range(0, pairs.Length / 2).Select(i => new XElement(Ns + (string)pairs[2 * i], pairs[2 * i + 1])).ToArray();
        }

        /// <summary>The values of one column of the rows of a result.</summary>
        public static string[] Column(XElement result, string name)
        {
            return result.Descendants(Ns + name).Select(e => e.Value).ToArray();
        }

        /// <summary>A string array as the site's SOAP takes it.</summary>
        public static XElement[] Strings(params string[] values)
        {
            return values.Select(value => new XElement(Ns + "string", value)).ToArray();
        }

        /// <summary>Runs sql (with @p0, @p1 ... for values) and returns the first column of the first row.</summary>
        public static object Sql(string sql, params object[] values)
        {
            return SqlOn("ng0001", sql, values);
        }

        /// <summary>Prepares an account database as the platform has it.</summary>
        public static void Account(string database)
        {
            Sql("create database if not exists " + database);
            SqlOn(database, File.ReadAllText(Path.Combine(Var, "..", "stubs", "platform.sql")));
        }

        public static object SqlOn(string database, string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection("Server=127.0.0.1;Port=3306;User ID=ng;Password=ng;Database=" + database))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand("SET sql_mode=ORACLE; " + sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return command.ExecuteScalar();
            }
        }
    }
}
