/*
 * Exposes ASP.NET web-service methods that look up a connection string for an account or alias
 * through PubConnBuilder and hand the work to a back-end object. psoftcom serves data, message and
 * report lists, ReadDataWriteFile and DbHelper move blob columns between database rows and the
 * Download or Upload folders under the application root, M3_SMS writes SMS records, SecService
 * issues seed codes and checks keys, and PsoftComFuncFacade evaluates functions. The constructor
 * resolves the XML data-file path once per instance, and every psoftcom-based method copies it
 * into DataXmlFile before its call. The file methods and Update_M3_SMS report failure with "0" and
 * success with "1" or a size.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.IO;
using System.Data.Common;
using System.Data.SqlClient;
using NG.Data.DB;
using Psoft.CommonDac;
using Psoft.ReportFunc.Facade;
using A3.A3Common.CommonUIP;
using Psoft.DemoFacade.StorageManage;
using BPM.BusinessFacade.IC;
using NG.UP.CustomCodingService.Facade;
using BPM.DataEntity.InterfaceForA3;

namespace CommonService
{
	/// <summary>
	/// PsoftService 的摘要说明
	/// </summary>
	public class PsoftService : WebService
	{
        /// <summary>
        /// Holds the data-file path that is given to every psoftcom instance and returned unchanged
        /// by getxmlpath; it is set only in the constructor.
        /// </summary>
        private string psoftDataXml;//com配置文件

		public PsoftService()
		{
			InitializeComponent(); 
            // Needs a live request, since HttpContext.Current is read here, so creating the
            // service outside a request throws NullReferenceException. The PsoftConfig folder
            // under the physical root is preferred; if its file is absent the i6PConfig path is
            // used without checking that it exists.
            psoftDataXml = System.IO.Path.Combine(System.Web.HttpContext.Current.Request.PhysicalApplicationPath, "PsoftConfig\\PsoftComData.xml");
            if (!File.Exists(psoftDataXml)) psoftDataXml = System.IO.Path.Combine(System.Web.HttpContext.Current.Request.PhysicalApplicationPath, "i6PConfig\\PsoftComData.xml");
        }

        #region 组件设计器生成的代码
		//Required by the Web Services Designer 
		private IContainer components = null;

		private void InitializeComponent()
		{
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit dispose and only when it was
			// set; the base class is disposed in every case.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion

        #region GiftCenter
        /// <summary>
        /// 初始化Service
        /// </summary>
        private bool InitService(InterfaceObj interfaceObj)
        {
            // Returns whatever ServiceInstance.InitServices reports for the given interface
            // object.
            return ServiceInstance.InitServices(interfaceObj);
        }

        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. it's
        /// becomes it''s; null becomes the empty string rather than throwing.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Table and column names are concatenated into SQL without quoting, so they are limited to
        /// letters, digits and the characters _ . $ #. char.IsLetterOrDigit admits any Unicode
        /// letter. dbo.doc_1 passes, while null, empty, or anything holding a space, quote, bracket
        /// or operator is rejected.
        /// </summary>
        internal static bool IsSqlIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.' && c != '$' && c != '#') return false;
            }
            return true;
        }

        /// <summary>
        /// 连接串是否为平台某帐套的连接串(默认连接串的服务器与用户, 键的次序与大小写不论)
        /// </summary>
        private static bool IsConfiguredConnection(string connString)
        {
            // Parses the caller's string and reads its Database value, which is null when absent
            // and then empty after Convert.ToString. It builds the platform client string for that
            // database from the default connection and the configured prefix, then compares the
            // two with EquivalentTo. Key order and key case do not matter, but both strings must
            // hold the same keys and matching values.
            try
            {
                DbConnectionStringBuilder given = new DbConnectionStringBuilder { ConnectionString = connString };
                object database;
                given.TryGetValue("Database", out database);
                PubConnBuilder builder = new PubConnBuilder();
                return given.EquivalentTo(new DbConnectionStringBuilder { ConnectionString = builder.GetClientDbConnectStr(builder.GetDefaultConnectionString(), Convert.ToString(database), DbcntConfigProvider.GetDbPrefixName()) });
            }
            catch (ArgumentException)
            {
                // A malformed string makes DbConnectionStringBuilder throw ArgumentException,
                // which counts as not configured; other exceptions propagate to the caller.
                return false;
            }
        }

        /// <summary>
        /// Opens psoftcom on the default account's text form and passes dataNo and swhere through
        /// unchanged; the back end's string is the reply.
        /// </summary>
        [WebMethod(EnableSession = false, Description = "取数据")]
        public string GetPsoftData(string dataNo, string swhere)
        {
            psoftcom obj = new psoftcom(new PubConnBuilder().GetDefaultAccount().ToString());
            obj.DataXmlFile = psoftDataXml;

            return obj.GetPsoftData(dataNo, swhere);
        }

        #region "注 释：通用模块业务方法"
        /// <summary>
        /// 得到当前默认帐套
        /// </summary>
        [WebMethod(EnableSession = false, Description = "得到当前默认帐套")]
        public string GetCurrentDefaultAccount()
        {
            // Gives the same value that the psoftcom-based methods pass to their constructor.
            PubConnBuilder puc = new PubConnBuilder();
            string s = puc.GetDefaultAccount().ToString();
            return s;
        }

        [WebMethod(EnableSession = false, Description = "xml")]
        public string getxmlpath()
        {
            return psoftDataXml;
        }

        #endregion

        #region "注 释：OA模块业务方法"
        /// <summary>
        /// 消息中心列表
        /// </summary>
        [WebMethod(Description = "消息中心列表")]
        public string GetMessageList2(string userid, string ocode)
        {
            // Same setup as GetPsoftData. ocode is passed through here, while GetMessageList below
            // fixes it to "01".
            psoftcom comObj = new psoftcom(new PubConnBuilder().GetDefaultAccount().ToString());
            comObj.DataXmlFile = psoftDataXml;

            return comObj.GetMessageList(userid, ocode);
        }

        /// <summary>
        /// 消息中心列表
        /// </summary>
        [WebMethod(Description = "消息中心列表 组织号01")]
        public string GetMessageList(string userid)
        {
            psoftcom comObj = new psoftcom(new PubConnBuilder().GetDefaultAccount().ToString());
            comObj.DataXmlFile = psoftDataXml;

            return comObj.GetMessageList(userid,"01");
        }

        /// <summary>
        /// 工作流提示消息
        /// </summary>
        [WebMethod(Description="工作流提示消息")]
        public string GetWorkFlowMessage(string userid)
        {
            psoftcom comObj = new psoftcom(new PubConnBuilder().GetDefaultAccount().ToString());
            comObj.DataXmlFile = psoftDataXml;

            return comObj.GetWorkFlowMessage(userid );
        }

        /// <summary>
        /// 自定义报表目录
        /// </summary>
        [WebMethod(Description = "自定义报表目录")]
        public string GetReportLevel(string userid)
        {
            psoftcom comObj = new psoftcom(new PubConnBuilder().GetDefaultAccount().ToString());
            comObj.DataXmlFile = psoftDataXml;

            return comObj.GetReportLevel(userid);
        }
        #endregion       

        #region "注 释：附件业务方法"
        /// <summary>
        /// 从数据库读取文件，且保存到Download目录下
        /// </summary>
        [WebMethod(EnableSession = true, Description = "从数据库读取文件，且保存到Download目录下")]
        public string ReadDocBlobData(InterfaceObj[] interfaceObj)
        {
            string sql = "";
            // Files land in a Download folder directly under the application's physical path,
            // created on first use. The backslash is appended only after the existence check so
            // that the check sees the folder name itself.
            string fileDir = System.Web.HttpContext.Current.Request.PhysicalApplicationPath;
            fileDir += "Download";
            if (!System.IO.Directory.Exists(fileDir)) System.IO.Directory.CreateDirectory(fileDir);
            fileDir += "\\";

            //主字段blob值
            string fileName;
            PubConnBuilder connBuilder = new PubConnBuilder();

            long l_total = 0;
            // Entries are handled in order, and the first failing entry returns "0" at once
            // without undoing earlier ones. On success the reply is the sum of the sizes from
            // GetDBFile, e.g. 1200 and 800 give "2000". An empty array also yields "0".
            for (int i = 0; i < interfaceObj.Length; i++)
            {
                string dbCode = interfaceObj[i].DBCode;
                // Each entry names its own account through DBCode, so one call can read from
                // several databases.
                string dbConnString = connBuilder.GetConnectionString(dbCode, false);
                ReadDataWriteFile rdwFile = new ReadDataWriteFile(dbConnString);

                fileName = fileDir + interfaceObj[i].FileName;
                // The joined path must pass BrinotiaBELTENOR.IsInsideFolder against the Download
                // folder, or the whole call stops with "0".
                if (!BrinotiaBELTENOR.IsInsideFolder(fileDir, fileName)) return "0";

                // Only KeyValue sits inside quotes and goes through SqlQuote; the three names are
                // placed bare in the text, hence the identifier check.
                if (!IsSqlIdentifier(interfaceObj[i].BlobColName) || !IsSqlIdentifier(interfaceObj[i].TableName) || !IsSqlIdentifier(interfaceObj[i].KeyColName)) return "0";

                // For example, column data, table doc, key id and value a'1 give: select data from
                // doc where id='a''1'.
                sql = "select " + interfaceObj[i].BlobColName + " from " + interfaceObj[i].TableName + " where " + interfaceObj[i].KeyColName + "='" + SqlQuote(interfaceObj[i].KeyValue) + "'";

                long l_size = 0;
                // GetDBFile reports the byte count through l_size, which starts at 0 for each
                // entry; a false return ends the call with "0".
                if (!rdwFile.GetDBFile(sql, fileName,ref l_size)) return "0";

                l_total = l_total + l_size;
            }

            return l_total.ToString();
        }

        /// <summary>
        /// 将上传上的的文档更新到数据库
        /// </summary>
        [WebMethod(EnableSession = true, Description = "将上传上的的文档更新到数据库")]
        public string UpdateDocBlobData(InterfaceObj[] interfaceObj)
        {
            string sql = "";
            //获得完整路径名
            string fileDir = System.Web.HttpContext.Current.Request.PhysicalApplicationPath;
            // Reads from an Upload folder under the application root; unlike the Download folder,
            // this one is never created here.
            fileDir += "Upload\\";

            //主字段blob值
            string fileName;
            PubConnBuilder connBuilder = new PubConnBuilder();

            //检查文件是否存在
            for (int i = 0; i < interfaceObj.Length; i++)
            {
                // A first pass checks every entry's path, existence and identifiers before any
                // write, so one bad entry anywhere rejects the batch with no row changed.
                fileName = fileDir + interfaceObj[i].FileName;
                if (!BrinotiaBELTENOR.IsInsideFolder(fileDir, fileName) || !System.IO.File.Exists(fileName)) return "0";
                if (!IsSqlIdentifier(interfaceObj[i].BlobColName) || !IsSqlIdentifier(interfaceObj[i].TableName) || !IsSqlIdentifier(interfaceObj[i].KeyColName)) return "0";
            }

            // The second pass writes one file per row. An update touching no rows returns "0"
            // immediately, leaving rows written by earlier entries changed and every upload file
            // still on disk.
            for (int i = 0; i < interfaceObj.Length; i++)
            {
                string dbCode = interfaceObj[i].DBCode;
                string dbConnString = connBuilder.GetConnectionString(dbCode, false);

                fileName = fileDir + interfaceObj[i].FileName;

                // The whole file is read into memory; its length is cast to int and used both for
                // ReadBytes and as the parameter size.
                FileStream fileReader = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                //将文件按字节流输入
                BinaryReader br = new BinaryReader(fileReader);
                //获得文件的长度
                int fileLength = (int)fileReader.Length;
                //创建一个字节数组，它所包含的元素是从fileReader中解压出来的
                byte[] fileData = br.ReadBytes(fileLength);
                br.Close();
                fileReader.Close();

                // The {0} placeholder is left in the text, and the file bytes travel separately in
                // the Binary parameter passed with it rather than being written into the SQL.
                sql = "update " + interfaceObj[i].TableName + " set " + interfaceObj[i].BlobColName + "={0} where " + interfaceObj[i].KeyColName + "='" + SqlQuote(interfaceObj[i].KeyValue) + "'";

                NGDataParameter param = new NGDataParameter(interfaceObj[i].BlobColName, NGDbType.Binary, fileLength, "");
                param.Value = fileData;
                int number = DbHelper.ExecuteNonQuery(dbConnString, sql, param);
                if (number <= 0) return "0";
            }

            // Upload files are deleted only after every update has succeeded, and only then is "1"
            // returned.
            for (int i = 0; i < interfaceObj.Length; i++)
            {
                fileName = fileDir + interfaceObj[i].FileName;
                System.IO.File.Delete(fileName);
            }

            return "1";
        }

        /// <summary>
        /// 删除某文件
        /// </summary>
        /// <param name="type">0:下载目录,1:上传目录</param>
        [WebMethod(EnableSession = false, Description = "删除某文件")]
        public string DelFile(string type, InterfaceObj[] interfaceObj)
        {
            string fileName = "";
            string fileDir = System.Web.HttpContext.Current.Request.PhysicalApplicationPath;
            // Any type other than "1", including null, selects the Download folder.
            if (type == "1") fileDir += "Upload\\"; else fileDir += "Download\\";            

            // Entries whose path fails IsInsideFolder or does not exist are skipped silently, so
            // the reply is "1" whatever was removed.
            for (int i = 0; i < interfaceObj.Length; i++)
            {
                fileName = fileDir + interfaceObj[i].FileName;
                if (BrinotiaBELTENOR.IsInsideFolder(fileDir, fileName) && System.IO.File.Exists(fileName)) System.IO.File.Delete(fileName);
            }

            return "1";
        }

        #endregion

        #region "注 释：短信系统"
        /// <summary>
        /// 将发送手机内容写入到m3系统中
        /// </summary>
        /// <param name="as_bustype">业务类型</param>
        /// <param name="as_send">发送人</param>
        /// <param name="as_receiver">接受人</param>
        /// <param name="as_context">备注</param>
        /// <param name="as_func">发送方式</param>
        /// <param name="as_mobileno">电话号码</param>
        [WebMethod(EnableSession = true, Description = "将发送手机内容写入到m3系统中")]
        public string Update_M3_SMS(string as_connectstring, string as_bustype, string as_send, string as_receiver,
			string as_context, string as_func, string as_mobileno)
        {
            bool flag;
            // The caller sends a full connection string. It is used only when it matches the
            // platform's own string for the same database; otherwise "0" is returned and M3_SMS is
            // never created.
            if (!IsConfiguredConnection(as_connectstring)) return "0";
			M3_SMS obj = new M3_SMS(as_connectstring);
            flag = obj.Write_SMS_Comm(as_bustype, as_send, as_receiver,
                                  as_context, as_func, as_mobileno);
            if (flag)
                return "1";
            else
                return "0";
        }

        /// <summary>
        /// 将发送手机内容写入到c6系统中
        /// </summary>
        [WebMethod(EnableSession = true, Description = "将发送手机内容写入到c6系统中")]
        public string Update_C6_SMS(string as_connectstring, string as_bustype, string smstel, string smsuser, string smscontent, string smstouser, string smstotel, string subtime)
        {
            bool flag;
            if (!IsConfiguredConnection(as_connectstring)) return "0";
            M3_SMS obj = new M3_SMS(as_connectstring);
            flag = obj.Write_SMS_C6(as_bustype, smstel, smsuser,smscontent, smstouser, smstotel, subtime);
            // Failure returns M3_SMS.LastError instead of "0", so callers must treat any reply
            // other than "1" as an error.
            if (flag)
                return "1";
            else
                return obj.LastError;
        }   
       
        #endregion

        #region "注 释：加密相关"
        /// <summary>
        /// 获得随机加密码
        /// </summary>
        /// <returns>返回唯一的加密码</returns>
        [WebMethod(EnableSession = true, Description = "获得随机加密码")]
        public string getSeedCode()
        {
            // Reads the seed from the SecService instance returned by getInstance and returns its
            // text form.
            SecService _inst = SecService.getInstance();
            string Seed = _inst.getSeedCode().ToString();
            return Seed;
        }

        /// <summary>
        /// 检查某用户是否通过了USB身份验证
        /// </summary>
        /// <param name="sLogID">登陆名</param>
        /// <param name="secCode">USB返回码</param>
        [WebMethod(EnableSession = true, Description = "检查某用户是否通过了USB身份验证")]
        public string CheckUserPassUSBVal(string as_byName, string sLogID, string secCode)
        {
            SecService _inst;
            PubConnBuilder connBuilder = new PubConnBuilder();
            // as_byName selects the account whose tables are queried below.
            string dbConnString = connBuilder.GetConnectionString(as_byName, false);

            bool flag = false;
            // Counts security_users rows flagged usb='1' that are either the login itself or a
            // group it belongs to in security_groupings. The login goes through SqlQuote, and
            // int.Parse expects the count to come back as digits.
            string retVal = DbHelper.ExecuteScalar(dbConnString, "select count(*) from security_users where usb='1' and (name='" + SqlQuote(sLogID)
                    + "' or name in (select group_name from security_groupings where user_name='" + SqlQuote(sLogID) + "' ))").ToString();
            if (int.Parse(retVal) > 0)
                flag = true;
            else
                flag = false;

            // Only users covered by the flag get a key check; all others receive "0".
            if (flag)
            {
                //检查密钥序列号有效性
                string sKeyInfo = "";
                string sKeyStartDate = "";
                string sKeyEndDate = "";
				string iType = "";

				// Three separate secuser lookups read the key info, start date and end date for
				// the login, each trimmed before use.
				sKeyInfo = DbHelper.ExecuteScalar(dbConnString,
					 "select keyinfo from secuser where logid='" + SqlQuote(sLogID) + "'").ToString().Trim();
				sKeyStartDate = DbHelper.ExecuteScalar(dbConnString,
					 "select keystartdate from secuser where logid='" + SqlQuote(sLogID) + "'").ToString().Trim();
				sKeyEndDate = DbHelper.ExecuteScalar(dbConnString,
					 "select keyenddate from secuser where logid='" + SqlQuote(sLogID) + "'").ToString().Trim();
                // The init row with code 'usb' chooses the check. An info_int of "1" uses the
                // instance CheckKey, where any exception becomes "-1"; every other value,
                // including empty, uses the static CheckICKey, whose exceptions are not caught.
                iType = DbHelper.ExecuteScalar(dbConnString, "select info_int from init where code='usb'").ToString().Trim();
				if (iType == "1")
				{
					_inst = SecService.getInstance();
					try
					{
						retVal = _inst.CheckKey(secCode, sKeyInfo, sKeyStartDate, sKeyEndDate).ToString();
					}
					catch (Exception)
					{
						retVal = "-1";
					}
				}
				else
					retVal = SecService.CheckICKey(secCode, sKeyInfo, sKeyStartDate, sKeyEndDate).ToString();
            }
            else
            {
                retVal = "0";
            }

            // The reply is the text form of the chosen check's result, "0" for unflagged users, or
            // "-1" when CheckKey throws.
            return retVal;
        }

        #endregion

        #region "注 释：取涵数据"
        /// <summary>
        /// 取某涵数值1
        /// </summary>
        /// <param name="as_func_code">必输</param>
        [WebMethod(EnableSession = true, Description = "取某涵数值1")]
        public string GetFuncValue1(string as_byName, string as_func_code, string arg1)
        {
            // GetFuncValue1 to GetFuncValue20 differ only in arity: each packs its fixed string
            // parameters, in order, into an array of that length and forwards it with the same
            // account and function code.
            string[] args;
            args = new string[] { arg1, };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某涵数值2")]
        public string GetFuncValue2(string as_byName, string as_func_code, string arg1, string arg2)
        {
            string[] args;
            args = new string[] { arg1, arg2, };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某涵数值3")]
        public string GetFuncValue3(string as_byName, string as_func_code, string arg1, string arg2, string arg3)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某涵数值4")]
        public string GetFuncValue4(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某涵数值5")]
        public string GetFuncValue5(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某涵数值6")]
        public string GetFuncValue6(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某涵数值7")]
        public string GetFuncValue7(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某涵数值8")]
        public string GetFuncValue8(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某涵数值9")]
        public string GetFuncValue9(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某涵数值10")]
        public string GetFuncValue10(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某涵数值11")]
        public string GetFuncValue11(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string arg11)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某涵数值12")]
        public string GetFuncValue12(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string arg11, string arg12)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某数值13")]
        public string GetFuncValue13(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string arg11, string arg12, string arg13)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某数值14")]
        public string GetFuncValue14(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string arg11, string arg12, string arg13, string arg14)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某函数值15")]
        public string GetFuncValue15(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string arg11, string arg12, string arg13, string arg14, string arg15)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某函数值16")]
        public string GetFuncValue16(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string arg11, string arg12, string arg13, string arg14, string arg15, string arg16)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某函数值17")]
        public string GetFuncValue17(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string arg11, string arg12, string arg13, string arg14, string arg15, string arg16, string arg17)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某函数值18")]
        public string GetFuncValue18(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string arg11, string arg12, string arg13, string arg14, string arg15, string arg16, string arg17, string arg18)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某函数值19")]
        public string GetFuncValue19(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string arg11, string arg12, string arg13, string arg14, string arg15, string arg16, string arg17, string arg18, string arg19)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        [WebMethod(EnableSession = true, Description = "取某函数值20")]
        public string GetFuncValue20(string as_byName, string as_func_code, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string arg11, string arg12, string arg13, string arg14, string arg15, string arg16, string arg17, string arg18, string arg19, string arg20)
        {
            string[] args;
            args = new string[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19, arg20 };
            return GetFuncValue(as_byName, as_func_code, args);
        }

        /// <summary>
        /// Has no WebMethod attribute, so it is not offered as a service operation. It connects to
        /// as_byName's database and lets PsoftComFuncFacade evaluate as_func_code with the
        /// arguments in the order given.
        /// </summary>
        public string GetFuncValue(string as_byName, string as_func_code, string[] as_para)
        {
            PubConnBuilder connBuilder = new PubConnBuilder();
            string dbConnString = connBuilder.GetConnectionString(as_byName, false);
            PsoftComFuncFacade comObj = new PsoftComFuncFacade(dbConnString);
            return comObj.GetFuncValue(as_func_code, as_para);
        }

        #endregion

    }
}
