// Stand-in for the platform's Psoft common data access (Psoft.CommonDac): configured queries, BLOB files,
// SMS rows and the USB key.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using A3.A3Common.CommonUIP;
using NG.Data.DB;

namespace Psoft.CommonDac
{
    public class ReadDataWriteFile
    {
        private readonly string connString;

        public ReadDataWriteFile(string connString)
        {
            this.connString = connString;
        }

        /// <summary>Writes the first row's first column (a BLOB) to fileName, its length to size.</summary>
        public bool GetDBFile(string sql, string fileName, ref long size)
        {
            try
            {
                DataTable table = DbHelper.GetDataTable(connString, sql);
                if (table.Rows.Count == 0 || !(table.Rows[0][0] is byte[]))
                {
                    return false;
                }
                byte[] data = (byte[])table.Rows[0][0];
                File.WriteAllBytes(fileName, data);
                size = data.Length;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public class psoftcom
    {
        private readonly string connString;

        /// <summary>The queries, each a &lt;Data No="..."&gt; element holding its SQL, of the site's PsoftConfig/PsoftComData.xml.</summary>
        public string DataXmlFile { get; set; }

        public psoftcom(string account)
        {
            PubConnBuilder builder = new PubConnBuilder();
            connString = builder.GetClientDbConnectStr(builder.GetDefaultConnectionString(), account, DbcntConfigProvider.GetDbPrefixName());
            DataXmlFile = Path.Combine(HttpRuntime.AppDomainAppPath, "PsoftConfig", "PsoftComData.xml");
        }

        /// <summary>The rows of the configured query as XML, with swhere as its where clause when given.</summary>
        public string GetPsoftData(string dataNo, string swhere)
        {
            return Query(dataNo, string.IsNullOrEmpty(swhere) ? "" : " where " + swhere);
        }

        public string GetMessageList(string userid, string ocode)
        {
            return Query("MessageList", "", new NGDataParameter("userid", userid), new NGDataParameter("ocode", ocode));
        }

        public string GetWorkFlowMessage(string userid)
        {
            return Query("WorkFlowMessage", "", new NGDataParameter("userid", userid));
        }

        public string GetReportLevel(string userid)
        {
            return Query("ReportLevel", "", new NGDataParameter("userid", userid));
        }

        private string Query(string dataNo, string where, params NGDataParameter[] parameters)
        {
            try
            {
                XElement query = XDocument.Load(DataXmlFile).Root.Elements("Data").FirstOrDefault(d => (string)d.Attribute("No") == dataNo);
                if (query == null)
                {
                    return "没有配置取数编号: " + dataNo;
                }
                DataSet rows = new DataSet("PsoftData");
                rows.Tables.Add(DbHelper.GetDataTable(connString, query.Value.Trim() + where, parameters));
                rows.Tables[0].TableName = "Row";
                return rows.GetXml();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }

    public class M3_SMS
    {
        private readonly string connString;

        public string LastError { get; private set; } = "";

        public M3_SMS(string connString)
        {
            this.connString = connString;
        }

        /// <summary>One outgoing message for the M3 system.</summary>
        public bool Write_SMS_Comm(string bustype, string send, string receiver, string context, string func, string mobileno)
        {
            return Write("insert into m3_sms (bustype, sender, receiver, context, func, mobileno) values (@p1, @p2, @p3, @p4, @p5, @p6)",
                bustype, send, receiver, context, func, mobileno);
        }

        /// <summary>One outgoing message for the C6 system.</summary>
        public bool Write_SMS_C6(string bustype, string tel, string user, string content, string touser, string totel, string subtime)
        {
            return Write("insert into c6_sms (bustype, tel, username, content, touser, totel, subtime) values (@p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                bustype, tel, user, content, touser, totel, subtime);
        }

        private bool Write(string sql, params string[] values)
        {
            try
            {
                DbHelper.ExecuteNonQuery(connString, sql, values.Select((value, i) => new NGDataParameter("p" + (i + 1), value)).ToArray());
                return true;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return false;
            }
        }
    }

    /// <summary>
    /// Stand-in for the USB key device: a plain stand-in. The key answers with its serial; a code passes
    /// when it is the user's key serial and today lies within the key's dates.
    /// </summary>
    public class SecService
    {
        private static readonly SecService Instance = new SecService();

        private static readonly Random Seeds = new Random();

        public static SecService getInstance()
        {
            return Instance;
        }

        public int getSeedCode()
        {
            lock (Seeds)
            {
                return Seeds.Next(100000, int.MaxValue);
            }
        }

        public int CheckKey(string secCode, string keyInfo, string startDate, string endDate)
        {
            return CheckICKey(secCode, keyInfo, startDate, endDate);
        }

        public static int CheckICKey(string secCode, string keyInfo, string startDate, string endDate)
        {
            DateTime start, end;
            bool dated = DateTime.TryParse(startDate, out start) & DateTime.TryParse(endDate, out end);
            return !string.IsNullOrEmpty(keyInfo) && secCode == keyInfo && dated && start <= DateTime.Today && DateTime.Today <= end ? 1 : 0;
        }
    }
}
