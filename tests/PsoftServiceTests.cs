/*
 * Tests the PsoftService and PsoftVisualMeeting SOAP pages of the running site. Each test first
 * puts its own rows into the account database with Sql, or into a second account with SqlOn, and
 * then checks what Call returns. Test rows use code prefixes such as TP, TPM, TPA or TPS, and
 * every test deletes rows with its prefix before inserting, so a test can run again over the
 * leftovers of an earlier run.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static CommonService.Tests.Site;

namespace CommonService.Tests
{
    public class PsoftServiceTests
    {
        private const string Page = "PsoftService.asmx";

        /// <summary>
        /// The site's working folder, whose Upload and Download subfolders the attachment calls
        /// read and write.
        /// </summary>
        private static readonly string Src = Path.Combine(Var, "..", "src");

        /// <summary>
        /// Turns (code, file name) pairs into InterfaceObj elements that point at the attach column
        /// of the attach row with that code, in account 0001; a trailing unpaired item is dropped
        /// by the integer halving.
        /// </summary>
        private static XElement[] Blobs(params string[] codeAndFiles)
        {
            return Enumerable.Range(0, codeAndFiles.Length / 2).Select(i => new XElement(Ns + "InterfaceObj", Fields("TableName", "attach", "KeyColName", "code",
                "KeyValue", codeAndFiles[2 * i], "BlobColName", "attach", "FileName", codeAndFiles[2 * i + 1], "DBCode", "0001"))).ToArray();
        }

        [Fact]
        public void ConfiguredData()
        {
            // Two rows under the test prefix give the data set behind dataNo 1 a known content.
            Sql("delete from bg_pub_info_m where code like 'TP-%'; insert into bg_pub_info_m (code, title) values ('TP-1', '甲'), ('TP-2', '乙')");
            // With an empty swhere, no filter is applied, so the second inserted title must also
            // appear.
            Assert.Contains("<title>乙</title>", Call(Page, "GetPsoftData", "dataNo", "1", "swhere", "").Value);
            // swhere is passed as a SQL condition; here it narrows the rows to the first one.
            string one = Call(Page, "GetPsoftData", "dataNo", "1", "swhere", "code like 'TP-%' and title = '甲'").Value;
            // The result parses as XML with one Row element per row and a child element per
            // column.
            Assert.Equal(new[] { "TP-1" }, XElement.Parse(one).Elements("Row").Select(r => r.Element("code").Value));
            // An unconfigured number yields a fixed text ending in that number instead of rows.
            Assert.Equal("没有配置取数编号: 99", Call(Page, "GetPsoftData", "dataNo", "99", "swhere", "").Value);
            Assert.EndsWith("PsoftComData.xml", Call(Page, "getxmlpath").Value);
            // This is the same account code that Blobs and the as_byName arguments use.
            Assert.Equal("0001", Call("PsoftVisualMeeting.asmx", "GetCurrentDefaultAccount").Value);
        }

        [Fact]
        public void OfficeLists()
        {
            // The two detail rows differ only in their last column, '01' and '02', which decides
            // which list shows each message; the mail row is unread (read_flag 0).
            Sql(@"delete from remind_msg where code like 'TPM%'; delete from remind_msg_d where code like 'TPM%'; delete from mail_m where code = 'TPW1'; delete from report_level where code = 'TPR1';
                insert into remind_msg (code, title) values ('TPM1', '会议提醒'), ('TPM2', '审批提醒');
                insert into remind_msg_d values ('TPM1', 0, 'wang', '01'), ('TPM2', 0, 'wang', '02');
                insert into mail_m (code, to_emp, description, read_flag) values ('TPW1', 'wang', '请审批', 0); insert into report_level values ('TPR1', '月报', null, 'wang')");
            // GetMessageList is expected to show the '01' message and leave out the '02' one.
            string list = Call(Page, "GetMessageList", "userid", "wang").Value;
            Assert.Contains("会议提醒", list);
            Assert.DoesNotContain("审批提醒", list);
            // GetMessageList2 takes that column as ocode, so '02' brings back the message that
            // GetMessageList hid.
            Assert.Contains("审批提醒", Call(Page, "GetMessageList2", "userid", "wang", "ocode", "02").Value);
            Assert.Contains("请审批", Call(Page, "GetWorkFlowMessage", "userid", "wang").Value);
            Assert.Contains("月报", Call(Page, "GetReportLevel", "userid", "wang").Value);
        }

        [Fact]
        public void Attachments()
        {
            Sql("delete from attach where code like 'TPA%'; insert into attach (code) values ('TPA1'), ('TPA2')");
            // The two files are 3 and 5 characters long, which is where the 8 below comes from.
            File.WriteAllText(Path.Combine(Src, @"Upload\tp1.txt"), "abc");
            File.WriteAllText(Path.Combine(Src, @"Upload\tp2.txt"), "defgh");
            XElement[] both = Blobs("TPA1", "tp1.txt", "TPA2", "tp2.txt");
            // Storing the blobs answers "1", and the uploaded file is removed afterwards.
            Assert.Equal("1", Call(Page, "UpdateDocBlobData", "interfaceObj", both).Value);
            Assert.False(File.Exists(Path.Combine(Src, @"Upload\tp1.txt")));

            // Reading the blobs back writes them into Download and answers the total byte count: 3
            // + 5 = 8.
            Assert.Equal("8", Call(Page, "ReadDocBlobData", "interfaceObj", both).Value);
            Assert.Equal("defgh", File.ReadAllText(Path.Combine(Src, @"Download\tp2.txt")));
            // DelFile with type 0 removes the files that were written to Download.
            Assert.Equal("1", Call(Page, "DelFile", "type", "0", "interfaceObj", both).Value);
            Assert.False(File.Exists(Path.Combine(Src, @"Download\tp2.txt")));

            // Naming a file that is not in Upload makes the update answer "0".
            Assert.Equal("0", Call(Page, "UpdateDocBlobData", "interfaceObj", Blobs("TPA1", "none.txt")).Value);
            // A blob column name containing a space is refused: the read answers "0".
            XElement spaced = Blobs("TPA1", "tp1.txt")[0];
            spaced.Element(Ns + "BlobColName").Value = "attach x";
            Assert.Equal("0", Call(Page, "ReadDocBlobData", "interfaceObj", spaced).Value);
        }

        [Fact]
        public void TextMessages()
        {
            // Matches the account database that Sql itself uses, so the rows can be checked
            // directly.
            const string db = "Server=127.0.0.1;Port=3306;User ID=ng;Password=ng;Database=ng0001";
            Sql("delete from m3_sms where bustype = 'TPS'; delete from c6_sms where bustype = 'TPS'");
            Assert.Equal("1", Call(Page, "Update_M3_SMS", "as_connectstring", db, "as_bustype", "TPS", "as_send", "wang", "as_receiver", "li", "as_context", "开会", "as_func", "1", "as_mobileno", "13800000000").Value);
            // The || concatenation works because SqlOn switches the session to sql_mode ORACLE.
            Assert.Equal("开会/13800000000", Sql("select context || '/' || mobileno from m3_sms where bustype = 'TPS' and sender = 'wang' and receiver = 'li'"));
            object[] c6 = { "as_connectstring", db, "as_bustype", "TPS", "smstel", "1", "smsuser", "wang", "smscontent", "审批", "smstouser", "li", "smstotel", "2", "subtime", "2026-12-01" };
            Assert.Equal("1", Call(Page, "Update_C6_SMS", c6).Value);
            Assert.Equal("审批", Sql("select content from c6_sms where bustype = 'TPS' and touser = 'li' and totel = '2'"));
            // another account of the platform, its keys in another order
            Account("ng0002");
            SqlOn("ng0002", "delete from m3_sms where bustype = 'TPS'");
            // The same call with the keys reordered and written in lower case still reaches
            // ng0002.
            Assert.Equal("1", Call(Page, "Update_M3_SMS", "as_connectstring", "database=ng0002;Server=127.0.0.1;User ID=ng;Password=ng;Port=3306", "as_bustype", "TPS", "as_send", "zhao", "as_receiver", "li", "as_context", "出差", "as_func", "1", "as_mobileno", "13900000000").Value);
            Assert.Equal("出差", SqlOn("ng0002", "select context from m3_sms where bustype = 'TPS' and sender = 'zhao'"));

            // Port 1 is meant to make the connection fail, so the call answers "0".
            const string refused = "Server=127.0.0.1;Port=1;User ID=ng;Password=ng;Database=ng0001";
            Assert.Equal("0", Call(Page, "Update_M3_SMS", "as_connectstring", refused, "as_bustype", "TPS", "as_send", "", "as_receiver", "", "as_context", "", "as_func", "", "as_mobileno", "").Value);
            // Index 1 holds the connection string value, so the rest of the C6 call stays
            // unchanged.
            c6[1] = refused;
            // a connection string on other servers or credentials than the accounts' is not tried
            Assert.Equal("0", Call(Page, "Update_C6_SMS", c6).Value);
        }

        [Fact]
        public void UsbKeys()
        {
            // Two calls in a row give different seeds.
            Assert.NotEqual(Call(Page, "getSeedCode").Value, Call(Page, "getSeedCode").Value);
            // tpu1 has a current key, tpu2's key dates are long past, and tpu3 has flag '0' in
            // security_users; the init row with code usb switches the key check on.
            Sql(@"delete from security_users where name like 'tpu%'; delete from secuser where logid like 'tpu%'; delete from init where code = 'usb';
                insert into security_users values ('tpu1', '1'), ('tpu2', '1'), ('tpu3', '0');
                insert into secuser (logid, keyinfo, keystartdate, keyenddate) values ('tpu1', 'K1', '2026-01-01', '2099-12-31'), ('tpu2', 'K2', '2020-01-01', '2020-12-31'), ('tpu3', 'K3', '2026-01-01', '2099-12-31');
                insert into init (code, info_int) values ('usb', 1)");
            Func<string, string, string> check = (user, code) => Call(Page, "CheckUserPassUSBVal", "as_byName", "0001", "sLogID", user, "secCode", code).Value;
            // Only a matching key, within its dates, for a user flagged '1' is accepted.
            Assert.Equal("1", check("tpu1", "K1"));
            Assert.Equal("0", check("tpu1", "K9"));
            Assert.Equal("0", check("tpu2", "K2"));
            Assert.Equal("0", check("tpu3", "K3"));
            // With the switch off, tpu1 still passes and tpu2 is still refused.
            Sql("update init set info_int = 0 where code = 'usb'");
            Assert.Equal("1", check("tpu1", "K1"));
            Assert.Equal("0", check("tpu2", "K2"));
        }

        [Fact]
        public void FunctionValues()
        {
            // T_ALL's SQL, which joins @arg1 through @arg20 with commas, is built in C# and bound
            // as @p0, so it is stored as plain text.
            Sql("delete from func_def where func_code in ('T_FIRST', 'T_ALL'); insert into func_def values ('T_FIRST', 'select @arg1'), ('T_ALL', @p0)",
                "select " + string.Join(" || ',' || ", Enumerable.Range(1, 20).Select(i => "@arg" + i)));
            // For n = 3 this calls GetFuncValue3 with arg1 = a1, arg2 = a2 and arg3 = a3, after
            // the account and function code.
            Func<string, int, string> value = (code, n) => Call(Page, "GetFuncValue" + n,
                new object[] { "as_byName", "0001", "as_func_code", code }.Concat(Enumerable.Range(1, n).SelectMany(i => new object[] { "arg" + i, "a" + i })).ToArray()).Value;
            // Every overload from 1 to 20 arguments must pass arg1 through to the function.
            for (int n = 1; n <= 20; n++)
            {
                Assert.Equal("a1", value("T_FIRST", n));
            }
            // With all 20 arguments, T_ALL gives a1,a2,...,a20.
            Assert.Equal(string.Join(",", Enumerable.Range(1, 20).Select(i => "a" + i)), value("T_ALL", 20));
        }

        [Fact]
        public void MeetingUrls()
        {
            const string page = "PsoftVisualMeeting.asmx";
            // The space in the customer key comes back percent-encoded as %20 in the query.
            Assert.Equal("http://127.0.0.1:8080/visualmeeting/open?customerKey=CK%201", Call(page, "GetOpenVisualMeetingUrl", "CustomerKey", "CK 1").Value);
            Sql("delete from visualmeeting_license where customer_key = 'CK1'; insert into visualmeeting_license values ('CK1', 'LIC-9')");
            // Index 1 holds the customer key, and the test changes it later to try an unknown one.
            object[] call = { "Psoft_customerkey", "CK1", "alias", "0001", "Psoft_loginid", "wang", "Psoft_username", "wang", "Psoft_email", "w@example.com", "Psoft_role", "host" };
            XElement meeting = Call(page, "GetLicenseAndMeetingUrl", call);
            // The query carries the customer key, the license stored for it, and the login id.
            Assert.StartsWith("http://127.0.0.1:8080/visualmeeting/meeting?customerKey=CK1&license=LIC-9&loginid=wang", meeting.Element(Ns + "Url").Value);
            Assert.Equal("", meeting.Element(Ns + "Error").Value);
            // A key with no license row gives an empty Url and a non-empty Error.
            call[1] = "CK404";
            XElement unknown = Call(page, "GetLicenseAndMeetingUrl", call);
            Assert.Equal("", unknown.Element(Ns + "Url").Value);
            Assert.NotEmpty(unknown.Element(Ns + "Error").Value);
        }
    }
}
