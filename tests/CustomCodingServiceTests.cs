/*
 * Tests bar code creation and parsing, item serial numbers and stored function evaluation. The
 * constructor installs the same rule in the default database and, after Account sets it up, in
 * ng0002, with only the prefix differing. Calls made with Login("ng0002") can therefore be told
 * apart from calls without it by the prefix of the codes.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static CommonService.Tests.Site;

namespace CommonService.Tests
{
    public class CustomCodingServiceTests
    {
        private const string Page = "CustomCodingService.asmx";

        /// <summary>
        /// p0 is the rule code, p1 the business type, p2 the prefix, and p3 and p4 the settings of
        /// the item and lot fields. The Create and Confirm business rows point to the same rule, so
        /// codes made with it parse back with it. The numbers 4 and 3 used below match the widths
        /// of the sample keys A001 and L01.
        /// </summary>
        private const string Rule = @"delete from barcode_rule where rule_code = @p0; delete from barcode_rule_field where rule_code = @p0; delete from barcode_biz_rule where biz_type = @p1;
            insert into barcode_rule values (@p0, @p2); insert into barcode_rule_field values (@p0, 1, 'item', @p3), (@p0, 2, 'lot', @p4);
            insert into barcode_biz_rule values (@p1, 'Create', @p0), (@p1, 'Confirm', @p0)";

        public CustomCodingServiceTests()
        {
            Sql(Rule, "TR", "TBIZ", "BC", 4, 3);
            Account("ng0002");
            SqlOn("ng0002", Rule, "TR", "TBIZ", "X2", 4, 3);
        }

        /// <summary>
        /// Selects the account database for the WithLogin calls by its code.
        /// </summary>
        private static XElement Login(string database)
        {
            return new XElement(Ns + "DBCode", database);
        }

        [Fact]
        public void CreatesBarCodes()
        {
            // Each KeyValue holds item and lot separated by a comma; A003 gives only the item.
            const string keys = "<BarCodeCreateParm><KeyValue>A001,L01</KeyValue><KeyValue>A002,L02</KeyValue><KeyValue>A003</KeyValue></BarCodeCreateParm>";
            // Worked case: prefix BC, item A001 and lot L01 give BCA001L01. The A003 key, which
            // has no lot, is left out of the result.
            Assert.Equal("<BarCodeCreateResult><BarCodeValue key=\"A001,L01\">BCA001L01</BarCodeValue><BarCodeValue key=\"A002,L02\">BCA002L02</BarCodeValue></BarCodeCreateResult>",
                Call(Page, "CreateBarCodeByXmlRet", "bizTypeCode", "TBIZ", "keyValue", keys).Value);
            XElement created = Call(Page, "CreateBarCodeByStrRet", "BizTypeCode", "TBIZ", "KeyValue", keys);
            Assert.Equal(new[] { "BCA001L01", "BCA002L02" }, Column(created, "BarCode"));
            Assert.Equal(new[] { "TR", "TR" }, Column(created, "RuleCode"));
            // The ng0002 rule uses prefix X2, so the same keys give X2 codes.
            Assert.Equal(new[] { "X2A001L01", "X2A002L02" }, Column(Call(Page, "CreateBarCodeByStrRetWithLogin", "BizTypeCode", "TBIZ", "KeyValue", keys, "interfaceObj", Login("ng0002")), "BarCode"));
            // An unknown business type gives an empty result element rather than an error.
            Assert.Equal("<BarCodeCreateResult></BarCodeCreateResult>", Call(Page, "CreateBarCodeByXmlRet", "bizTypeCode", "NOBIZ", "keyValue", keys).Value);

            // Installs rule PS with prefix P for business type PMORD_SER on ng0002 before calling
            // Test, which is expected to give 5000 distinct codes and end with the one below.
            SqlOn("ng0002", Rule, "PS", "PMORD_SER", "P", 15, 19);
            string[] test = Column(Call(Page, "Test"), "BarCode");
            Assert.Equal(5000, test.Distinct().Count());
            Assert.Equal("PN0606050002-000N0606050002-0005000", test.Last());
        }

        [Fact]
        public void ParsesBarCodes()
        {
            const string parsed = "<BarCode><Object code=\"item\">A001</Object><Object code=\"lot\">L01</Object></BarCode>";
            Assert.Equal("<BarCodeParseResult>" + parsed + "</BarCodeParseResult>",
                Call(Page, "ParseBarCodeByXmlRet", "BizTypeCode", "TBIZ", "BarCode", "<BarCodeParse><BarCode>BCA001L01</BarCode></BarCodeParse>").Value);
            // The single form returns code,value pairs, each ended by a semicolon.
            Assert.Equal("item,A001;lot,L01;", Call(Page, "ParseBarCodeSingle", "BizTypeCode", "TBIZ", "BarCode", "BCA001L01").Value);
            Assert.Equal("item,A002;lot,L02;", Call(Page, "ParseBarCodeSingleWithLogin", "BizTypeCode", "TBIZ", "BarCode", "X2A002L02", "interfaceObj", Login("ng0002")).Value);
            Assert.Equal("<BarCodeParseResult>" + parsed + "</BarCodeParseResult>",
                Call(Page, "ParseBarCodeByXmlRetWithLogin", "BizTypeCode", "TBIZ", "BarCode", "<BarCodeParse><BarCode>X2A001L01</BarCode></BarCodeParse>", "interfaceObj", Login("ng0002")).Value);
            // An unknown business type and a code shorter than the rule's fields both parse to an
            // empty string.
            Assert.Equal("", Call(Page, "ParseBarCodeSingle", "BizTypeCode", "NOBIZ", "BarCode", "BCA001L01").Value);
            Assert.Equal("", Call(Page, "ParseBarCodeSingle", "BizTypeCode", "TBIZ", "BarCode", "BCA001").Value);
        }

        [Fact]
        public void GivesSerialNumbers()
        {
            // TS1 starts at 0 with flag 1; TS2 starts at 100 with flag 0.
            Sql("delete from item_serial where itemno in ('TS1', 'TS2'); insert into item_serial values ('TS1', '1', 0), ('TS2', '0', 100)");
            XElement[] two = { new XElement(Ns + "DVO_SerialStru", Fields("ItemNo", "TS1", "Count", 2)), new XElement(Ns + "DVO_SerialStru", Fields("ItemNo", "TS2", "Count", 1)) };
            // Worked case: two numbers for TS1 continue from 0 to 000001 and 000002, and one for
            // TS2 continues from 100 to 000101.
            Assert.Equal(new[] { "TS1-000001", "TS1-000002", "TS2-000101" }, Column(Call(Page, "GetSerialNoByItem", "arr_serialstru", two, "interfaceObj", Login("0001")), "string"));
            // The counter persists, so the next two for TS1 are 000003 and 000004.
            Assert.Equal(new[] { "TS1-000003", "TS1-000004" }, Column(Call(Page, "GetSerialNoByItem", "arr_serialstru", two.Take(1), "interfaceObj", Login("0001")), "string"));
            // The flag column decides the answer: TS1 with 1 gives 1, and TS2 with 0 gives 0.
            Assert.Equal("1", Call(Page, "JudgeItemManagerBySerial", "orgcode", "1", "itemno", "TS1", "interfaceObj", Login("0001")).Value);
            Assert.Equal("0", Call(Page, "JudgeItemManagerBySerial", "orgcode", "1", "itemno", "TS2", "interfaceObj", Login("0001")).Value);
        }

        [Fact]
        public void EvaluatesFunctions()
        {
            const string define = "delete from func_def where func_code = @p0; insert into func_def values (@p0, @p1)";
            // T_ADD adds its two arguments, so 2 and 3 give 5.
            Sql(define, "T_ADD", "select @arg1 + @arg2");
            object[] call = { "funcInfo", Fields("FunctionName", "T_ADD"), "parmInfo", new[] { "2", "3" }.Select(p => new XElement(Ns + "ParamInfo", Fields("FunctionParam", p))),
                "objectForA3", null, "interfaceObj", Login("") };
            const string ws = "FunctionHelperWS.asmx";
            Assert.Equal("5", Call(ws, "GetFunctionValue", call).Value);
            call[1] = Fields("FunctionName", "T_NONE");
            // An unknown function name returns this text rather than failing.
            Assert.Equal("函数不存在: T_NONE", Call(ws, "GetFunctionValue", call).Value);

            Account("ng0026");
            // The expected result is the j_qmye: prefix followed by FunctionCalcTest's first and
            // third arguments, joined.
            SqlOn("ng0026", define, "j_qmye", "select 'j_qmye:' || @arg1 || @arg3");
            Assert.Equal("j_qmye:'1001'''", Call(ws, "FunctionCalcTest").Value);
        }
    }
}
