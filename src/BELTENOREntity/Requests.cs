using System;

namespace BrinotiaBELTENOR.Entity
{
    /// <summary>
    /// 工作流消息
    /// </summary>
    public class WFMessageDataEntity
    {
        public string Workflow_Code { get; set; }
        public string Workflow_Node_Code { get; set; }
        public string User_Code { get; set; }
        public string Initiator { get; set; }
        public string Bill_Type { get; set; }
        public string Bill_Code { get; set; }
        public string Node_Des { get; set; }
        public string Priority { get; set; }
        public string Rec_Dt { get; set; }
        public string Act_Dt { get; set; }
        public string Description { get; set; }
        public int Complete_Flag { get; set; }
        public int Read_Flag { get; set; }
        public string Idea_Des { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// 预警消息
    /// </summary>
    public class RemindMsgEntity
    {
        public DateTime To_dt { get; set; }
        public string Title { get; set; }
        public string Descript { get; set; }
        public string Acco_no { get; set; }
        public string Bill_code { get; set; }
        public string Ocode { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// 单据成本归集: 单据号、项目、日期及成本明细
    /// </summary>
    public class AysCosts
    {
        public string Bill_no { get; set; }
        public string Pc { get; set; }
        public DateTime Bill_dt { get; set; }
        public AysCost[] Costs { get; set; }
    }

    /// <summary>
    /// 成本明细: 成本项及金额
    /// </summary>
    public class AysCost
    {
        public string Item_code { get; set; }
        public decimal Act_amt { get; set; }
        public decimal Month_amt { get; set; }
    }

    /// <summary>
    /// 合同生效通知: 合同编号、通知人、时间、意见
    /// </summary>
    public class Cnt_suggestionDataEntity
    {
        public string Bill_no { get; set; }
        public string Emp { get; set; }
        public DateTime Dt { get; set; }
        public string Opinion { get; set; }
    }
}
