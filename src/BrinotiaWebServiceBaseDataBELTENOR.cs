/*
 * Exposes SOAP web methods, most of which create a fresh client proxy or data-access object on
 * each call and return its response unchanged, so no state is shared between requests. PigeBill is
 * the only method with its own workflow. It checks its inputs, reads project and file rows through
 * DBExcuter, and copies attachments into a per-user folder under D:\ngpige. It then writes
 * sip-data.xml beside those attachments, zips the folder, uploads the zip through FileService, and
 * always deletes the folder and the zip at the end. contractmanger calls the contract service
 * first and uploads the attachment only if that call succeeds.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Xml;
using Brinotia.BELTENORDac;
using BrinotiaBELTENOR.Entity;
using CommonService.LawWS;
using CommonService.localhostFileService;
using CommonService.RalroriaWS;
using CommonService.WebReferenceHrBrinotia;

namespace CommonService
{
    /// <summary>
    /// BrinotiaWebServiceBaseDataBELTENOR 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class BrinotiaWebServiceBaseDataBELTENOR : System.Web.Services.WebService
    {
        [WebMethod(Description = "获取所有部门")]
        public DepartsResponse getAllDepart()
        {
            // A new proxy is built per request and discarded afterwards, so each call opens its
            // own connection to the remote service.
            hr hrws = new hr();
            DepartsResponse re = hrws.getAllDepart();
            return re;
        }

        [WebMethod(Description = "获取所有往来单位")]
        public UnitsResponse getAllUnit()
        {
            hr hrws = new hr();
            UnitsResponse ret = hrws.getAllUnit();
            return ret;
        }

        [WebMethod(Description = "通过单位Id获取部门")]
        public DepartResponse getDepartById(string departmentId)
        {
            hr hrws = new hr();
            DepartResponse ret = hrws.getDepartById(departmentId);
            return ret;
        }

        [WebMethod(Description = "根据时间获取所有部门")]
        public DepartsResponse getDeparts(DateTime dateTime, bool timeSpecified)
        {
            hr hrws = new hr();
            // Both the date and its timeSpecified flag go to the remote call exactly as received,
            // so what the flag controls is decided there.
            DepartsResponse ret = hrws.getDeparts(dateTime, timeSpecified);
            return ret;
        }

        [WebMethod(Description = "根据时间获取人员")]
        public PersonsResponse getPerson(DateTime dateTime, bool timeSpecified)
        {
            hr hrws = new hr();
            PersonsResponse ret = hrws.getPerson(dateTime, timeSpecified);
            return ret;
        }

        [WebMethod(Description = "根据Id获取人员")]
        public PersonResponse getPersonById(string personId)
        {
            hr hrws = new hr();
            PersonResponse ret = hrws.getPersonById(personId);
            return ret;
        }

        [WebMethod(Description = "获取人总数")]
        public CountResponse getPersonCount()
        {
            hr hrws = new hr();
            CountResponse ret = hrws.getPersonCount();
            return ret;
        }

        [WebMethod(Description = "根据起始索引start和所需人员数max获取人员")]
        public PersonsResponse getPersons(int start, bool startSpecified, int max, bool maxSpecified)
        {
            hr hrws = new hr();
            // The start/max values and their *Specified flags pass straight through, so paging is
            // handled by the remote service.
            PersonsResponse ret = hrws.getPersons(start, startSpecified,  max,  maxSpecified);
            return ret;
        }

        [WebMethod(Description = "根据Id获取往来单位")]
        public UnitResponse getUnitById(string unitId)
        {
            hr hrws = new hr();
            UnitResponse ret = hrws.getUnitById(unitId);
            return ret;
        }

        [WebMethod(Description = "根据时间获取往来单位")]
        public UnitsResponse getUnits(DateTime dateTime,  bool timeSpecified)
        {
            hr hrws = new hr();
            UnitsResponse ret = hrws.getUnits(dateTime, timeSpecified);
            return ret;
        }

        #region 单据归档

        [WebMethod(Description = "单据归档")]
        public PigeData PigeBill(string code,string ws_table,string userName)
        {
            // Every exit reports through this object: Success is 1 only on upload success, and
            // Errcode is 1 for bad input, 2 for a failed attachment read, 3 for a failed zip, 4
            // for a failed XML write, 5 for success, 6 for an upload rejected by the file service,
            // and 7 for an exception during zip or upload.
            PigeData re = new PigeData();
            if (string.IsNullOrEmpty(ws_table) || string.IsNullOrEmpty(code))
            {
                re.Success = 0;
                re.Errcode = "1";
                re.Message = "传入表为空";
                return re;
            }
            // ws_table is pasted into the FROM clause as raw text rather than as a quoted value,
            // so only letters, digits, underscores and dots are accepted: "dbo.roll_tbl" passes,
            // while "roll tbl" or "t;x" is rejected with Errcode 1.
            if (!Regex.IsMatch(ws_table, @"^[\w\.]+$"))
            {
                re.Success = 0;
                re.Errcode = "1";
                re.Message = "传入表名无效";
                return re;
            }
            // Doubling each single quote lets code sit inside a '...' SQL literal, so for example
            // A'1 becomes A''1 in every query below.
            string safeCode = code.Replace("'", "''");

            DBExcuter obj = new DBExcuter();
            string sqlstrs = string.Empty;
            string pigeFolder = @"D:\ngpige";
            //1.创建文件夹
            if (!Directory.Exists(pigeFolder))
            {
                // Folder rights are added only when the root folder is first created; an existing
                // folder keeps whatever rights it already has.
                Directory.CreateDirectory(pigeFolder);
                obj.AddDirectorySecurity(pigeFolder, "ASPNET", "RCFW");
            }
            DataTable ProjectInfo;

            // The columns are aliased to the Chinese names that the XML writer later reads from
            // Rows[0], so an alias and its matching read must be changed together.
            sqlstrs = @"select t.project_name 项目名称,t.project_address 项目所在地,
                               r.file_code 案卷号,r.file_name 案卷题名,r.secret_level 保密级
                               from " + ws_table + " r,project_table t where r.pc=t.pc and r.code = '" + safeCode + "'";
            ProjectInfo = obj.GetSqlData(sqlstrs);//通过当前档号，找到对应项目信息
            // Only a null table is rejected here; an empty result passes and later fails at
            // Rows[0] inside the XML try block, which yields Errcode 4.
            if (ProjectInfo == null)
            {
                re.Success = 0;
                re.Errcode = "1";
                re.Message = "传入表名无效";
                return re;
            }
            ProjectInfo.TableName = ws_table;
            //2.取得案卷下的副本单信息
            DataTable files;
            string selSql = @"select f.code,f.bill_title,a.asr_name,a.remarks,a.attachcode
                                            from file_pige_files f left join asr_info a
                                            on f.source_code=a.bill_code
                                            where f.pigeroll_code='" + safeCode + "'";
            files = obj.GetSqlData(selSql);

            //3.得到每个副本文件对应的附件文件，并取得到本地
            string dir = @"D:\ngpige\" + userName +"ngpige";
            if (!BrinotiaBELTENOR.IsInsideFolder(pigeFolder, dir))
            {
                re.Success = 0;
                re.Errcode = "1";
                re.Message = "传入用户名无效";
                return re;
            }
            //创建生成的文件夹
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // Rows with an empty attachcode are skipped, but they still appear as entries in
            // sip-data.xml.
            for (int i = 0; i < files.Rows.Count; i++)
            {
                DataRow dtr = files.Rows[i];
                //取得附件编码
                string attachCode = Convert.ToString(dtr["attachcode"]);
                if (!string.IsNullOrEmpty(attachCode))
                {
                    // Each attachment is saved under its asr_name inside the working folder, which
                    // is the same name the XML lists under 正文.
                    string filename = dir + "\\" + Convert.ToString(dtr["asr_name"]);
                    string getdetail = "select attach from attach where code = '" + attachCode.Replace("'", "''") + "'";
                    // When the scalar lookup finds no attach value, the download is skipped
                    // without an error and the file is still listed in the XML.
                    object val = obj.ExecuteScalar(getdetail);

                    if (val != null)
                    {
                        long detailFileSize = 0;
                        // If any single attachment fails to download, the whole working folder is
                        // removed, so no partial package remains.
                        if (!obj.GetDBFile(getdetail, filename, ref detailFileSize))
                        {
                            re.Success = 0;
                            re.Errcode = "2";
                            re.Message = "读取附件失败";
                            Directory.Delete(dir, true);
                            return re;
                        }
                    }
                }
            }
            //生产SIP-DATA.XML
            string sipdataPath = dir +"\\sip-data.xml";
            using (FileStream fs = new FileStream(sipdataPath, FileMode.Create))
            {
                XmlTextWriter writer = null;
                try
                {
                    //设置XML文档格式
                    writer = new XmlTextWriter(fs, System.Text.Encoding.UTF8);

                    //写入XML的头。
                    writer.WriteStartDocument();
                    // The nesting is data > Package > (Description, Content > Package >
                    // (Description, Content > one Package per file row)); every WriteStartElement
                    // below is matched by a WriteEndElement.
                    writer.WriteStartElement("data");
                    writer.WriteAttributeString("", "version", "", "1.0");
                    writer.WriteAttributeString("", "createdate", "", DateTime.Now.ToString());

                    writer.WriteStartElement("Package");

                    #region 1.01项目资料基本信息
                    writer.WriteStartElement("Description");
                    writer.WriteElementString("项目名称", ProjectInfo.Rows[0]["项目名称"].ToString());
                    writer.WriteElementString("项目所在地", ProjectInfo.Rows[0]["项目所在地"].ToString());
                    writer.WriteEndElement();
                    #endregion

                    #region 1.02.1 所有卷
                    writer.WriteStartElement("Content");
                    #region 1.02.2 点一个卷
                    writer.WriteStartElement("Package");

                    #region 1.02.3 卷本身属性
                    writer.WriteStartElement("Description");
                    // Only the first three characters of the roll number are written, for example
                    // "A01-7" becomes "A01"; a value shorter than three characters throws and ends
                    // in Errcode 4.
                    writer.WriteElementString("案卷号", ProjectInfo.Rows[0]["案卷号"].ToString().Substring(0, 3));
                    writer.WriteElementString("案卷题名", ProjectInfo.Rows[0]["案卷题名"].ToString());
                    writer.WriteElementString("保密级", ProjectInfo.Rows[0]["保密级"].ToString());
                    writer.WriteEndElement();
                    #endregion

                    #region 1.02.4 卷里的文件
                    writer.WriteStartElement("Content");
                    #region 1.02.5 单个文件
                    for (int i = 0; i < files.Rows.Count; i++)
                    {
                        // Each file gets its own Package containing only a Description; the two
                        // end calls below close Description and then Package.
                        writer.WriteStartElement("Package");
                        writer.WriteStartElement("Description");
                        writer.WriteElementString("案卷号", ProjectInfo.Rows[0]["案卷号"].ToString().Substring(0, 3));
                        writer.WriteElementString("文字资料标题", files.Rows[i]["bill_title"].ToString());
                        writer.WriteElementString("正文", files.Rows[i]["asr_name"].ToString());
                        writer.WriteElementString("备注", files.Rows[i]["remarks"].ToString());
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    #endregion

                    // Closes the inner Content of the roll, then the roll's Package, then the
                    // outer Content, then the top Package, and finally data.
                    writer.WriteEndElement();
                    #endregion

                    writer.WriteEndElement();
                    #endregion
                    writer.WriteEndElement();
                    #endregion

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    writer.Close();
                    fs.Close();
                }
                catch
                {
                    fs.Close();
                    Directory.Delete(dir, true);
                    re.Success = 0;
                    re.Errcode = "4";
                    re.Message = "生成sip-data.xml失败";
                    return re;
                }
                finally
                {
                    if (fs != null)
                        fs.Dispose();
                }
            }

            //生成压缩包
            string zipFileName = @"D:\ngpige\" + userName + "ngpige.zip";

            // Level 4 is passed to obj.Zip, on the 0 to 9 scale given in the trailing comment.
            int CompressionLevel = 4;// 默认值 0：不压缩，1：最快压缩，9：最大压缩  
            FileService fileservice = null;
            Stream fs2 = null;
            BinaryReader br2 = null;

            try
            {
                // The zip path sits beside the working folder rather than inside it, for example
                // D:\ngpige\lingpige.zip next to D:\ngpige\lingpige, so the archive does not try
                // to include itself.
                if (obj.Zip(zipFileName, dir, CompressionLevel))
                {
                    //上传zip
                    fileservice = new FileService();

                    fs2 = new FileStream(zipFileName, FileMode.Open);
                    br2 = new BinaryReader(fs2, System.Text.Encoding.Unicode);
                    // The whole zip is read into memory because uploadFile takes the content as a
                    // single byte array.
                    Byte[] zipData = br2.ReadBytes((int)fs2.Length);

                    // The upload uses a fixed account and fixed target paths; a success value of
                    // "1" maps to Success 1 with Errcode 5, and any other value passes the
                    // service's message back with Errcode 6.
                    CommonService.localhostFileService.BaseResponse ret = fileservice.uploadFile(zipData, zipFileName, "admin",
                    "/archive/1@1/2@12/11@27/1@479/5@485", "FTP://archive-ftp.example/archive-ftp/SELMEZO");
                    if (ret.success == "1")
                    {
                        re.Success = 1;
                        re.Errcode = "5";
                        re.Message = "归档成功";
                        return re;
                    }
                    else
                    {
                        re.Success = 0;
                        re.Errcode = "6";
                        re.Message = ret.message;
                        return re;
                    }
                }
                else
                {
                    re.Success = 0;
                    re.Errcode = "3";
                    re.Message = "压缩文件失败!";
                    return re;
                }
            }
            catch
            {
                re.Success = 0;
                re.Errcode = "7";
                re.Message = "调用归档方法失败!";
                return re;
            }
            finally
            {
                if (fs2 != null)
                {
                    fs2.Close();
                }
                if (br2 != null)
                {
                    br2.Close();
                }
                if (fileservice != null)
                {
                    fileservice.Dispose();
                }
                //删除生成的文件
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
                if (File.Exists(zipFileName))
                {
                    File.Delete(zipFileName);
                }
            }
        }

        #endregion

        #region 英思需求
        [WebMethod(Description = "英思-根据核算期获取出入库数据")]
        public OutStockMaterialDataResult GetProjectOutStockMaterialData(string spanCode, int start, int max)
        {
            // This is a direct pass-through: spanCode, start and max go to the remote call
            // unchanged.
            RalroRia insws = new RalroRia();
            OutStockMaterialDataResult ret = insws.GetProjectOutStockMaterialData(spanCode, start, max);
            return ret;
        }

        [WebMethod(Description = "英思-获取某核算期出入库数量")]
        public CommonService.RalroriaWS.Result GetSpanMaterialCount(string spanCode)
        {
            RalroRia insws = new RalroRia();
            CommonService.RalroriaWS.Result ret = insws.GetSpanMaterialCount(spanCode);
            return ret;
        }
        #endregion 

        #region 合同管理系统
      

        [WebMethod(Description = "上传合同附件到ftp目录下")]
        public global::BrinotiaBELTENOR.Entity.BaseReturn uploadAsr(string code, string user_name, string contractdoc)
        {
            global::BrinotiaBELTENOR.Entity.BaseReturn re;
            // The parameters are forwarded to Cnt_suggestionDac.uploadAsr, and its BaseReturn
            // comes back as it is.
            Cnt_suggestionDac cntSugg = new Cnt_suggestionDac();
            re = cntSugg.uploadAsr(code, user_name, contractdoc);
            return re;
        }

        [WebMethod(Description = "提交合同信息至合同管理系统")]
        public ContractResponse contractmanger(string id, string systemID, string contracted,
            string contractName, string contractTypeID, string account, string firstPartyID,
            string firstPartyName, string secondPartyID, string secondPartyName,
            string mainContractID, string mainContractName, string time, string writeUnitID,
            string writeDepID, string writer, string assumeUnit, string assumeDep, string ContractDoc)
        {
            global::BrinotiaBELTENOR.Entity.BaseReturn re;
            ContractResponse cr;
            CommonService.LawWS.LawsysImpl lawWS = new CommonService.LawWS.LawsysImpl();
            cr = lawWS.contractManger(id, systemID, contracted, contractName, contractTypeID,
                account, firstPartyID, firstPartyName, secondPartyID, secondPartyName,
                mainContractID, mainContractName, time, writeUnitID,
                writeDepID, writer, assumeUnit, assumeDep, ContractDoc, "");
            // When the contract call fails, the attachment upload is skipped, and a blank message
            // is replaced so that the caller always sees a reason.
            if (cr.success == 0)
            {
                if (cr.message == "") cr.message = "lawWS.contractManger 调用失败";
                return cr;
            }

            Cnt_suggestionDac cntSugg = new Cnt_suggestionDac();
            // The contract id is used as the attachment code, and writer as the uploading user.
            re = cntSugg.uploadAsr(id, writer, ContractDoc);
            if (re.Success == 0)
            {
                // An upload failure turns the whole response into a failure with Errcode 1, even
                // though the contract call itself succeeded.
                cr.success = 0;
                cr.message = "上传附件失败";
                cr.errcode = "1";
            }
            // This fallback message only applies when the response is a failure whose message is
            // still blank.
            if (cr.message == "" && cr.success == 0) cr.message = "cnt_suggestionDac.uploadAsr 调用失败";
            return cr;

        }
        #endregion
    }
}
