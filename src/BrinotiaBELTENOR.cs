/*
 * Serves an ASMX SOAP web service whose operations read and write a relational database through
 * DBExcuter, using Oracle SQL syntax such as to_date, Rownum and begin ... end blocks. Most read
 * operations follow one pattern: build a SELECT, run it with GetSqlData, and fill a typed result
 * whose Errcode is "1" for a failed query, "*" for no rows and empty on success. The write
 * operations build INSERT or DELETE text and run it with UpdateSqlData, and they tag the rows they
 * insert with marker values that the matching delete operations filter on. Bill archiving
 * serialises a bill and its attachments into a shared folder on the C drive under a static lock.
 * The pending-work and notice feeds resolve a login token to an account through an external user
 * service and return hand-built XML strings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using Brinotia.BELTENORDac;
using BrinotiaBELTENOR.Entity;
using System.IO;
using System.Xml;
using System.Text;

namespace CommonService
{
    /// <summary>
    /// The class is an ASMX service, and each public method marked [WebMethod] becomes a SOAP
    /// operation. getUserByToken has no such attribute, so it is not exposed as an operation.
    /// SqlText, XmlText and IsInsideFolder are shared helpers that sit at the end of the class.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class BrinotiaBELTENOR : System.Web.Services.WebService
    {
        /// <summary>
        /// 单据归档共用c:\ngpige目录和c:\ngpige.zip, 一次只做一个
        /// </summary>
        private static readonly object PigeLock = new object();

        #region 合同接口

        #region 获取合同数据

        /// <summary>
        /// Returns every contract row in cnt_m whose updatedatetime is at or after the given time.
        /// The caller reads the outcome from Errcode and Message: "1" means the query or Build
        /// failed, "*" means the query ran but matched nothing, and an empty Errcode together with
        /// Success 1 means the rows were loaded.
        /// </summary>
        [WebMethod(Description = @"根据合同更新时间获取合同数据")]
        public ContractData GetContractByDate(DateTime time)
        {
            #region 生产SQL

            // Each column alias becomes the column name of the DataTable that Build receives, so
            // renaming an alias here changes what Build sees for that field.
            string strSQL = @"select code Code ,bill_no ContractNo,bill_dt BillDate ,title ContractName ,comp_no CompanyCon ,cnt_org_sum ContractSumOri ,cnt_sum ContractSum ,rec_comp CompanyRec ,sen_comp CompanySen ,v_flg CheckFla ,cm_comp CompanyCm ,own_emp OwerEmploye ,own_dt OwerDate ,oth_emp OtherEmploye ,oth_dt OtherDate ,descript Descript,sta ContractState ,con_type ContractType ,pc ProjectID ,valid_start ValidStart ,valid_end ValidEnd from cnt_m ";
            if (time != null)
            {
                // The .NET pattern yyyy-MM-dd HH:mm:ss uses a 24-hour clock and a month number, so
                // the text matches the hh24 and mm parts of the Oracle mask it is paired with.
                // Calls made with the same time therefore always produce the same filter text.
                strSQL += " where updatedatetime >= to_date('" + time.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd  hh24:mi:ss')";
            }
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            ContractData ptd = new ContractData();
            // The code treats a null table from GetSqlData as a failed query. An empty table is a
            // successful query with no matches, and the two cases lead to different Errcode values
            // below.
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "cnt_m";
                // Zero rows is reported with the distinct Errcode "*", so a caller can tell
                // "nothing changed since the given time" apart from a database failure.
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    // Build fills the result object from the table. Its boolean result is turned
                    // into Success 1 or 0, and that value picks which Errcode and Message pair is
                    // written next.
                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        #endregion

        #region 获取项目数据

        /// <summary>
        /// Works like GetContractByDate but reads projects, and it wraps the query in a try block
        /// so that an exception thrown by the data layer is turned into a returned result instead
        /// of a SOAP fault.
        /// </summary>
        [WebMethod(Description = @"根据项目时间获取项目数据")]
        public ProjectData GetProjectByDate(DateTime time)
        {
            #region 生产SQL

            // The left outer join keeps projects whose company_name has no matching
            // enterprise.compno row, and CompanyName is null for those projects. The aliases,
            // including Contry and ProjectManger, are the names that Build receives.
            string strSQL = "select p.pc ProjectID,p.project_name ProjectName,p.ab Ab ,p.descript Descript ,e.def_str1 CompanyName ,p.project_address ProjectAddress ,p.start_date StartDate ,p.end_date EndDate ,p.job_phone JobPhone ,p.job_tax JobTax ,p.province Province ,p.region Region ,p.country Contry ,p.approx_contract ApproxContract ,p.project_exe ProjectEXE,p.project_manager ProjectManger,p.project_architect ProjectArchitect ,p.construction_manager ConstructionManger ,p.superintendent Superintendent,p.contract_type ContractType,p.owner Owner ,p.owner_address Contractor,p.architect Architect,p.stat ProjectState from project_table p  left outer join  enterprise e  on  p.company_name =e.compno  ";
            if (time != null)
            {
                strSQL += " where updatedatetime >= to_date('" + time.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd  hh24:mi:ss')";
            }
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            ProjectData ptd = new ProjectData();
            try
            {
                dt = db.GetSqlData(strSQL);
                if (dt == null)
                {
                    // When the table is null on this path, the method returns at once with the SQL
                    // text in Message and does not assign Errcode.
                    ptd.Message = strSQL;
                    return ptd;
                }
                dt.TableName = "project_table";
            }
            catch (Exception Ex)
            {
                ptd.Errcode = "1";
                // The message sent back to the caller joins the full SQL text, the exception
                // message and the stack trace with no separators between them.
                ptd.Message = strSQL + Ex.Message + Ex.StackTrace;
                return ptd;
            }

            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        #endregion

        #region 根据项目编号获取项目数据

        /// <summary>
        /// Looks up one project by its pc value. A null or empty projectID adds no WHERE clause, so
        /// every project is returned through the same result type.
        /// </summary>
        [WebMethod(Description = @"根据项目编号获取项目数据")]
        public ProjectData GetProjectByID(string projectID)
        {
            #region 生产SQL

            string strSQL = "select p.pc ProjectID,p.project_name ProjectName,p.ab Ab ,p.descript Descript ,e.def_str1 CompanyName ,p.project_address ProjectAddress ,p.start_date StartDate ,p.end_date EndDate ,p.job_phone JobPhone ,p.job_tax JobTax ,p.province Province ,p.region Region ,p.country Contry ,p.approx_contract ApproxContract ,p.project_exe ProjectEXE,p.project_manager ProjectManger,p.project_architect ProjectArchitect ,p.construction_manager ConstructionManger ,p.superintendent Superintendent,p.contract_type ContractType,p.owner Owner ,p.owner_address Contractor,p.architect Architect,p.stat ProjectState from project_table p  left outer join  enterprise e  on  p.company_name =e.compno  ";
            if (!string.IsNullOrEmpty(projectID))
            {
                // SqlText doubles each single quote so the value stays inside the string literal,
                // for example a'b becomes a''b.
                strSQL += " where pc = '" + SqlText(projectID) + "'";
            }

            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            ProjectData ptd = new ProjectData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "project_table";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        #endregion

        #region 根据合同获取合同数据

        /// <summary>
        /// Matches on bill_no, the column returned as ContractNo, and not on code. An empty cntID
        /// skips the filter and returns every contract.
        /// </summary>
        [WebMethod(Description = @"根据合同编号获取合同数据")]
        public ContractData GetContractByID(string cntID)
        {
            #region 生产SQL

            string strSQL = "select code Code ,bill_no ContractNo,bill_dt BillDate ,title ContractName ,comp_no CompanyCon ,cnt_org_sum ContractSumOri ,cnt_sum ContractSum ,rec_comp CompanyRec ,sen_comp CompanySen ,v_flg CheckFla ,cm_comp CompanyCm ,own_emp OwerEmploye ,own_dt OwerDate ,oth_emp OtherEmploye ,oth_dt OtherDate ,descript Descript,sta ContractState ,con_type ContractType ,pc ProjectID ,valid_start ValidStart ,valid_end ValidEnd from cnt_m ";
            if (!string.IsNullOrEmpty(cntID))
            {
                strSQL += " where bill_no = '" + SqlText(cntID) + "'";
            }
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            ContractData ctd = new ContractData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ctd.Errcode = "1";
                ctd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "cnt_m";
                if (dt.Rows.Count == 0)
                {
                    ctd.Errcode = "*";
                    ctd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ctd.Success = ctd.Build(dt) ? 1 : 0;
                    if (ctd.Success == 1)
                    {
                        ctd.Errcode = "";
                        ctd.Message = "";
                    }
                    else
                    {
                        ctd.Errcode = "1";
                        ctd.Message = "读取数据失败";
                    }

                }
            }

            return ctd;
        }
        #endregion

        #region 获取合同状态

        /// <summary>
        /// Reads the whole stat lookup table, with no filter and no ordering, as ID and name pairs.
        /// </summary>
        [WebMethod(Description = @"获取合同状态数据")]
        public ContractStateData GetContractState()
        {
            #region 生产SQL

            string strSQL = "select stat StateID ,descript  StateName from stat";
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            ContractStateData ptd = new ContractStateData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "stat";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        #endregion

        #region 获取合同类型

        /// <summary>
        /// Reads the whole cnt_type lookup table, with code used as TypeID and type used as
        /// TypeName.
        /// </summary>
        [WebMethod(Description = @"获取合同类型数据")]
        public ContractTypeData GetContractTypes()
        {
            #region 生产SQL

            string strSQL = "select code TypeID ,type TypeName  from cnt_type";
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            ContractTypeData ptd = new ContractTypeData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "cnt_type";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        #endregion

        #endregion

        #region 项目接口

        #region 获取项目状态

        /// <summary>
        /// Project states come from the table stats, which is a different table from the stat table
        /// that GetContractState reads.
        /// </summary>
        [WebMethod(Description = @"获取项目状态数据 ")]
        public ProjectStateData GetProjectState()
        {
            #region 生产SQL

            string strSQL = "select stat StateID ,descript  StateName from stats";
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            ProjectStateData ptd = new ProjectStateData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "stats";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        #endregion

        #endregion

        #region WBS接口

        #region 获取WBS

        /// <summary>
        /// Returns WBS rows for one project and WBS code. Both conditions are added only when WBSID
        /// is non-empty, so an empty WBSID returns the whole bd_wbs table.
        /// </summary>
        [WebMethod(Description = @"获取单条WBS数据")]
        public SingleWBSData GetWBSByID(string ProjectID, string WBSID)
        {
            #region 生产SQL

            string strSQL = "select pc ProjectID ,wbs_code WBSCode ,description WBSName from bd_wbs";
            if (!string.IsNullOrEmpty(WBSID))
            {
                // ProjectID is not checked here. A null ProjectID becomes null in SqlText and then
                // nothing between the quotes, which produces pc = ''.
                strSQL += " where pc = '" + SqlText(ProjectID) + "' and wbs_code = '" + SqlText(WBSID) + "'";
            }
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            SingleWBSData ptd = new SingleWBSData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "bd_wbs";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }

        #endregion

        #region 获取某项目WBS

        /// <summary>
        /// Filters bd_wbs by project only, and with an empty ProjectID it returns all WBS rows.
        /// </summary>
        [WebMethod(Description = @"获取某项目全部WBS数据")]
        public ProjectWBSData GetWBSByProject(string ProjectID)
        {
            #region 生产SQL

            string strSQL = "select pc ProjectID ,wbs_code WBSCode ,description WBSName from bd_wbs";
            if (!string.IsNullOrEmpty(ProjectID))
            {
                strSQL += " where pc = '" + SqlText(ProjectID) + "'";
            }
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            ProjectWBSData ptd = new ProjectWBSData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "bd_wbs";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        #endregion

        #region 根据全部时间查询WBS

        /// <summary>
        /// Same select as the other WBS reads, filtered by update time only.
        /// </summary>
        [WebMethod(Description = @"获取WBS数据")]
        public WBSData GetWBS(DateTime time)
        {
            #region 生产SQL

            string strSQL = "select pc ProjectID ,wbs_code WBSCode ,description WBSName from bd_wbs";
            if (time != null)
            {
                strSQL += " where updatedatetime >= to_date('" + time.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd  hh24:mi:ss')";
            }
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            WBSData ptd = new WBSData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "bd_wbs";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        #endregion

        #endregion

        #region CBS接口

        #region 获取CBS

        /// <summary>
        /// The left outer join links each cost item in bd_cbs to its project through bd_pc_cbs. A
        /// cost item that has no link gets a null ProjectID.
        /// </summary>
        [WebMethod(Description = @"获取单条CBS数据")]
        public SingleCBSData GetCBSByID(string ProjectID, string CBSID)
        {
            #region 生产SQL

            string strSQL = "select bd_pc_cbs.pc ProjectID ,bd_cbs.cbs_code CBSCode , bd_cbs.cbs_name CBSName from bd_cbs left outer join bd_pc_cbs  on bd_cbs.cbsid =bd_pc_cbs.cbsid   ";
            if (!string.IsNullOrEmpty(CBSID))
            {
                // The match is on the internal bd_cbs.cbsid, while the row returns cbs_code, so
                // callers must pass the cbsid value. The pc is not null condition drops cost items
                // that have no project link.
                strSQL += " where  bd_pc_cbs.pc is not null and bd_cbs.cbsid = '" + SqlText(CBSID) + "' and bd_pc_cbs.pc = '" + SqlText(ProjectID) + "'";
            }
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            SingleCBSData ptd = new SingleCBSData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "bd_cbs";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }

        #endregion

        #region 获取某项目CBS

        /// <summary>
        /// The base query already has a WHERE clause that excludes unlinked cost items, so every
        /// extra condition starts with "and".
        /// </summary>
        [WebMethod(Description = @"获取某项目全部CBS数据")]
        public ProjectCBSData GetCBSByProject(string ProjectID, DateTime time)
        {
            #region 生产SQL

            string strSQL = "select bd_pc_cbs.pc ProjectID ,bd_cbs.cbs_code CBSCode , bd_cbs.cbs_name CBSName from bd_cbs left outer join bd_pc_cbs  on bd_cbs.cbsid =bd_pc_cbs.cbsid  where bd_pc_cbs.pc is not null";
            if (!string.IsNullOrEmpty(ProjectID))
            {
                // The time condition is added only together with the project condition. An empty
                // ProjectID therefore returns all linked cost items regardless of time.
                strSQL += " and bd_pc_cbs.pc = '" + SqlText(ProjectID) + "'" + " and bd_cbs.updatedatetime >= to_date('" + time.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd  hh24:mi:ss')";
            }
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            ProjectCBSData ptd = new ProjectCBSData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "bd_cbs";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        #endregion

        #region 根据全部时间查询CBS

        /// <summary>
        /// Returns linked cost items filtered by bd_cbs.updatedatetime. The pc is not null
        /// condition sits inside the same appended WHERE clause.
        /// </summary>
        [WebMethod(Description = @"获取CBS数据")]
        public CBSData GetCBS(DateTime time)
        {
            #region 生产SQL

            string strSQL = "select bd_pc_cbs.pc ProjectID ,bd_cbs.cbs_code CBSCode , bd_cbs.cbs_name CBSName from bd_cbs left outer join bd_pc_cbs  on bd_cbs.cbsid =bd_pc_cbs.cbsid   ";
            if (time != null)
            {
                strSQL += " where bd_pc_cbs.pc is not null and bd_cbs.updatedatetime >= to_date('" + time.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd  hh24:mi:ss')";
            }
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            CBSData ptd = new CBSData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "bd_cbs";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        #endregion

        #endregion

        #region 其它成本核算项接口

        #region 获取其它成本核算项

        /// <summary>
        /// 根据其它成本项编号获取其它成本项数据
        /// </summary>
        /// <param name="CostTypeID"></param>
        /// <returns></returns>
        [WebMethod(Description = @"获取单条其它成本核算项数据")]
        public SingleCostData GetCostTypeByID(string CostTypeID)
        {

            #region 生产SQL

            // Selects the other cost accounting items from ays_item_d and filters on code when
            // CostTypeID is given. Without a CostTypeID every item is returned.
            string strSQL = "select pc as PorjectID,code Code,itemtype ItemType, itemno ItemNo,itemname ItemName from ays_item_d";
            if (!string.IsNullOrEmpty(CostTypeID))
                strSQL += " where ays_item_d.code = '" + SqlText(CostTypeID) + "'";
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            SingleCostData ptd = new SingleCostData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "ays_item_d";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }


        /// <summary>
        /// 根据项目编号获取其它成本数据
        /// </summary>
        /// <param name="PorjectID"></param>
        /// <returns></returns>
        [WebMethod(Description = @"获取某项目全部其它成本核算项数据")]
        public ProjectCostData GetCostTypeByProject(string PorjectID)
        {

            #region 生产SQL

            // Filters ays_item_d on its pc column, and an empty PorjectID returns every item.
            string strSQL = "select pc as PorjectID,code Code,itemtype ItemType, itemno ItemNo,itemname ItemName from ays_item_d";
            if (!string.IsNullOrEmpty(PorjectID))
                strSQL += " where ays_item_d.pc = '" + SqlText(PorjectID) + "'";
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            ProjectCostData ptd = new ProjectCostData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "ays_item_d";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }

        /// <summary>
        /// 根据项目编号和成本核算项类型获取数据
        /// </summary>
        /// <param name="PorjectID"></param>
        /// <param name="ItemType"></param>
        /// <returns></returns>
        [WebMethod(Description = @"获取某项目某类型其它成本核算项数据")]
        public ProjectTypeCostData GetCostTypeByType(string PorjectID, string ItemType)
        {

            #region 生产SQL

            // There are four cases: project and type give pc AND itemtype, project alone gives pc,
            // type alone gives itemtype, and neither gives the whole table. The WHERE keyword goes
            // on whichever condition comes first.
            string strSQL = "select pc as PorjectID,code Code,itemtype ItemType, itemno ItemNo,itemname ItemName from ays_item_d";
            if (!string.IsNullOrEmpty(PorjectID))
            {
                strSQL += " where ays_item_d.pc = '" + SqlText(PorjectID) + "'";
                if (!string.IsNullOrEmpty(ItemType))
                    strSQL += " and  ays_item_d.itemtype = '" + SqlText(ItemType) + "'";
            }
            else
            {
                if (!string.IsNullOrEmpty(ItemType))
                    strSQL += " where  ays_item_d.itemtype = '" + SqlText(ItemType) + "'";
            }
            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            ProjectTypeCostData ptd = new ProjectTypeCostData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "ays_item_d";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        /// <summary>
        /// 获取全部其它成本核算项
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = @"获取其它成本核算项数据")]
        public CostData GetCostType()
        {

            #region 生产SQL

            // Returns the whole ays_item_d table with no filter.
            string strSQL = "select pc ProjectID,code Code,itemtype ItemType, itemno ItemNo,itemname ItemName from ays_item_d";

            #endregion
            DBExcuter db = new DBExcuter();
            DataTable dt;
            CostData ptd = new CostData();
            dt = db.GetSqlData(strSQL);
            if (dt == null)
            {
                ptd.Errcode = "1";
                ptd.Message = "读取数据SQL失败!";
            }
            else
            {
                dt.TableName = "ays_item_d";
                if (dt.Rows.Count == 0)
                {
                    ptd.Errcode = "*";
                    ptd.Message = "没有满足条件的数据!";
                }
                else
                {

                    ptd.Success = ptd.Build(dt) ? 1 : 0;
                    if (ptd.Success == 1)
                    {
                        ptd.Errcode = "";
                        ptd.Message = "";
                    }
                    else
                    {
                        ptd.Errcode = "1";
                        ptd.Message = "读取数据失败";
                    }

                }
            }

            return ptd;
        }
        #endregion





        #endregion

        #region 工作流接口

        #region 工作流消息

        /// <summary>
        /// Inserts one row into mail_m and returns its generated code in result.Code, which the
        /// caller later passes to DeleteWFMessage. The code is the current numeric maximum plus
        /// one, padded to ten digits. String fields that are null become SQL null, and every other
        /// string goes through SqlText.
        /// </summary>
        [WebMethod(Description = @"新增工作流消息")]
        public ReturnWFMessage InsertWFMessage(WFMessageDataEntity wfmessageDataEntity)
        {
            string strSQL;
            string Ssql = "";
            string strCode;
            ReturnWFMessage result = new ReturnWFMessage();
            if (wfmessageDataEntity != null)
            {
                DBExcuter dbExcuter = new DBExcuter();
                // Casting code to decimal makes max compare numbers rather than text. For stored
                // codes "9" and "10" a text max would give "9", while the numeric max gives 10.
                string maxcode = "select max(cast(code as decimal)) from mail_m";
                object o_max;
                o_max = dbExcuter.ExecuteScalar(maxcode);
                // An empty table makes max return null or an empty value, and the sequence then
                // starts at 1.
                if (o_max == null || o_max.ToString() =="")
                {
                    strCode = "1";
                }
                else
                {
                    strCode = Convert.ToString(Convert.ToInt32(o_max.ToString()) + 1);
                }
                // PadLeft adds zeros on the left up to ten characters. It never shortens a value
                // that already has ten or more digits.
                strCode = strCode.PadLeft(10, '0');
                // The loop runs exactly once, so Ssql ends up holding a single INSERT statement.
                for (int i = 1; i <= 1; i++)
                {

                    // The values below must follow this column order. There are seventeen columns,
                    // and each value except the last appends its own trailing comma.
                    strSQL = " insert into mail_m ( code,workflow_code,workflow_node_code,user_code,initiator,bill_type,bill_code,node_des,priority,rec_dt,act_dt,description,complete_flag,read_flag,idea_des,url,insert_flg) values ";
                    strSQL += "( ";
                    strSQL += "'" + strCode + "',";


                    // A null field becomes the SQL literal null. Any other value is quoted after
                    // SqlText, so an empty string is written as '' and not as null.
                    if (wfmessageDataEntity.Workflow_Code == null)
                    {
                        strSQL += "null,";
                    }
                    else
                    {
                        strSQL += "'" + SqlText(wfmessageDataEntity.Workflow_Code) + "',";
                    }

                    if (wfmessageDataEntity.Workflow_Node_Code == null)
                    {
                        strSQL += "null,";
                    }
                    else
                    {
                        strSQL += "'" + SqlText(wfmessageDataEntity.Workflow_Node_Code) + "',";
                    }

                    if (wfmessageDataEntity.User_Code == null)
                    {
                        strSQL += "null,";
                    }
                    else
                    {
                        strSQL += "'" + SqlText(wfmessageDataEntity.User_Code) + "',";
                    }

                    if (wfmessageDataEntity.Initiator == null)
                    {
                        strSQL += "null,";
                    }
                    else
                    {
                        strSQL += "'" + SqlText(wfmessageDataEntity.Initiator) + "',";
                    }

                    if (wfmessageDataEntity.Bill_Type == null)
                    {
                        strSQL += "null,";
                    }
                    else
                    {
                        strSQL += "'" + SqlText(wfmessageDataEntity.Bill_Type) + "',";
                    }

                    if (wfmessageDataEntity.Bill_Code == null)
                    {
                        strSQL += "null,";
                    }
                    else
                    {
                        strSQL += "'" + SqlText(wfmessageDataEntity.Bill_Code) + "',";
                    }

                    if (wfmessageDataEntity.Node_Des == null)
                    {
                        strSQL += "null,";
                    }
                    else
                    {
                        strSQL += "'" + SqlText(wfmessageDataEntity.Node_Des) + "',";
                    }

                    if (wfmessageDataEntity.Priority == null)
                    {
                        strSQL += "null,";
                    }
                    else
                    {
                        strSQL += "'" + SqlText(wfmessageDataEntity.Priority) + "',";
                    }

                        // Rec_Dt and Act_Dt have no null branch and are always passed to to_date
                        // with the mask yyyy-mm-dd hh24:mi:ss, so callers must send that text
                        // format.
                        strSQL += "to_date('" + SqlText(wfmessageDataEntity.Rec_Dt) + "','yyyy-mm-dd hh24:mi:ss'),";

                        strSQL += "to_date('" + SqlText(wfmessageDataEntity.Act_Dt) + "','yyyy-mm-dd hh24:mi:ss'),";

                    if (wfmessageDataEntity.Description == null)
                    {
                        strSQL += "null,";
                    }
                    else
                    {
                        strSQL += "'" + SqlText(wfmessageDataEntity.Description) + "',";
                    }

                        // Complete_Flag and Read_Flag go through Convert.ToInt32 and are written
                        // as quoted numbers such as '1'.
                        strSQL +=  "'"+ Convert.ToInt32(wfmessageDataEntity.Complete_Flag) + "',";

                        strSQL += "'" + Convert.ToInt32(wfmessageDataEntity.Read_Flag) + "',";

                    if (wfmessageDataEntity.Idea_Des == null)
                    {
                        strSQL += "null,";
                    }
                    else
                    {
                        strSQL += "'" + SqlText(wfmessageDataEntity.Idea_Des) + "',";
                    }

                    if (wfmessageDataEntity.Url == null)
                    {
                        strSQL += "null,";
                    }
                    else
                    {
                        strSQL += "'" + SqlText(wfmessageDataEntity.Url) + "',";
                    }
                    // The fixed marker 'Outer' in insert_flg labels rows created through this
                    // service. DeleteWFMessage only deletes rows that carry this marker.
                    strSQL += "'Outer'";   

                    strSQL += " )";
                    Ssql += strSQL;
                }
                if (!string.IsNullOrEmpty(Ssql))
                {

                    // When UpdateSqlData reports failure, the result gets Errcode "2" and an empty
                    // Code.
                    if (!dbExcuter.UpdateSqlData(Ssql))
                    {
                        result.Success = 0;
                        result.Errcode = "2";
                        result.Message = "插入工作流消息数据失败";
                        result.Code = "";
                    }
                    else
                    {
                        result.Success = 1;
                        result.Errcode = "";
                        result.Message = "";
                        // On success the padded code, for example 0000000042, is handed back so
                        // the caller can refer to the message later.
                        result.Code = strCode;
                    }
                }
                else
                {
                    result.Success = 0;
                    result.Errcode = "3";
                    result.Message = "生成SQL语句失败";
                    result.Code = "";
                }


            }
            // A null entity skips every branch above, so the result is returned without any of its
            // fields being set here.
            return result;
           
        }

        [WebMethod(Description = @"删除工作流消息")]
        public ReturnWFMessage DeleteWFMessage(string code)
        {
            // Only rows that this service inserted, tagged 'Outer', can be deleted. A code that
            // belongs to another row leaves that row in place.
            string strsql = "delete mail_m where insert_flg = 'Outer' and code ='"+SqlText(code)+"'";
          
           DBExcuter db=new DBExcuter();
           ReturnWFMessage newMessage = new ReturnWFMessage();

           if (!db.UpdateSqlData(strsql))
           {
               newMessage.Success = 0;
               newMessage.Errcode = "1";
               newMessage.Message = "删除工作流信息失败!";
           }
           else
           {
               newMessage.Success = 1;
               newMessage.Errcode = "";
               newMessage.Message = "";
           }

           return newMessage;
           
        }

        #endregion

        #region 处理预警消息

        /// <summary>
        /// Inserts a reminder master row into remind_msg and one detail row into remind_msg_d under
        /// a shared generated code. The organisation code sent by the caller is first mapped to the
        /// local dept.ocode value.
        /// </summary>
        [WebMethod(Description = @"新增预警消息")]
        public RemindMsgReturn InsertRemindMessage(RemindMsgEntity remindMsgEntity)
        {

            RemindMsgReturn result = new RemindMsgReturn();
            int read = 0;

            if (remindMsgEntity != null)
            {
                string strSQL;
                string strCode;
                string string_makeSql;
                string msgSQL;
                string detailSQL;
                bool success;

                DBExcuter dbExcuter = new DBExcuter();
                string maxcode = "select max(cast(code as decimal)) from remind_msg";
                object o_max;
                o_max = dbExcuter.ExecuteScalar(maxcode);
                if (o_max == null || o_max.ToString() == "")
                {
                    strCode = "1";
                }
                else
                {
                    // The maximum is converted to decimal, so a value that does not fit in Int32
                    // still increments. For example, a maximum of 99 gives "100" and then
                    // "0000000100".
                    strCode = Convert.ToString(Convert.ToDecimal(o_max.ToString())+1);
                }
                strCode = strCode.PadLeft(10, '0');
                
                //记录转换
                DataTable dt = dbExcuter.GetSqlData("select ocode from dept where synchro_deptno = '" + SqlText(remindMsgEntity.Ocode) + "'");
                if (dt == null)
                {
                    // When the lookup fails or finds no row, the placeholder *** is stored as
                    // ocode in both the master row and the detail row.
                    remindMsgEntity.Ocode = "***";
                }
                else
                {
                    if (dt.Rows.Count == 0)
                    {
                        remindMsgEntity.Ocode = "***";
                    }
                    else
                    {
                        // Only the first matching dept row is used when several rows share the
                        // same synchro_deptno.
                        remindMsgEntity.Ocode = dt.Rows[0][0].ToString();
                    }
                }

                // The placeholders carry no quotes because each value is already passed through a
                // DbConvert helper before it is formatted in.
                string_makeSql = "insert into remind_msg(code,to_dt,title,descript,acco_no,key_id1,ocode,url,insert_flg) values({0},{1},{2},{3},{4},{5},{6},{7},{8})";

                // insert_flg is set to Outersys, and DeleteRemindMessage looks for that marker.
                msgSQL = string.Format(string_makeSql, NG.Data.DB.DbConvert.ToSqlString(strCode), NG.Data.DB.DbConvert.ToSqlDateTime(remindMsgEntity.To_dt),
                    NG.Data.DB.DbConvert.ToSqlString(remindMsgEntity.Title), NG.Data.DB.DbConvert.ToSqlString(remindMsgEntity.Descript),
                    NG.Data.DB.DbConvert.ToSqlString(remindMsgEntity.Acco_no), NG.Data.DB.DbConvert.ToSqlString(remindMsgEntity.Bill_code),
                    NG.Data.DB.DbConvert.ToSqlString(remindMsgEntity.Ocode), NG.Data.DB.DbConvert.ToSqlString(remindMsgEntity.Url),
                    NG.Data.DB.DbConvert.ToSqlString(@"Outersys"));
                
                string_makeSql = @"insert into remind_msg_d(code,read_flag,userid,ocode)values({0},{1},{2},{3})";
                // read is 0 and is formatted as a bare number. userid is fixed to othersys, which
                // is the value DeleteRemindMessage uses to find the detail row.
                detailSQL = string.Format(string_makeSql, NG.Data.DB.DbConvert.ToSqlString(strCode), read, 
                    NG.Data.DB.DbConvert.ToSqlString("othersys"), NG.Data.DB.DbConvert.ToSqlString(remindMsgEntity.Ocode));
                
                strSQL = msgSQL;
                if (!string.IsNullOrEmpty(detailSQL))
                {
                    // Wrapping both inserts in an anonymous begin ... end block sends them in a
                    // single UpdateSqlData call. string.Format never returns an empty string, so
                    // the block form is always used.
                    strSQL = "begin "+msgSQL + "; " + detailSQL+"; end;";
                }
               
                // On success Code carries the padded code, and that code is the key
                // DeleteRemindMessage expects.
                success = dbExcuter.UpdateSqlData(strSQL);
                if (success)
                {
                    result.Success = 1;
                    result.Errcode = "";
                    result.Message = "";
                    result.Code = strCode;
                }
                else
                {
                    result.Success = 0;
                    result.Errcode = "1";
                    result.Message = "sql执行失败";
                    result.Code = "";
                }
            }
            else
            {
                result.Success = 0;
                result.Errcode = "2";
                result.Message = "传入对象为空";
            
            }
            return result;

        }
         /// <summary>
         /// Deletes a reminder and its detail row only when exactly one master row with this code
         /// and the Outersys marker exists. An empty code is reported as a failure.
         /// </summary>
         [WebMethod(Description = @"删除预警消息")]
        public BaseReturn DeleteRemindMessage(string code)
        {
            BaseReturn newMessage = new BaseReturn();
           
            bool success = false;

            DBExcuter dbExcuter=new DBExcuter();
            
            int count;
            string strSQL;

            if (!string.IsNullOrEmpty(code))
            {

                strSQL = @"select count(*) from remind_msg  where insert_flg = 'Outersys' and  code = '" + SqlText(code) + "'";
                // The scalar from count(*) goes through Convert.ToInt32, which gives 0 when no row
                // matches.
                count = Convert.ToInt32(dbExcuter.ExecuteScalar(strSQL));

                // Any count other than one, whether zero or a duplicate code, is treated as
                // failure, and nothing is deleted.
                if (count != 1)
                {
                    success = false;
                }
                else
                {
                    strSQL = @"delete from remind_msg where  insert_flg = 'Outersys' and code = '" + SqlText(code) + "'";
                    // The detail rows are matched by the othersys user that InsertRemindMessage
                    // writes.
                    string detailSQL =  @"delete from remind_msg_d where  userid = 'othersys' and  code = '" + SqlText(code) + "'";

                    if (!string.IsNullOrEmpty(detailSQL))
                    {
                        // Both deletes run inside one begin ... end block and are sent in one
                        // call.
                        strSQL = "begin " + strSQL + "; " + detailSQL + "; end;"; 
                    }

                    success = dbExcuter.UpdateSqlData(strSQL);
                }
            }

            if (success)
            {
                newMessage.Success = 1;
                newMessage.Errcode = "";
                newMessage.Message = "";
            }
            else
            {
                newMessage.Success = 0;
                newMessage.Errcode = "1";
                // The same message covers a missing record and a failed delete, so the caller
                // cannot tell the two apart.
                newMessage.Message = "记录不存在或sql执行失败";
            }
            return newMessage;
        }
        #endregion

        #endregion

        #region 单据归档
        /// <summary>
        /// Archives one bill. It writes the bill row from ws_table to c:\ngpige\pigebill.xml, saves
        /// each attached file into the same folder, packs the folder into c:\ngpige.zip with
        /// RARsave, and then deletes the folder and the zip. It returns "1" on success or when code
        /// is empty, "0" on a rejected or failed step, and a message text when a delete fails.
        /// </summary>
        [WebMethod(Description = @"单据归档")]
        public string PigeBill(string code, string ws_table)
        {
            // The column aliases are Chinese labels, and WriteXml uses them as the element names
            // in pigebill.xml.
            string sSql = "select code 流水号,bill_no 编号,title 主题,bill_dt 单据日期,ocode 组织号 from ";
            #region 判断单据名称和ID是否有值
            if (!string.IsNullOrEmpty(ws_table))
            {
                // A table name cannot be passed as a quoted SQL literal, so it is limited to
                // letters, digits, underscore and dot. For example cnt_m passes, while a name that
                // contains a space or a quote returns "0".
                if (!System.Text.RegularExpressions.Regex.IsMatch(ws_table, @"^[A-Za-z0-9_.]+$"))
                    return "0";
                sSql = sSql + ws_table;
                // The lock covers the whole if/else statement that follows, so only one archive at
                // a time can use the shared folder and zip path.
                lock (PigeLock)
                if (!string.IsNullOrEmpty(code))
                {
                    sSql = sSql + " where code = '" + SqlText(code) + "'";
                    #region 列表查询

                    DBExcuter db = new DBExcuter();
                    DataTable dt = db.GetSqlData(sSql);
                    if (dt == null)
                        return "0";
                    // DataTable.WriteXml throws when TableName is empty, and the name is also used
                    // as the element for each row.
                    dt.TableName = ws_table;

                    #region DataTable数据输出问XML

                    string pigeFolder = "c:\\ngpige";

                    if (!Directory.Exists(pigeFolder))
                    {
                        Directory.CreateDirectory(pigeFolder);
                    }

                    string p = pigeFolder + "\\" + "pigebill.xml";

                    FileStream fs = new FileStream(p, FileMode.OpenOrCreate);
                    // Encoding.Unicode writes the XML as UTF-16. Formatting.Indented puts each
                    // element on its own line.
                    XmlTextWriter xwt = new XmlTextWriter(fs, Encoding.Unicode);
                    xwt.Formatting = Formatting.Indented;

                    xwt.WriteStartDocument();
                    dt.WriteXml(xwt);
                    xwt.WriteEndDocument();
                    xwt.Close();
                    fs.Close();

                    #endregion

                    #region 读取附件放入文件夹制作pigebillattash.xml
                    DataTable dt_attachcode;



                    // asr_info links the bill code to attachment codes, and each row with a
                    // non-empty attachcode leads to one saved file.
                    string str_attachcode = "select * from asr_info  where bill_code = '" + SqlText(code) + "'";
                    dt_attachcode = db.GetSqlData(str_attachcode);
                    if (dt_attachcode == null)
                        return "0";
                    string attachcode;
                    for (int i = 0; i < dt_attachcode.Rows.Count; i++)
                    {
                        DataRow dr_attachcode = dt_attachcode.Rows[i];
                        attachcode = Convert.ToString(dr_attachcode["attachcode"]);
                        if (!string.IsNullOrEmpty(attachcode))
                        {
                            string File_a = pigeFolder;
                            string str_filename = "select doc_filename from attach where code = '" + SqlText(attachcode) +
                                                  "'";
                            // A null result becomes an empty string, and the stored doc_filename
                            // is used as the file name inside the archive folder.
                            string str_fileformat =Convert.ToString(db.ExecuteScalar(str_filename));

                            File_a = File_a + "\\" + str_fileformat;
                            // The file name comes from the database, so a name that resolves
                            // outside c:\ngpige, such as one starting with ..\, stops the archive
                            // with "0".
                            if (!IsInsideFolder(pigeFolder, File_a))
                                return "0";
                            string str_file = "select attach from attach where code = '" + SqlText(attachcode) +
                                              "'";
                            long attach_length = 0;
                            // GetDBFile writes the attach column of the matching row to File_a and
                            // reports the length through attach_length. A false return stops the
                            // archive.
                            if (!db.GetDBFile(str_file, File_a, ref attach_length))
                                return "0";
                        }
                    }
                    #endregion

                    #region 准备进行打包将路径打包成zip文件存放在c盘
                    //打包位置
                    string filename = @"ngpige.zip";
                    //拷贝路径[文件路径且文件夹下有需打包的文件]
                    db.RARsave(pigeFolder, "c:\\", filename);
                    #endregion

                    #region 是否存在ngpige文件夹，如果有就删除

                    // Deleting the folder recursively clears pigebill.xml and the attachments, so
                    // the next call under the lock starts from an empty folder.
                    if (Directory.Exists(pigeFolder))
                    {
                        try
                        {
                            Directory.Delete(pigeFolder, true);
                        }
                        catch (Exception Ex)
                        {
                            return "删除目录失败!";
                        }

                    }
                    #endregion

                    #region 是否存在zip文件，如果有就删除
                    // The zip is removed before the method returns as well.
                    if (File.Exists(@"c:\ngpige.zip"))
                    {
                        try
                        {
                            File.Delete(@"c:\ngpige.zip");
                        }
                        catch (Exception Ex)
                        {

                            return "删除文件失败!";
                        }
                    }
                    #endregion

                    #endregion

                    return "1";
                }
                else
                    return "1";
                #endregion

            }
            else
            {
                // A null or empty table name returns "0" before the lock is taken.
                return "0";
            }
        }
        #endregion

        #region 单据成本归集
        /// <summary>
        /// Delegates to OrgDac.sql_InsertCost. That method returns the text "1" on success, and any
        /// other text is passed back to the caller as the error message with Errcode "1".
        /// </summary>
        [WebMethod(Description = @"单据成本归集")]
        public ReturnCostGatherMsg InsertCost(AysCosts costs)
        {
            DBExcuter db = new DBExcuter();
            OrgDac orgd = new OrgDac();
            ReturnCostGatherMsg returnMessage = new ReturnCostGatherMsg();
            string strSQL = orgd.sql_InsertCost(costs);
            if (strSQL == "1")
            {
                returnMessage.Success = 1;
                returnMessage.Errcode = "";
            }
            else
            {
                returnMessage.Success = 0;
                returnMessage.Errcode = "1";
                returnMessage.Message = strSQL;
            }
            return returnMessage;
        }



        #region 删除成本归集

        /// <summary>
        /// Removes the cost-gathering master row in ays_act_m that matches the given code and the
        /// rel_table marker, together with its ays_cost_d detail rows of bill_type '3'.
        /// </summary>
        [WebMethod(Description = @"删除成本归集")]
        public ReturnCostGather DeleteCost(string bill_no)
        {

            // The detail delete finds its rows through a subquery on ays_act_m, so it must run
            // before the master delete. Run in the reverse order, the subquery would match nothing
            // and the details would remain.
            string strSQL = "delete  from ays_cost_d where bill_type='3' and p_code in (select code from ays_act_m where  rel_table = 'Brinotia-INS' and  code ='" + SqlText(bill_no) + "') ;";

            // The first statement already ends with a semicolon, so both deletes sit inside one
            // begin ... end block sent in a single call.
            strSQL = "begin " + strSQL + "delete from ays_act_m where  rel_table = 'Brinotia-INS' and code ='" + SqlText(bill_no) + "'; end;"; 

            DBExcuter db =new DBExcuter();
            ReturnCostGather newMessage = new ReturnCostGather();

            if (!db.UpdateSqlData(strSQL))
            {
                newMessage.Success = 0;
                newMessage.Errcode = "1";
                newMessage.Message = "删除数据失败!";
            }
            else
            {
                newMessage.Success = 1;
                newMessage.Errcode = "";
                newMessage.Message = "";
            }
            return newMessage;
        }
        #endregion

        #endregion
        #region 合同生效通知
        /// <summary>
        /// Passes the suggestion entity to Cnt_suggestionDac.contractEffective and returns its
        /// BaseReturn unchanged.
        /// </summary>
        [WebMethod(Description = @"合同生效通知")]
        public BaseReturn contractEffective(Cnt_suggestionDataEntity cnt_suggestion)
        {
            BaseReturn baseReturn;
            Cnt_suggestionDac cntSugg = new Cnt_suggestionDac();
            baseReturn = cntSugg.contractEffective(cnt_suggestion);
            return baseReturn;
        }
        #endregion
        #region 代办事宜
        /// <summary>
        /// Builds an XML feed of the newest pending workflow messages for the user behind the
        /// token, up to size items. Each item links back into the web application through a URL
        /// that carries the token and a workspace address.
        /// </summary>
        [WebMethod(Description = @"代办事宜")]
        public string exportPendingList(string token, string size)
        {
            StringBuilder stringBuilder = new StringBuilder();
            DBExcuter dbhelper = new DBExcuter();
            string strSql;
            string activesql;
            string accurl;
            DataTable dt;
            string people;
            // An unknown or rejected token gives an empty account, and that empty value is then
            // used in the to_emp match.
            people = getUserByToken(token);
            // int.Parse turns size into a number before it is joined into the SQL and throws on
            // non-numeric text. The ordering sits in the inner query and Rownum in the outer one,
            // so a size of 10 gives the 10 most recent rows by rec_dt.
            strSql = @"select * from (SELECT mail_m.workflow_code as workflow_code,wf_workflow.description as description,wf_workflow.sta_dt as sta_dt,wf_workflow.initiator as   initiator,(select u_name from secuser where logid = wf_workflow.initiator) as u_name, '01##'||mail_m.workflow_code||':'||mail_m.workflow_node_code||':'||mail_m.workflow_nodeele_code as msgaddress  FROM mail_m,        wf_workflow,        wf_workflow_node,        wf_workflow_node_ele left outer join wf_action   on wf_workflow_node_ele.action = wf_action.action_id  WHERE ( mail_m.workflow_code = wf_workflow.workflow_code ) and        ( mail_m.workflow_node_code = wf_workflow_node.workflow_node_code ) and       ( mail_m.workflow_nodeele_code = wf_workflow_node_ele.workflow_nodeele_code ) and      ( mail_m.workflow_node_code = wf_workflow_node_ele.workflow_node_code ) and       ( wf_workflow_node.workflow_code = mail_m.workflow_code ) and      ( mail_m.workflow_code = wf_workflow_node_ele.workflow_code ) and  ( wf_workflow.sta <>2 or (wf_workflow.sta =2 and coalesce(read_flag,0)=0) or wf_workflow.sta is null) and  (( wf_workflow_node_ele.class_no is null or length(wf_workflow_node_ele.class_no) <= 0 )) AND ((function_type=1 and action is null) or coalesce(read_flag,0)=0 ) and  ( ( mail_m.to_emp like '" + SqlText(people) + "' ) ) order by wf_workflow_node_ele.rec_dt desc ) t where Rownum<=" + int.Parse(size);
            activesql = "Select info_str  From init Where code='Brinotia_msg_prompt'";
            // The base URL comes from the init setting Brinotia_msg_prompt, and a built-in default
            // is used when that setting is null or empty.
            object temp = dbhelper.ExecuteScalar(activesql);
            if (temp == null || temp.ToString() == "")
            {
                accurl = "http://203.0.113.10:9005/";
            }
            else
            {
                accurl = temp.ToString();
            }
            dt = dbhelper.GetSqlData(strSql);
            stringBuilder.Append("<messages>");
            stringBuilder.Append("<head>");
            //返回的头部信息
            stringBuilder.Append("  <title>综合项目管理系统</title> ");
            // XmlText escapes the joined base URL and token. The fixed suffix after it is appended
            // without escaping.
            stringBuilder.Append("  <url> " + XmlText(accurl + "/Brinotia/default.aspx?token=" + token) + "***model_id=w_fw_workspace***01##</url> ");
            stringBuilder.Append("</head>");
            stringBuilder.Append("<body>");
            // When the query fails, plain failure text is written inside body, and the dt != null
            // check in the loop then skips the rows.
            if (dt == null)
                stringBuilder.Append("读取数据失败!");
            for (int i = 0; dt != null && i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                stringBuilder.Append("<message>");
                stringBuilder.Append("  <title>" + XmlText(dr["description"]) + "</title> ");
                stringBuilder.Append("  <sendPeople>" + XmlText(dr["u_name"]) + "</sendPeople> ");
                // msgaddress is built in the query as 01## followed by the workflow, node and
                // element codes separated by colons, and it is appended after the model_id marker.
                stringBuilder.Append("  <actionUrl>" + XmlText(accurl + "/Brinotia/default.aspx?token=" + token + "***model_id=w_fw_workspace***" + Convert.ToString(dr["msgaddress"])) + "</actionUrl> ");
                // ToShortDateString formats the date in the server's current culture.
                stringBuilder.Append("  <sendDate>" + Convert.ToDateTime(dr["sta_dt"]).ToShortDateString() + "</sendDate> ");
                stringBuilder.Append("</message>");
            }
            stringBuilder.Append("</body>");
            stringBuilder.Append("</messages>");
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Calls the external user service's getUserByToken. It returns the account only when
        /// response.success is the text "1", and returns an empty string otherwise.
        /// </summary>
        public string getUserByToken(string token)
        {
            string uid;
            CommonService.WebReferenceUuiaBrinotia.uuia user = new CommonService.WebReferenceUuiaBrinotia.uuia();
            CommonService.WebReferenceUuiaBrinotia.UserResponse response;
            CommonService.WebReferenceUuiaBrinotia.UserBean bean;
            response = user.getUserByToken(token);
            if (response.success == "1")
            {
                bean = response.user;
                uid = bean.account;
            }
            else
            {
                uid = "";
            }
            return uid;

        }
        #endregion

        #region 迪博接口

        /// <summary>
        /// Returns project summaries with organisation, EPS and region names joined in, filtered by
        /// a time string that the caller sends in yyyy-mm-dd hh24:mi:ss form.
        /// </summary>
        [WebMethod(Description = @"按时间取项目信息(sellera)")]
        public ProjectDBData GetProjectForDBByDate(string time)
        {
            #region 生产SQL

            // Cnt_amt is cnt_amt divided by 10000, so a stored 250000 is returned as 25.
            string strSQL = "select p.pc ProjectID,p.project_name ProjectName,f.oname Oname,e.eps_name Epsname,r.regionname Regionname ,p.cnt_amt/10000 Cnt_amt from project_table p  left outer join  fg_orglist f  on  p.cat_id =f.ocode left outer join eps e on p.eps_id=e.id left outer join region r on p.region=r.region ";
            if (time != null)
            {
                // time is a string here, so a null value skips the filter and every project is
                // returned. The text goes straight into to_date, so a value in any other format
                // fails in the database.
                strSQL += " where updatedatetime >= to_date('" + SqlText(time) + "','yyyy-mm-dd  hh24:mi:ss')";
            }
            #endregion


            DBExcuter db = new DBExcuter();
           DataTable dt;
           ProjectDBData ptd = new ProjectDBData();
           try
           {
               dt = db.GetSqlData(strSQL);
               if (dt == null)
               {
                   ptd.Message = strSQL;
                   return ptd;
               }
               dt.TableName = "project_table";
           }
           catch (Exception Ex)
           {
               ptd.Errcode = "1";
               ptd.Message = strSQL + Ex.Message + Ex.StackTrace;
               return ptd;
           }

           if (dt == null)
           {
               ptd.Errcode = "1";
               ptd.Message = "读取数据SQL失败!";
           }
           else
           {
               if (dt.Rows.Count == 0)
               {
                   ptd.Errcode = "*";
                   ptd.Message = "没有满足条件的数据!";
               }
               else
               {

                   ptd.Success = ptd.Build(dt) ? 1 : 0;
                   if (ptd.Success == 1)
                   {
                       ptd.Errcode = "";
                       ptd.Message = "";
                   }
                   else
                   {
                       ptd.Errcode = "1";
                       ptd.Message = "读取数据失败";
                   }

               }
           }

           return ptd;
        }

        /// <summary>
        /// Computes one named indicator as a single value. The switch picks a base query, the
        /// parameters add WHERE conditions, and ExecuteScalar gives the Value. Errcode 1 means the
        /// times are missing or the query threw, 2 means the range is reversed, and 3 or 4 means
        /// the company name has no code.
        /// </summary>
        [WebMethod(Description = @"指标接口(sellera)")]
        public GuidelineData GetGuidelineData(string corpName, string projectId, string indiName, string beginTime, string endTime)
        {
            string strSql = "";
            string orgSql;
            object obj_re;
            GuidelineData GuidelineData_result = new GuidelineData();
            DBExcuter dbhelpernew = new DBExcuter();
            // Most cases are counts over form tables. Some cases return a fixed Value of "0" with
            // Success 1 at once, so they skip every check below.
            switch (indiName)
            {
                case "安全人员数量":
                    strSql = "select count(*) from p_form0000066095_m "; break;
                case "持证安全员人数":
                    strSql = "select count(*) from p_form0000173029_m left join p_form0000173029_d on p_form0000173029_m.code=p_form0000173029_d.m_code "; break;
                case "环境事件":
                    strSql = "select count(*) from p_form0000175909_m"; break;
                case "事故死亡人数":
                    strSql = "select count(*) from p_form0000114641_m left join p_form0000114641_d on p_form0000114641_m.code=p_form0000114641_d.m_code"; break;
                case "事故重伤人数":
                    strSql = "select count(*) from p_form0000114641_m left join p_form0000114641_d on p_form0000114641_m.code=p_form0000114641_d.m_code"; break;
                case "项目质量投诉":
                    strSql = "select count(*) from p_form0000106462_m"; break;
                case "项目质量事故":
                    GuidelineData_result.Success = 1;
                    GuidelineData_result.Value = "0";
                    return GuidelineData_result;
                case "产值利润率":
                    GuidelineData_result.Success = 1;
                    GuidelineData_result.Value = "0";
                    return GuidelineData_result;
                case "项目责任成本控制情况":
                    // This is the ratio of actual amount to monthly amount over the joined cost
                    // rows. The HAVING condition added later removes the row when the denominator
                    // sum is not positive.
                    strSql = "select sum(act_amt)/sum(month_amt) as cost_control  from  ays_cost_m left join ays_cost_d on ays_cost_m.code=ays_cost_d.p_code  "; break;
                case "里程碑进度":
                    // For the milestone case the query returns the milestone column itself, and
                    // ExecuteScalar takes the first row of it.
                    strSql = "select milestone from eppact"; break;
                case "项目经理变更数":
                    GuidelineData_result.Success = 1;
                    GuidelineData_result.Value = "0";
                    return GuidelineData_result;
                case "中标项目数":
                    strSql = "select count(*) from proj_collecting "; break;
                case "中标合同金额":
                    GuidelineData_result.Success = 1;
                    GuidelineData_result.Value = "0";
                    return GuidelineData_result;
                default: break;
                     
            }
            // where 1=1 lets every later condition start with and, whichever of them end up being
            // added.
            strSql = strSql + " where 1=1";
            // Both times are required for every indicator except the milestone case, which may be
            // called with no dates.
            if ((beginTime == null || beginTime == "" || endTime == null || endTime == "") && indiName!="里程碑进度")
            {
                GuidelineData_result.Success = 0;
                GuidelineData_result.Message = "传入的时间为空";
                GuidelineData_result.Errcode = "1";
                return GuidelineData_result;
            }
            else if (!string.IsNullOrEmpty(beginTime) && !string.IsNullOrEmpty(endTime) && DateTime.Parse(beginTime)>DateTime.Parse(endTime))
            {
                GuidelineData_result.Success = 0;
                GuidelineData_result.Message = "传入的开始时间大于结束时间";
                GuidelineData_result.Errcode = "2";
                return GuidelineData_result;  
            }
            else
            {
                
                // The date range is applied to bill_dt except for the milestone case and the
                // bid-count case, which do not get a bill_dt condition.
                if (indiName != "里程碑进度" && indiName != "中标项目数")
                {
                    strSql = strSql + " and bill_dt>= to_date('" + SqlText(beginTime) + "','yyyy-mm-dd  hh24:mi:ss') and bill_dt<= to_date('" + SqlText(endTime) + "','yyyy-mm-dd  hh24:mi:ss')";  
                }

                if (!string.IsNullOrEmpty(corpName) && indiName != "里程碑进度")
                {

                    // The bid-count and cost-control indicators look up the company in fg_orglist
                    // and filter on ocode. The other indicators look it up in org and filter on
                    // org_id, with Errcode 4 instead of 3 when no code is found.
                    if (indiName == "中标项目数" || indiName == "项目责任成本控制情况")
                    {
                        orgSql = "select ocode from fg_orglist where oname='"+SqlText(corpName)+"'";
                        obj_re = dbhelpernew.ExecuteScalar(orgSql);
                        if (obj_re == null || obj_re.ToString()=="")
                        {
                            GuidelineData_result.Value = "";
                            GuidelineData_result.Success = 0;
                            GuidelineData_result.Errcode = "3";
                            GuidelineData_result.Message = "传入的公司名称没有对应的编码!";
                            return GuidelineData_result; 
                        }

                        if (!string.IsNullOrEmpty(obj_re.ToString()))
                        {
                            strSql = strSql + " and ocode ='" + SqlText(obj_re) + "'";
                        }
                    }
                    else
                    {
                        orgSql = "select org_id from org where org_name='" + SqlText(corpName) + "'";
                        obj_re = dbhelpernew.ExecuteScalar(orgSql);
                        if (obj_re == null || obj_re.ToString() == "")
                        {
                            GuidelineData_result.Value = "";
                            GuidelineData_result.Success = 0;
                            GuidelineData_result.Errcode = "4";
                            GuidelineData_result.Message = "传入的公司名称没有对应的编码!";
                            return GuidelineData_result; 
                        }

                        if (!string.IsNullOrEmpty(obj_re.ToString()))
                        {
                            strSql = strSql + " and org_id ='" + SqlText(obj_re) + "'";
                        }
                    }
                   
                }
                // The three indicators that join an _m table to a _d table do not get the pc
                // condition, so for them projectId has no effect.
                if (!string.IsNullOrEmpty(projectId) && indiName != "持证安全员人数" && indiName != "事故死亡人数" && indiName != "事故重伤人数")
                {
                    strSql = strSql + " and pc ='" + SqlText(projectId) + "'";
                }

                if (indiName == "中标项目数")
                {
                    // Only rows with pccourse '6' are counted as won bids.
                    strSql = strSql + " and pccourse='6'";
                }

                if (indiName == "事故死亡人数")
                {
                    // Deaths and serious injuries use the same tables and are told apart only by
                    // the value of ddlbcol_4 in the detail row.
                    strSql = strSql + " and p_form0000114641_d.ddlbcol_4='死亡'";
                }
                if (indiName == "事故重伤人数")
                {
                    strSql = strSql + " and p_form0000114641_d.ddlbcol_4='重伤'";
                }
                if (indiName == "项目责任成本控制情况")
                {
                    // HAVING sum(month_amt)>0 drops the single aggregate row when the monthly
                    // total is zero. ExecuteScalar then finds no value, so Value becomes "0" and
                    // no division by zero takes place.
                    strSql = strSql + " and ays_cost_d.bill_type = '3'  having sum(month_amt)>0";  
                }

                try
                {
                    obj_re = dbhelpernew.ExecuteScalar(strSql);
                    // A null or empty scalar, for example a count query that was filtered away or
                    // the cost case with no row, is reported as success with Value "0".
                    if (obj_re == null || obj_re.ToString() == "")
                    {
                        GuidelineData_result.Value = "0";
                        GuidelineData_result.Success = 1;
                        return GuidelineData_result;
                    }
                    else
                    {
                        GuidelineData_result.Value = obj_re.ToString();
                    }
                    GuidelineData_result.Success = 1;

                }
                catch (Exception Ex)
                {
                    GuidelineData_result.Errcode = "1";
                    GuidelineData_result.Message = strSql + Ex.Message + Ex.StackTrace;
                    return GuidelineData_result;
                }
                 
            }
            return GuidelineData_result;
        }
        #endregion
        #region 公告消息
        /// <summary>
        /// Builds an XML feed of the newest published notices visible to the user behind the token,
        /// up to size items. Each notice links to its view page through a URL that carries the
        /// token and the notice code.
        /// </summary>
        [WebMethod(Description = @"通知公告")]
        public string exportNoticeList(string token, string size)
        {
            StringBuilder stringBuilder = new StringBuilder();

            DBExcuter dbhelper = new DBExcuter();
            string strSql;
            string activesql;
            string accurl;
            DataTable dt;
            string people;
            people = getUserByToken(token);

            // A notice is included when the user's account appears anywhere in rec_no, when
            // info_att is '0', or when info_att is '1', the user is the filler, issuance_sta is
            // '1' and read_sum is zero or null. Notices with no issuance date are always excluded,
            // and size is parsed as in exportPendingList.
            strSql = @"select * from (select code,title,issuance_dt from bg_pub_info_m where (bg_pub_info_m.rec_no like '%" + SqlText(people) + @"%' or bg_pub_info_m.info_att='0'"+
                     @"or (bg_pub_info_m.info_att='1' "+
                     @" and bg_pub_info_m.fill='" + SqlText(people) + @"' and bg_pub_info_m.issuance_sta='1' and(read_sum<=0 or read_sum is null)))"+
                     @"and bg_pub_info_m.issuance_dt  is not null "+
                     @" order by bg_pub_info_m.issuance_dt desc ) t where Rownum<="+int.Parse(size);
            activesql = "Select info_str  From init Where code='Brinotia_msg_prompt'";
            object temp = dbhelper.ExecuteScalar(activesql);
            if (temp == null || temp.ToString() == "")
            {
                accurl = "http://203.0.113.10:9005/";
            }
            else
            {
                accurl = temp.ToString();
            }
            dt = dbhelper.GetSqlData(strSql);
            // The declaration and the root element are written as text, and row values are escaped
            // through XmlText.
            stringBuilder.Append("<?xml version='1.0' encoding='UTF-8' ?>");
            stringBuilder.Append("<notices>");
            // A failed query and an empty result each write plain text inside notices instead of
            // notice elements.
            if (dt == null)
            {
                stringBuilder.Append("读取数据失败!");
            }
            else
            {
                if (dt.Rows.Count == 0)
                {
                    stringBuilder.Append("没有满足条件的数据!");
                }
                else
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        stringBuilder.Append("<notice>");
                        stringBuilder.Append("  <id>" + XmlText(dr["code"]) + "</id> ");
                        stringBuilder.Append("  <title>" + XmlText(dr["title"]) + "</title> ");
                        stringBuilder.Append("  <actionUrl>" + XmlText(accurl + "/Brinotia/default.aspx?token=" + token 
                            +"***model_id=w_bg_pub_info_view_i***02#" + Convert.ToString(dr["code"])) + "</actionUrl> ");
                        // The query already excludes a null issuance_dt, so Convert.ToDateTime
                        // always receives a value here.
                        if (dr["issuance_dt"] != null)
                        {
                            stringBuilder.Append("  <sendDate>" + Convert.ToDateTime(dr["issuance_dt"]).ToShortDateString() + "</sendDate> ");
                        }
                        stringBuilder.Append("</notice>");
                    }
                }
            }
            stringBuilder.Append("</notices>");
            return stringBuilder.ToString();
        }

        #endregion

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // A null value stays null. Joined between quotes it adds nothing, which gives the
            // empty literal ''.
            if (value == null)
                return null;
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 转义XML文本中的标记字符
        /// </summary>
        private static string XmlText(object value)
        {
            // Convert.ToString turns null and DBNull into an empty string. SecurityElement.Escape
            // then replaces the characters <, >, &, " and ' with XML entities.
            return System.Security.SecurityElement.Escape(Convert.ToString(value));
        }

        /// <summary>
        /// 判断路径是否位于指定目录之内
        /// </summary>
        internal static bool IsInsideFolder(string baseFolder, string path)
        {
            // Backslashes are changed to the platform separator so that Path.GetFullPath resolves
            // Windows-style input the same way everywhere.
            baseFolder = baseFolder.Replace('\\', Path.DirectorySeparatorChar);
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            // The appended separator makes the check match whole folder names. With base
            // c:\ngpige, the path c:\ngpige2\a does not start with c:\ngpige\ and is rejected, and
            // c:\ngpige\..\x.txt resolves to c:\x.txt and is also rejected.
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The comparison ignores case, so c:\NGPIGE\a.txt counts as inside c:\ngpige.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
