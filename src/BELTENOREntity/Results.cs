namespace BrinotiaBELTENOR.Entity
{
    public class Contract
    {
        public string Code { get; set; }
        public string ContractNo { get; set; }
        public string BillDate { get; set; }
        public string ContractName { get; set; }
        public string CompanyCon { get; set; }
        public string ContractSumOri { get; set; }
        public string ContractSum { get; set; }
        public string CompanyRec { get; set; }
        public string CompanySen { get; set; }
        public string CheckFla { get; set; }
        public string CompanyCm { get; set; }
        public string OwerEmploye { get; set; }
        public string OwerDate { get; set; }
        public string OtherEmploye { get; set; }
        public string OtherDate { get; set; }
        public string Descript { get; set; }
        public string ContractState { get; set; }
        public string ContractType { get; set; }
        public string ProjectID { get; set; }
        public string ValidStart { get; set; }
        public string ValidEnd { get; set; }
    }

    public class Project
    {
        public string ProjectID { get; set; }
        public string ProjectName { get; set; }
        public string Ab { get; set; }
        public string Descript { get; set; }
        public string CompanyName { get; set; }
        public string ProjectAddress { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string JobPhone { get; set; }
        public string JobTax { get; set; }
        public string Province { get; set; }
        public string Region { get; set; }
        public string Contry { get; set; }
        public string ApproxContract { get; set; }
        public string ProjectEXE { get; set; }
        public string ProjectManger { get; set; }
        public string ProjectArchitect { get; set; }
        public string ConstructionManger { get; set; }
        public string Superintendent { get; set; }
        public string ContractType { get; set; }
        public string Owner { get; set; }
        public string Contractor { get; set; }
        public string Architect { get; set; }
        public string ProjectState { get; set; }
    }

    public class State
    {
        public string StateID { get; set; }
        public string StateName { get; set; }
    }

    public class ContractType
    {
        public string TypeID { get; set; }
        public string TypeName { get; set; }
    }

    public class WBS
    {
        public string ProjectID { get; set; }
        public string WBSCode { get; set; }
        public string WBSName { get; set; }
    }

    public class CBS
    {
        public string ProjectID { get; set; }
        public string CBSCode { get; set; }
        public string CBSName { get; set; }
    }

    public class ProjectCost
    {
        public string PorjectID { get; set; }
        public string Code { get; set; }
        public string ItemType { get; set; }
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
    }

    public class Cost
    {
        public string ProjectID { get; set; }
        public string Code { get; set; }
        public string ItemType { get; set; }
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
    }

    public class ProjectDB
    {
        public string ProjectID { get; set; }
        public string ProjectName { get; set; }
        public string Oname { get; set; }
        public string Epsname { get; set; }
        public string Regionname { get; set; }
        public string Cnt_amt { get; set; }
    }

    public class ContractData : DataReturn<Contract> { }
    public class ProjectData : DataReturn<Project> { }
    public class ContractStateData : DataReturn<State> { }
    public class ContractTypeData : DataReturn<ContractType> { }
    public class ProjectStateData : DataReturn<State> { }
    public class SingleWBSData : DataReturn<WBS> { }
    public class ProjectWBSData : DataReturn<WBS> { }
    public class WBSData : DataReturn<WBS> { }
    public class SingleCBSData : DataReturn<CBS> { }
    public class ProjectCBSData : DataReturn<CBS> { }
    public class CBSData : DataReturn<CBS> { }
    public class SingleCostData : DataReturn<ProjectCost> { }
    public class ProjectCostData : DataReturn<ProjectCost> { }
    public class ProjectTypeCostData : DataReturn<ProjectCost> { }
    public class CostData : DataReturn<Cost> { }
    public class ProjectDBData : DataReturn<ProjectDB> { }

    public class ReturnWFMessage : BaseReturn
    {
        public string Code { get; set; }
    }

    public class RemindMsgReturn : BaseReturn
    {
        public string Code { get; set; }
    }

    public class ReturnCostGatherMsg : BaseReturn { }
    public class ReturnCostGather : BaseReturn { }

    public class PigeData : BaseReturn { }

    public class GuidelineData : BaseReturn
    {
        public string Value { get; set; }
    }
}
