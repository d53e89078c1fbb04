/*
 * Tests the Of_BrinotiaLbDataOper gateway, which adds, modifies, deletes and queries rows of the
 * PLb mapping tables from ♀-separated text rows. It also tests Of_GetTablePK, which hands out
 * blocks of keys. Oper packs each request into the info element, and Rows splits a query reply
 * into one string per row. The tests check which tables and operation types are allowed, that a
 * trace log records calls, and that keys stay distinct when calls overlap.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static CommonService.Tests.Site;

namespace CommonService.Tests
{
    public class BrinotiaLbServiceTests
    {
        private const string Page = "BrinotiaLbService.asmx";

        /// <summary>
        /// An array left null leaves its slot null instead of building an empty element. The
        /// empty-values case passes an empty array to get an empty element.
        /// </summary>
        private static XElement Oper(string opertype, string table, string[] colname = null, string[] values = null, string[] wherecol = null, string[] wherecolval = null)
        {
            XElement[] info =
            {
                new XElement(Ns + "opertype", opertype), new XElement(Ns + "table", table),
                colname == null ? null : new XElement(Ns + "Colname", Strings(colname)),
                values == null ? null : new XElement(Ns + "values", Strings(values)),
                wherecol == null ? null : new XElement(Ns + "wherecol", Strings(wherecol)),
                wherecolval == null ? null : new XElement(Ns + "wherecolval", Strings(wherecolval))
            };
            return Call(Page, "Of_BrinotiaLbDataOper", "info", info);
        }

        private static string[] Rows(XElement result)
        {
            // Each child of the values element is one row, with its columns joined by ♀ as in the
            // rows sent.
            return result.Element(Ns + "values").Elements().Select(e => e.Value).ToArray();
        }

        [Fact]
        public void AddModifyDeleteAndQueryATableWithTrace()
        {
            Sql("delete from plb_mapped_wbs");
            string trace = Path.Combine(Var, "d:\\PLB_Trace\\sqlTraceLog.txt");
            // Records the log's current length so that only the text this test appends is checked.
            int before = File.Exists(trace) ? File.ReadAllText(trace).Length : 0;
            string[] columns = { "id", "code", "name" };

            // Quoted values such as 'w1' are stored without their quotes, as the query below
            // shows.
            XElement added = Oper("add", "PLb_mapped_wbs", columns, new[] { "1♀'w1'♀'一'", "2♀'w2'♀'二'" });
            Assert.Equal("1", added.Element(Ns + "Succeed").Value);
            Assert.Equal(new[] { "1♀w1♀一", "2♀w2♀二" }, Rows(Oper("query", "PLb_mapped_wbs", columns)));
            // Row 3 is new but row 2 repeats an existing id. The insert fails, and the next query
            // shows that row 3 was not kept either.
            Assert.Equal("插入数据失败!", Oper("add", "PLb_mapped_wbs", columns, new[] { "3♀'w3'♀'三'", "2♀'w2'♀'二'" }).Element(Ns + "errormsg").Value);
            Assert.Equal(new[] { "1♀w1♀一", "2♀w2♀二" }, Rows(Oper("query", "PLb_mapped_wbs", columns)));

            // Sets name to 新 on the row whose id is 2.
            Assert.Equal("1", Oper("modefied", "PLb_mapped_wbs", new[] { "name" }, new[] { "'新'" }, new[] { "id" }, new[] { "2" }).Element(Ns + "Succeed").Value);
            // The two where columns pair with the two parts of the where row, so the filter is id
            // 2 and code w2.
            Assert.Equal(new[] { "2♀w2♀新" }, Rows(Oper("query", "PLb_mapped_wbs", columns, null, new[] { "id", "code" }, new[] { "2♀'w2'" })));

            Assert.Equal("1", Oper("del", "PLb_mapped_wbs", null, null, new[] { "id" }, new[] { "1" }).Element(Ns + "Succeed").Value);
            Assert.Equal(new[] { "2♀w2♀新" }, Rows(Oper("query", "PLb_mapped_wbs", columns)));

            // values are parameters: plain text with a quote is kept as it is
            Assert.Equal("1", Oper("add", "PLb_mapped_wbs", columns, new[] { "3♀w3♀O'Neil" }).Element(Ns + "Succeed").Value);
            Assert.Equal("1", Oper("modefied", "PLb_mapped_wbs", new[] { "name" }, new[] { "it's" }, new[] { "code" }, new[] { "w3" }).Element(Ns + "Succeed").Value);
            Assert.Equal(new[] { "3♀w3♀it's" }, Rows(Oper("query", "PLb_mapped_wbs", columns, null, new[] { "code" }, new[] { "w3" })));
            Assert.Equal("1", Oper("del", "PLb_mapped_wbs", null, null, new[] { "code" }, new[] { "w3" }).Element(Ns + "Succeed").Value);
            // a value row beyond the where rows updates without a condition
            Assert.Equal("1", Oper("modefied", "PLb_mapped_wbs", new[] { "code" }, new[] { "'x'", "'w2'" }, new[] { "id" }, new[] { "2" }).Element(Ns + "Succeed").Value);
            Assert.Equal(new[] { "2♀w2♀新" }, Rows(Oper("query", "PLb_mapped_wbs", columns)));
            // overlapping calls share the trace file
            Assert.All(Enumerable.Range(0, 20).AsParallel().WithDegreeOfParallelism(20).Select(i => Oper("query", "PLb_mapped_wbs", columns)).ToArray(),
                result => Assert.Equal("1", result.Element(Ns + "Succeed").Value));

            // The log must show the update with placeholders rather than values, plus the add,
            // delete and query entries.
            string written = File.ReadAllText(trace).Substring(before);
            Assert.Contains("增加数据接口函数Of_AddData", written);
            Assert.Contains("执行语句:update  PLb_mapped_wbs set name={0} where id={1};", written);
            Assert.Contains("删除数据接口函数Of_DeleteData", written);
            Assert.Contains("查询数据接口函数Of_GetData", written);
        }

        [Fact]
        public void RefusesWhatTheInterfaceDoesNotAllow()
        {
            // init is outside the list of tables this interface may touch.
            Assert.Equal("参数table指定的表在此接口函数中没有操作权限!", Oper("query", "init", new[] { "code" }).Element(Ns + "errormsg").Value);
            Assert.Equal("参数中的操作类型没有设置", Oper(" ", "PLb_mapped_wbs").Element(Ns + "errormsg").Value);
            XElement unknown = Oper("drop", "PLb_mapped_wbs");
            Assert.Equal("0", unknown.Element(Ns + "Succeed").Value);
            Assert.Equal("非法操作类型opertype:drop", unknown.Element(Ns + "errormsg").Value);
            // A missing column, an empty values list, a bad query column and a filter matching
            // nothing each get their own message.
            Assert.Equal("插入数据失败!", Oper("add", "PLb_mapped_wbs", new[] { "no_such_column" }, new[] { "1" }).Element(Ns + "errormsg").Value);
            Assert.Equal("参数values没有设置列对应的值!", Oper("add", "PLb_mapped_wbs", new[] { "id" }, new string[0]).Element(Ns + "errormsg").Value);
            Assert.Equal("读取数据SQL失败!", Oper("query", "PLb_mapped_wbs", new[] { "no_such_column" }).Element(Ns + "errormsg").Value);
            Assert.Equal("没有满足条件的记录", Oper("query", "PLb_mapped_wbs", new[] { "id" }, null, new[] { "id" }, new[] { "-1" }).Element(Ns + "errormsg").Value);
        }

        [Fact]
        public void InitRowsReplaceTheTableList()
        {
            // An init row named plb_table1 replaces the default table list; with it, only
            // plb_mapped_unit is allowed.
            Sql("insert into init (code, info_str) values ('plb_table1', ',plb_mapped_unit,')");
            try
            {
                Assert.Equal("0", Oper("query", "PLb_mapped_wbs", new[] { "id" }).Element(Ns + "Succeed").Value);
                Assert.Equal("1", Oper("query", "plb_mapped_unit", new[] { "id" }).Element(Ns + "Succeed").Value);
                // Key reservation follows the same list, so PLb_mapped_pc is refused with -1.
                Assert.Equal(-1, (int)Call(Page, "Of_GetTablePK", "table", "PLb_mapped_pc", "count", 1));
            }
            finally
            {
                // Removing the row in finally restores the default list for other tests even when
                // an assert fails.
                Sql("delete from init where code = 'plb_table1'");
            }
        }

        [Fact]
        public void ReservesKeysForATable()
        {
            // The returned number is the last key of the reserved block. Worked case: with the
            // counter at 100, reserving 5 returns 105, then reserving 3 returns 108, which is
            // first plus 3.
            int first = (int)Call(Page, "Of_GetTablePK", "table", "PLb_mapped_project", "count", 5);
            int second = (int)Call(Page, "Of_GetTablePK", "table", "PLb_mapped_project", "count", 3);
            Assert.Equal(first + 3, second);
            // Thirty overlapping single-key reservations must all get different keys.
            int[] overlapping = Enumerable.Range(0, 30).AsParallel().WithDegreeOfParallelism(30)
                .Select(i => (int)Call(Page, "Of_GetTablePK", "table", "PLb_mapped_project", "count", 1)).ToArray();
            Assert.Equal(30, overlapping.Distinct().Count());
            // secuser is not among the tables this interface reserves keys for, so -1 comes back.
            Assert.Equal(-1, (int)Call(Page, "Of_GetTablePK", "table", "secuser", "count", 1));
        }
    }
}
