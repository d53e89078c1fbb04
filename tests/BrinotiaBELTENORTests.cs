/*
 * Exercises BrinotiaBELTENOR.asmx end to end. Each test calls one or more service methods through
 * Call and checks either the reply XML or the tables through Sql. Read methods are checked against
 * fixture rows on both sides of Since, so each date filter must keep the newer row and drop the
 * older one. Write methods are checked in insert and delete pairs, and the second call of each
 * pair also covers the failure answer.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static CommonService.Tests.Site;

namespace CommonService.Tests
{
    public class BrinotiaBELTENORTests
    {
        private const string Page = "BrinotiaBELTENOR.asmx";

        /// <summary>
        /// Cut-off for the ByDate methods. Fixture rows T1, TP1, W1 and TC1 are newer than it and
        /// T2, TP2 and W2 are older, so each date test expects the first set and not the second.
        /// </summary>
        private static readonly DateTime Since = new DateTime(2026, 1, 1);

        /// <summary>
        /// xUnit builds a new instance for every test, so every test starts from the same fixture.
        /// Deleting the T-prefixed rows before inserting lets a rerun after a failed test start
        /// clean.
        /// </summary>
        public BrinotiaBELTENORTests()
        {
            // Project TP1 carries codes TE, TO, TE and TR that point at the enterprise,
            // fg_orglist, eps and region rows inserted here; TP2 leaves most of them null. The
            // init row supplies the base address used in the pending-list action URLs.
            Sql(@"delete from cnt_m where code like 'T%'; delete from cnt_type where code = 'TT'; delete from stat where stat = 'T9'; delete from stats where stat = 'T9';
                delete from project_table where pc like 'TP%'; delete from enterprise where compno = 'TE'; delete from fg_orglist where ocode = 'TO';
                delete from eps where id = 'TE'; delete from region where region = 'TR'; delete from org where org_id = 'TG'; delete from dept where ocode = 'TD';
                delete from bd_wbs where pc like 'TP%'; delete from bd_cbs where cbsid = 'TC1'; delete from bd_pc_cbs where pc like 'TP%'; delete from ays_item_d where pc = 'TP1';
                delete from p_form0000066095_m where code like 'TF%'; delete from init where code = 'Brinotia_msg_prompt';
                insert into cnt_m (code, bill_no, title, updatedatetime) values ('T1', 'TC-1', '新合同', '2026-06-01'), ('T2', 'TC-2', '旧合同', '2020-01-01');
                insert into cnt_type values ('TT', '施工'); insert into stat values ('T9', '生效'); insert into stats values ('T9', '在建');
                insert into enterprise values ('TE', '一公司'); insert into fg_orglist values ('TO', '一分公司'); insert into eps values ('TE', '东区');
                insert into region values ('TR', '华东'); insert into org values ('TG', '集团'); insert into dept values ('TD', 'S-01');
                insert into project_table (pc, project_name, company_name, cat_id, eps_id, region, cnt_amt, updatedatetime)
                    values ('TP1', '新项目', 'TE', 'TO', 'TE', 'TR', 250000, '2026-06-01'), ('TP2', '旧项目', 'TE', null, null, null, 0, '2020-01-01');
                insert into bd_wbs values ('TP1', 'W1', '基础', '2026-06-01'), ('TP2', 'W2', '主体', '2020-01-01');
                insert into bd_cbs values ('TC1', 'CB1', '人工', '2026-06-01'); insert into bd_pc_cbs values ('TP1', 'TC1');
                insert into ays_item_d values ('TI1', 'TP1', '材料', '001', '钢筋'), ('TI2', 'TP1', '人工', '002', '木工');
                insert into p_form0000066095_m values ('TF1', 'TP1', 'TG', '2026-03-01'), ('TF2', 'TP1', 'TG', '2025-03-01'), ('TF3', 'TP2', 'TG', '2026-03-02');
                insert into init (code, info_str) values ('Brinotia_msg_prompt', 'http://127.0.0.1:8080')");
        }

        [Fact]
        public void Contracts()
        {
            // Only membership is checked, leaving room for rows outside the fixture.
            string[] recent = Column(Call(Page, "GetContractByDate", "time", Since), "ContractNo");
            Assert.Contains("TC-1", recent);
            Assert.DoesNotContain("TC-2", recent);
            // A time after every fixture row is expected to give an Errcode of * instead of a
            // list.
            Assert.Equal("*", Call(Page, "GetContractByDate", "time", new DateTime(2100, 1, 1)).Element(Ns + "Errcode").Value);
            // The lookup is by bill number: TC-2 is the bill_no of row T2, and its title comes
            // back even though the row is older than Since.
            Assert.Equal(new[] { "旧合同" }, Column(Call(Page, "GetContractByID", "cntID", "TC-2"), "ContractName"));
            Assert.Contains("生效", Column(Call(Page, "GetContractState"), "StateName"));
            Assert.Contains("施工", Column(Call(Page, "GetContractTypes"), "TypeName"));
        }

        [Fact]
        public void Projects()
        {
            string[] recent = Column(Call(Page, "GetProjectByDate", "time", Since), "ProjectID");
            Assert.Contains("TP1", recent);
            Assert.DoesNotContain("TP2", recent);
            Assert.Equal(new[] { "一公司" }, Column(Call(Page, "GetProjectByID", "projectID", "TP2"), "CompanyName"));
            Assert.Contains("在建", Column(Call(Page, "GetProjectState"), "StateName"));
            // Here time is passed as text. Single fails if TP1 appears twice or not at all among
            // the ProjectDB elements.
            XElement db = Call(Page, "GetProjectForDBByDate", "time", "2026-01-01").Descendants(Ns + "ProjectDB").Single(p => p.Element(Ns + "ProjectID").Value == "TP1");
            // Elements are compared in order and each value is cut at its first dot. Worked case:
            // cat_id TO becomes 一分公司, eps_id TE becomes 东区, region TR becomes 华东, and cnt_amt
            // 250000 comes back as 25 before any decimal part, a factor of ten thousand.
            Assert.Equal(new[] { "TP1", "新项目", "一分公司", "东区", "华东", "25" }, db.Elements().Select(e => e.Value.Split('.')[0]));
            // An unparseable time makes the reply's Message start with the query text, so the
            // failing SQL reaches the caller.
            Assert.StartsWith("select p.pc", Call(Page, "GetProjectForDBByDate", "time", "abc").Element(Ns + "Message").Value);
        }

        [Fact]
        public void WBSAndCBS()
        {
            // WBS lookups key on the pair of project and WBS code; W1 belongs to TP1.
            Assert.Equal(new[] { "基础" }, Column(Call(Page, "GetWBSByID", "ProjectID", "TP1", "WBSID", "W1"), "WBSName"));
            // TP2 is older than Since, yet its W2 still comes back, since no time filter applies
            // to the by-project lookup.
            Assert.Equal(new[] { "W2" }, Column(Call(Page, "GetWBSByProject", "ProjectID", "TP2"), "WBSCode"));
            string[] recent = Column(Call(Page, "GetWBS", "time", Since), "WBSCode");
            Assert.Contains("W1", recent);
            Assert.DoesNotContain("W2", recent);

            // Linking TC1 to TP2 as well means both projects now share TC1, so the next lookup
            // proves GetCBSByID filters by ProjectID and returns only TP1.
            Sql("insert into bd_pc_cbs values ('TP2', 'TC1')");
            Assert.Equal(new[] { "TP1" }, Column(Call(Page, "GetCBSByID", "ProjectID", "TP1", "CBSID", "TC1"), "ProjectID"));
            Assert.Equal(new[] { "人工" }, Column(Call(Page, "GetCBSByProject", "ProjectID", "TP1", "time", Since), "CBSName"));
            Assert.Contains("CB1", Column(Call(Page, "GetCBS", "time", Since), "CBSCode"));
            // As with contracts, an empty result for a far-future time is reported as Errcode *.
            Assert.Equal("*", Call(Page, "GetCBS", "time", new DateTime(2100, 1, 1)).Element(Ns + "Errcode").Value);
        }

        [Fact]
        public void CostItems()
        {
            // TI1 is a 材料 item of TP1 named 钢筋.
            XElement single = Call(Page, "GetCostTypeByID", "CostTypeID", "TI1");
            Assert.Equal(new[] { "TP1" }, Column(single, "PorjectID"));
            Assert.Equal(new[] { "钢筋" }, Column(single, "ItemName"));
            // Both items of TP1 come back; they are sorted here because the reply order is not
            // checked.
            Assert.Equal(new[] { "TI1", "TI2" }, Column(Call(Page, "GetCostTypeByProject", "PorjectID", "TP1"), "Code").OrderBy(c => c));
            // Filtering by ItemType 人工 leaves only TI2, named 木工.
            Assert.Equal(new[] { "木工" }, Column(Call(Page, "GetCostTypeByType", "PorjectID", "TP1", "ItemType", "人工"), "ItemName"));
            // GetCostType takes no filter, so TI1 is picked out of every Cost element; this reply
            // carries the project in a ProjectID element.
            XElement all = Call(Page, "GetCostType").Descendants(Ns + "Cost").Single(c => c.Element(Ns + "Code").Value == "TI1");
            Assert.Equal("TP1", all.Element(Ns + "ProjectID").Value);
        }

        [Fact]
        public void WorkflowMessages()
        {
            object max = Sql("select max(cast(code as decimal)) from mail_m");
            // Predicts the code InsertWFMessage will assign: the largest numeric mail_m code plus
            // one, padded to ten digits. Worked case: a largest code of 41 expects 0000000042; an
            // empty table gives DBNull and expects 0000000001.
            string expected = ((max is DBNull ? 0 : Convert.ToInt32(max)) + 1).ToString().PadLeft(10, '0');
            // Rec_Dt and Act_Dt give the same moment in two text formats. The check below finds
            // the row by act_dt at that moment, so the slash format must parse to it.
            XElement[] message = Fields("Workflow_Code", "TW1", "User_Code", "zhang", "Rec_Dt", "2026-12-01 09:05:00", "Act_Dt", "2026/12/1 9:05:00",
                "Description", "请审批", "Complete_Flag", 0, "Read_Flag", 1);
            XElement inserted = Call(Page, "InsertWFMessage", "wfmessageDataEntity", message);
            Assert.Equal(expected, inserted.Element(Ns + "Code").Value);
            // The stored row is also expected to carry insert_flg Outer.
            Assert.Equal("请审批", Sql("select description from mail_m where code = @p0 and insert_flg = 'Outer' and act_dt = '2026-12-01 09:05:00'", expected));

            Assert.Equal("1", Call(Page, "DeleteWFMessage", "code", expected).Element(Ns + "Success").Value);
            // A null result from Sql here means no row was found, so the delete took effect.
            Assert.Null(Sql("select code from mail_m where code = @p0", expected));
            // Index 3 is the fourth name/value pair, Act_Dt. Reusing the array with an unreadable
            // date expects Errcode 2 instead of an insert.
            message[3].Value = "not a date";
            Assert.Equal("2", Call(Page, "InsertWFMessage", "wfmessageDataEntity", message).Element(Ns + "Errcode").Value);
        }

        [Fact]
        public void RemindMessages()
        {
            // The incoming Ocode S-01 matches the name of dept row TD, so this message is stored
            // under TD.
            string mapped = Call(Page, "InsertRemindMessage", "remindMsgEntity", Fields("To_dt", new DateTime(2026, 12, 1, 9, 5, 0), "Title", "到期", "Ocode", "S-01")).Element(Ns + "Code").Value;
            string unmapped = Call(Page, "InsertRemindMessage", "remindMsgEntity", Fields("Title", "到期", "Ocode", "S-99")).Element(Ns + "Code").Value;
            // Worked case: master ocode and detail ocode are both TD, the detail user is othersys,
            // To_dt keeps its minutes, and insert_flg is Outersys.
            Assert.Equal("TD/TD/othersys/2026-12-01 09:05", Sql("select m.ocode || '/' || d.ocode || '/' || d.userid || '/' || to_char(m.to_dt, 'YYYY-MM-DD HH24:MI') from remind_msg m join remind_msg_d d on d.code = m.code where m.code = @p0 and m.insert_flg = 'Outersys'", mapped));
            // S-99 matches no dept row. The call still returns a code and stores *** as the ocode
            // rather than failing.
            Assert.Equal("***", Sql("select ocode from remind_msg where code = @p0", unmapped));

            Assert.Equal("1", Call(Page, "DeleteRemindMessage", "code", mapped).Element(Ns + "Success").Value);
            // Deleting removes the remind_msg_d detail rows as well as the master row.
            Assert.Null(Sql("select code from remind_msg_d where code = @p0", mapped));
            // A second delete of the same code finds nothing and reports this message.
            Assert.Equal("记录不存在或sql执行失败", Call(Page, "DeleteRemindMessage", "code", mapped).Element(Ns + "Message").Value);
        }

        [Fact]
        public void ArchivesABillWithItsAttachments()
        {
            // PigeBill reads the table named in ws_table, so t_bill is created if absent. Its
            // single row TB1 has one attachment, TA1.
            Sql(@"create table if not exists t_bill (code VARCHAR2(50), bill_no VARCHAR2(50), title VARCHAR2(200), bill_dt DATE, ocode VARCHAR2(50));
                delete from t_bill; delete from asr_info where bill_code = 'TB1'; delete from attach where code = 'TA1';
                insert into t_bill values ('TB1', 'B-1', '单据', '2026-06-01', 'TD'); insert into asr_info (bill_code, attachcode) values ('TB1', 'TA1');
                insert into attach values ('TA1', 'a.txt', 'hello')");

            // Archiving answers with a bare 1 rather than a Success element.
            Assert.Equal("1", Call(Page, "PigeBill", "code", "TB1", "ws_table", "t_bill").Value);
            // No entry whose name begins with c: may appear under Var after archiving.
            Assert.Empty(Directory.GetFileSystemEntries(Var, "c:*"));

            // A table name holding a semicolon, an empty name and a name matching no table are
            // each answered with 0.
            Assert.Equal("0", Call(Page, "PigeBill", "code", "TB1", "ws_table", "t_bill;drop").Value);
            Assert.Equal("0", Call(Page, "PigeBill", "code", "TB1", "ws_table", "").Value);
            Assert.Equal("0", Call(Page, "PigeBill", "code", "TB1", "ws_table", "no_such_bill").Value);
        }

        [Fact]
        public void GathersAndRemovesCosts()
        {
            // Clears any TK1 left by an earlier run so that the first InsertCost below starts
            // without that bill; this reply is not checked.
            Call(Page, "DeleteCost", "bill_no", "TK1");
            // One bill with two cost lines; TI1 and TI2 are the fixture's cost items of TP1.
            XElement[] costs = Fields("Bill_no", "TK1", "Pc", "TP1", "Bill_dt", Since, "Costs", new[]
            {
                new XElement(Ns + "AysCost", Fields("Item_code", "TI1", "Act_amt", 80, "Month_amt", 100)),
                new XElement(Ns + "AysCost", Fields("Item_code", "TI2", "Act_amt", 20, "Month_amt", 50))
            });
            Assert.Equal("1", Call(Page, "InsertCost", "costs", costs).Element(Ns + "Success").Value);
            // The same bill number again is answered with 0 and adds no lines, which the count of
            // 2 below confirms.
            Assert.Equal("0", Call(Page, "InsertCost", "costs", costs).Element(Ns + "Success").Value);
            // Each cost line becomes one ays_cost_d row with bill_type 3 under p_code TK1.
            Assert.Equal(2m, Convert.ToDecimal(Sql("select count(*) from ays_cost_d where p_code = 'TK1' and bill_type = '3'")));
            Assert.Equal("Brinotia-INS", Sql("select rel_table from ays_act_m where code = 'TK1'"));

            Assert.Equal("1", Call(Page, "DeleteCost", "bill_no", "TK1").Element(Ns + "Success").Value);
            // DeleteCost removes both the lines and the ays_act_m head row.
            Assert.Equal(0m, Convert.ToDecimal(Sql("select count(*) from ays_cost_d where p_code = 'TK1'")));
            Assert.Null(Sql("select code from ays_act_m where code = 'TK1'"));
        }

        [Fact]
        public void ContractEffective()
        {
            // Approving TC-1 records the opinion in cnt_suggestion and sets the contract's sta to
            // 1.
            XElement done = Call(Page, "contractEffective", "cnt_suggestion", Fields("Bill_no", "TC-1", "Emp", "zhang", "Dt", Since, "Opinion", "同意"));
            Assert.Equal("1", done.Element(Ns + "Success").Value);
            Assert.Equal("1", Sql("select sta from cnt_m where bill_no = 'TC-1'"));
            Assert.Equal("同意", Sql("select opinion from cnt_suggestion where bill_no = 'TC-1' and emp = 'zhang'"));

            // TC-404 matches no contract, giving Success 0 with Errcode 1.
            XElement unknown = Call(Page, "contractEffective", "cnt_suggestion", Fields("Bill_no", "TC-404", "Emp", "zhang", "Dt", Since));
            Assert.Equal("0", unknown.Element(Ns + "Success").Value);
            Assert.Equal("1", unknown.Element(Ns + "Errcode").Value);
            // Calling with no cnt_suggestion at all gives Errcode 2.
            Assert.Equal("2", Call(Page, "contractEffective").Element(Ns + "Errcode").Value);
        }

        [Fact]
        public void PendingListAndNoticesOfTheTokensUser()
        {
            // A fresh name per run keeps AddUser from clashing with a user made by an earlier run.
            string name = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Call("CommonService.asmx", "AddUser", "name", name, "passwd", "pw");
            // The token identifies this user to exportPendingList and exportNoticeList. The mail
            // and notice rows below are addressed to the same name.
            string token = Call("CommonService.asmx", "authentication", "name", name, "passwd", "pw").Value;
            // The workflow title holds & and <, and a notice title holds &, so the replies must
            // escape them for XElement.Parse to read them back unchanged. Mail TM2 points at
            // element E2, stamped a day after E1.
            Sql(@"delete from mail_m where code like 'TM%'; delete from wf_workflow where workflow_code = 'TW1'; delete from wf_workflow_node where workflow_code = 'TW1';
                delete from wf_workflow_node_ele where workflow_code = 'TW1'; delete from secuser where logid = 'li'; delete from bg_pub_info_m where code like 'TN%';
                insert into wf_workflow values ('TW1', 'R&D <合同>审批', '2026-12-01', 'li', 1); insert into wf_workflow_node values ('TW1', 'N1');
                insert into wf_workflow_node_ele (workflow_code, workflow_node_code, workflow_nodeele_code, rec_dt) values ('TW1', 'N1', 'E1', '2026-12-01'), ('TW1', 'N1', 'E2', '2026-12-02');
                insert into secuser (logid, u_name) values ('li', '李四');
                insert into mail_m (code, workflow_code, workflow_node_code, workflow_nodeele_code, to_emp, read_flag)
                    values ('TM1', 'TW1', 'N1', 'E1', @p0, 0), ('TM2', 'TW1', 'N1', 'E2', @p0, 0);
                insert into bg_pub_info_m (code, title, issuance_dt, rec_no) values ('TN1', '放假 & 调休通知', '2026-12-01', @p0), ('TN2', '新通知', '2026-12-03', @p0)", name);

            // The export returns XML as text inside the reply, so it is parsed again to reach its
            // unqualified elements.
            XElement pending = XElement.Parse(Call(Page, "exportPendingList", "token", token, "size", "5").Value);
            Assert.Equal(new[] { "R&D <合同>审批", "R&D <合同>审批" }, pending.Descendants("message").Select(m => m.Element("title").Value));
            // The sender comes from secuser: the workflow row names li, whose u_name is 李四.
            Assert.Equal("李四", pending.Descendants("sendPeople").First().Value);
            // The action URL joins the base address from the init row, the token, and the
            // workflow, node and element codes. The first message listed is the one for E2, the
            // newer element.
            Assert.Equal("http://127.0.0.1:8080/Brinotia/default.aspx?token=" + token + "***model_id=w_fw_workspace***01##TW1:N1:E2", pending.Descendants("actionUrl").First().Value);
            // the newest within the size
            Assert.EndsWith("01##TW1:N1:E2", XElement.Parse(Call(Page, "exportPendingList", "token", token, "size", "1").Value).Descendants("actionUrl").Single().Value);
            // TN2 is the newer of the two notices, so a size of 1 returns it alone.
            Assert.Equal(new[] { "TN2" }, XElement.Parse(Call(Page, "exportNoticeList", "token", token, "size", "1").Value).Elements("notice").Select(n => n.Element("id").Value));

            // A size of 100 covers both notices, so TN1 can be picked by id.
            XElement notice = XElement.Parse(Call(Page, "exportNoticeList", "token", token, "size", "100").Value).Elements("notice").Single(n => n.Element("id").Value == "TN1");
            // The & in the title survives the round trip from text to XML.
            Assert.Equal("放假 & 调休通知", notice.Element("title").Value);
            Assert.EndsWith("***model_id=w_bg_pub_info_view_i***02#TN1", notice.Element("actionUrl").Value);
        }

        [Fact]
        public void Indicators()
        {
            // The fixture has one p_form0000066095_m row for TP1 under org TG (集团) in the range
            // asked, TF1. TF2 is dated a year earlier and TF3 belongs to TP2, which matches the
            // expected count of 1.
            XElement counted = Call(Page, "GetGuidelineData", "corpName", "集团", "projectId", "TP1", "indiName", "安全人员数量", "beginTime", "2026-01-01", "endTime", "2026-12-31");
            Assert.Equal("1", counted.Element(Ns + "Value").Value);
            // Without company, project or time range, 项目质量事故 is expected to count 0 rather than
            // fail.
            Assert.Equal("0", Call(Page, "GetGuidelineData", "indiName", "项目质量事故").Element(Ns + "Value").Value);
            // A blank beginTime gives Errcode 1; the next call, with beginTime after endTime,
            // gives 2.
            Assert.Equal("1", Call(Page, "GetGuidelineData", "indiName", "安全人员数量", "beginTime", "", "endTime", "2026-12-31").Element(Ns + "Errcode").Value);
            Assert.Equal("2", Call(Page, "GetGuidelineData", "indiName", "安全人员数量", "beginTime", "2026-12-31", "endTime", "2026-01-01").Element(Ns + "Errcode").Value);
            // An unknown company gives 3 for 中标项目数 but 4 for 安全人员数量, so the code depends on the
            // indicator as well.
            Assert.Equal("3", Call(Page, "GetGuidelineData", "corpName", "无此公司", "indiName", "中标项目数", "beginTime", "2026-01-01", "endTime", "2026-12-31").Element(Ns + "Errcode").Value);
            Assert.Equal("4", Call(Page, "GetGuidelineData", "corpName", "无此公司", "indiName", "安全人员数量", "beginTime", "2026-01-01", "endTime", "2026-12-31").Element(Ns + "Errcode").Value);
        }
    }
}
