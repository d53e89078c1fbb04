/*
 * Tests BrinotiaWebServiceBaseDataBELTENOR.asmx across several areas: reading HR departments,
 * people and units; archiving rolls with their attachments into a zip; paging material data;
 * copying contract attachments to the archive folder; and submitting a contract to the law server.
 * Before every test, the constructor reseeds the roll table, a project, file links, attachment
 * index rows and attachment contents shared by the archive, upload and contract tests. HR and
 * material replies are read in their own namespaces, and the other replies in the shared one.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static CommonService.Tests.Site;

namespace CommonService.Tests
{
    public class BrinotiaWebServiceBaseDataBELTENORTests
    {
        private const string Page = "BrinotiaWebServiceBaseDataBELTENOR.asmx";

        /// <summary>
        /// HR replies are qualified with this namespace; Ids collects every id element in it at any
        /// depth.
        /// </summary>
        private static readonly XNamespace Hr = "http://hr.example/";

        private static readonly XNamespace Supplier = "http://supplier.example/";

        private static string[] Ids(XElement result)
        {
            return result.Descendants(Hr + "id").Select(e => e.Value).ToArray();
        }

        public BrinotiaWebServiceBaseDataBELTENORTests()
        {
            // Links run from roll to file_pige_files to asr_info to attach. TR1 reaches TA9
            // (b.txt, world) through TF1 and TB9, and TR2 reaches TA7 (d.txt) through TF2 and TB7.
            // TK9 has its own attachment, TA8, for the contract test.
            Sql(@"create table if not exists t_roll (code VARCHAR2(50), pc VARCHAR2(50), file_code VARCHAR2(50), file_name VARCHAR2(200), secret_level VARCHAR2(20));
                delete from t_roll; delete from project_table where pc = 'TQ1'; delete from file_pige_files where code in ('TF1', 'TF2');
                delete from asr_info where bill_code in ('TB9', 'TK9', 'TB7'); delete from attach where code in ('TA9', 'TA8', 'TA7');
                insert into t_roll values ('TR1', 'TQ1', 'AJ-001', '案卷一', '秘密'), ('TR2', 'TQ1', 'AJ-002', '案卷二', '秘密'); insert into project_table (pc, project_name, project_address) values ('TQ1', '归档项目', '上海');
                insert into file_pige_files values ('TF1', '文件一', 'TB9', 'TR1'), ('TF2', '文件二', 'TB7', 'TR2');
                insert into asr_info values ('TB9', 'TA9', 'b.txt', '备注'), ('TK9', 'TA8', 'c.txt', null), ('TB7', 'TA7', 'd.txt', null);
                insert into attach values ('TA9', 'b.txt', 'world'), ('TA8', 'c.txt', 'contract'), ('TA7', 'd.txt', 'second')");
        }

        [Fact]
        public void HandsOnHRData()
        {
            Assert.Equal(new[] { "D01", "D02" }, Ids(Call(Page, "getAllDepart")));
            Assert.Equal("工程部", Call(Page, "getDepartById", "departmentId", "D02").Descendants(Hr + "name").Single().Value);
            XElement unknown = Call(Page, "getDepartById", "departmentId", "D99");
            Assert.Equal("0", unknown.Element(Hr + "success").Value);
            Assert.NotEmpty(unknown.Element(Hr + "message").Value);
            // With timeSpecified true, only records changed after the date are listed, and D02 is
            // the only such department.
            Assert.Equal(new[] { "D02" }, Ids(Call(Page, "getDeparts", "dateTime", new DateTime(2026, 1, 1), "timeSpecified", true)));
            // The same date filter on people leaves only P03.
            Assert.Equal(new[] { "P03" }, Ids(Call(Page, "getPerson", "dateTime", new DateTime(2026, 3, 15), "timeSpecified", true)));
            // With timeSpecified false the date is ignored, and all three people come back.
            Assert.Equal(new[] { "P01", "P02", "P03" }, Ids(Call(Page, "getPerson", "dateTime", new DateTime(2026, 3, 15), "timeSpecified", false)));
            Assert.Equal("张三", Call(Page, "getPersonById", "personId", "P01").Descendants(Hr + "name").Single().Value);
            Assert.Equal("3", Call(Page, "getPersonCount").Element(Hr + "count").Value);
            // start is a zero-based offset: skipping one of P01, P02 and P03 and taking one gives
            // P02.
            Assert.Equal(new[] { "P02" }, Ids(Call(Page, "getPersons", "start", 1, "startSpecified", true, "max", 1, "maxSpecified", true)));
            Assert.Equal(new[] { "U01", "U02" }, Ids(Call(Page, "getAllUnit")));
            Assert.Equal("设计院", Call(Page, "getUnitById", "unitId", "U02").Descendants(Hr + "name").Single().Value);
            Assert.Equal(new[] { "U02" }, Ids(Call(Page, "getUnits", "dateTime", new DateTime(2026, 1, 1), "timeSpecified", true)));
        }

        [Fact]
        public void ArchivesARollToTheFileServer()
        {
            // The zip lands at this fixed path under Var. It is deleted first so that the checks
            // read what this call wrote.
            string archived = Path.Combine(Var, "ArchiveFiles", "archive", "1@1", "2@12", "11@27", "1@479", "5@485", "testerngpige.zip");
            File.Delete(archived);
            XElement done = Call(Page, "PigeBill", "code", "TR1", "ws_table", "t_roll", "userName", "tester");
            Assert.Equal("1", done.Element(Ns + "Success").Value);
            // A successful archive reports Errcode 5 alongside Success 1.
            Assert.Equal("5", done.Element(Ns + "Errcode").Value);
            using (ZipArchive zip = ZipFile.OpenRead(archived))
            {
                Assert.Equal("world", new StreamReader(zip.GetEntry("b.txt").Open()).ReadToEnd());
                XElement sip = XElement.Load(zip.GetEntry("sip-data.xml").Open());
                // The manifest lists project name and address, then roll fields, then file fields,
                // then the attachment name and remark, in this order.
                Assert.Equal(new[] { "归档项目", "上海", "AJ-", "案卷一", "秘密", "AJ-", "文件一", "b.txt", "备注" }, sip.Descendants("Description").Elements().Select(e => e.Value));
            }
            // Archiving TR2 writes to the same zip path.
            Assert.Equal("1", Call(Page, "PigeBill", "code", "TR2", "ws_table", "t_roll", "userName", "tester").Element(Ns + "Success").Value);
            using (ZipArchive zip = ZipFile.OpenRead(archived))
            {
                // The zip now holds only TR2's attachment and a new manifest, so each archive
                // replaces the file instead of adding to it.
                Assert.Equal(new[] { "d.txt", "sip-data.xml" }, zip.Entries.Select(e => e.FullName).OrderBy(name => name));
            }

            // An empty code, a table name with a semicolon and an unknown table are each refused
            // with Errcode 1.
            Assert.Equal("1", Call(Page, "PigeBill", "code", "", "ws_table", "t_roll", "userName", "tester").Element(Ns + "Errcode").Value);
            Assert.Equal("1", Call(Page, "PigeBill", "code", "TR1", "ws_table", "t_roll;x", "userName", "tester").Element(Ns + "Errcode").Value);
            Assert.Equal("1", Call(Page, "PigeBill", "code", "TR1", "ws_table", "no_such_roll", "userName", "tester").Element(Ns + "Errcode").Value);
            // a roll without its project writes no manifest and archives nothing
            XElement unmatched = Call(Page, "PigeBill", "code", "TR9", "ws_table", "t_roll", "userName", "tester");
            // TR9 is not in t_roll; the call reports Success 0 with Errcode 4.
            Assert.Equal("0", unmatched.Element(Ns + "Success").Value);
            Assert.Equal("4", unmatched.Element(Ns + "Errcode").Value);
        }

        [Fact]
        public void HandsOnMaterials()
        {
            // start 1 skips the first of the span's three materials, and max 5 exceeds what
            // remains, so two come back.
            XElement page = Call(Page, "GetProjectOutStockMaterialData", "spanCode", "2026-11", "start", 1, "max", 5);
            Assert.Equal(new[] { "M02", "M03" }, page.Descendants(Supplier + "Code").Select(e => e.Value));
            Assert.Equal("3", Call(Page, "GetSpanMaterialCount", "spanCode", "2026-11").Element(Supplier + "Count").Value);
        }

        [Fact]
        public void UploadsContractAttachments()
        {
            // contractdoc is a folder path under ArchiveFiles, and TB9's attachment b.txt is
            // copied there with its content.
            Assert.Equal("1", Call(Page, "uploadAsr", "code", "TB9", "user_name", "tester", "contractdoc", "contracts/TB9").Element(Ns + "Success").Value);
            Assert.Equal("world", File.ReadAllText(Path.Combine(Var, "ArchiveFiles", "contracts", "TB9", "b.txt")));
            // A bill with no attachments still succeeds.
            Assert.Equal("1", Call(Page, "uploadAsr", "code", "TB-none", "user_name", "tester", "contractdoc", "contracts").Element(Ns + "Success").Value);
        }

        [Fact]
        public void SubmitsAContractToTheLawServer()
        {
            // Name/value pairs in the order the service takes them; index 7 holds the contractName
            // value.
            object[] contract = { "id", "TK9", "systemID", "ERP", "contracted", "", "contractName", "买卖合同", "contractTypeID", "1", "account", "", "firstPartyID", "",
                "firstPartyName", "甲方", "secondPartyID", "", "secondPartyName", "乙方", "mainContractID", "", "mainContractName", "", "time", "2026-12-01",
                "writeUnitID", "", "writeDepID", "", "writer", "tester", "assumeUnit", "", "assumeDep", "", "ContractDoc", "contracts/TK9" };
            XNamespace law = "http://law.example/";
            Assert.Equal("1", Call(Page, "contractmanger", contract).Element(law + "success").Value);
            // The contract is written as TK9.xml under LawContracts, and TK9's attachment c.txt is
            // copied to the ContractDoc folder.
            Assert.Equal("买卖合同", XElement.Load(Path.Combine(Var, "LawContracts", "TK9.xml")).Element("contractName").Value);
            Assert.Equal("contract", File.ReadAllText(Path.Combine(Var, "ArchiveFiles", "contracts", "TK9", "c.txt")));

            // Blanking contractName makes the service refuse the contract with the message checked
            // below.
            contract[7] = "";
            XElement refused = Call(Page, "contractmanger", contract);
            Assert.Equal("0", refused.Element(law + "success").Value);
            Assert.Equal("合同编号或名称为空", refused.Element(law + "message").Value);
        }
    }
}
