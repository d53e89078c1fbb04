/*
 * Exposes barcode generation, barcode parsing and serial-number operations as ASMX web methods.
 * Each barcode method first asks BarCodeRuleService for the rule code tied to the business type:
 * the Create relation for generation and the Confirm relation for parsing. It then hands each
 * input value to BarCodeService one at a time and collects the results either as XML text or as an
 * array. The WithLogin variants and the serial-number methods call ServiceInstance.InitServices
 * with the caller's InterfaceObj before doing any work, and they stop early if it returns false.
 * CreateBarCodeByStrRet is the only method that opens and closes DbHelper itself, inside a
 * try/finally around the whole batch.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Text;

using NG.UP.CustomCodingService;
using NG.UP.CustomCodingService.Facade;

using Psoft.DemoFacade.StorageManage;
using NG.UP.DataServices;
using BPM.BusinessFacade.IC;
using Psoft.DemoInterface.StorageManage;
using BPM.DataEntity.InterfaceForA3;




namespace CommonService
{
	/// <summary>
	/// 自定义编码服务接口，提供条形码生成、条形码解析等能力
	/// </summary>
	public class CustomCodingService : System.Web.Services.WebService
	{
		private System.ComponentModel.IContainer components = null;		
		public CustomCodingService()
		{
			InitializeComponent();
		}
		private void InitializeComponent()
		{
		}		
		protected override void Dispose(bool disposing)
		{
			// The null check lets Dispose run when no container was created, and base.Dispose is
			// reached in every case so the WebService base still releases its own resources.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);		
		}

        /// <summary>
        /// Wraps the shared login and initialisation step. Callers treat false as a failed login,
        /// and each picks its own fallback: an exception, an empty string, null or "0".
        /// </summary>
        private bool InitService(InterfaceObj interfaceObj)
        {
            return ServiceInstance.InitServices(interfaceObj);
        }

        /// <summary>
        /// 条形码生成1，按照Xml格式传入字符串，获得对应的条形码
        /// </summary>
        /// <param name="bizTypeCode">业务编码</param>
        /// <param name="keyValue">格式：BarCodeCreateParm/KeyValue</param>
        /// <returns>BarCodeCreateResult/BarCodeValue</returns>
        [WebMethod(EnableSession = true)]
        public string CreateBarCodeByXmlRet(string bizTypeCode, string keyValue)
        {
            BarCodeRuleService BarCodeRuleSr = new BarCodeRuleService();            
            // The Create relation selects the rule registered for generating codes. The parse
            // methods ask for the Confirm relation instead.
            string RuleCode = BarCodeRuleSr.GetRuleCodeByBizType(bizTypeCode, BizRuleRelationType.Create);

            BarCodeService BarCodeSr = new BarCodeService();

            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities referenced by
            // the caller's XML.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(keyValue);

            // Only KeyValue elements directly under a BarCodeCreateParm root match. Other input
            // yields an empty result element rather than an error, while two KeyValue children
            // give two CreateBarCode calls.
            XmlNodeList nodes = xmlDoc.SelectNodes("BarCodeCreateParm/KeyValue");
            StringBuilder sb = new StringBuilder();
            sb.Append("<BarCodeCreateResult>");
            for (int i = 0; i < nodes.Count; i++)
            {
                string code = BarCodeSr.CreateBarCode(RuleCode, nodes[i].InnerText);
                // An empty code counts as a failed generation and is left out, so the output can
                // hold fewer BarCodeValue elements than there were inputs. The key attribute lets
                // callers match each code back to its input.
                if (code != string.Empty)
                    sb.AppendFormat("<BarCodeValue key=\"{0}\">{1}</BarCodeValue>", System.Security.SecurityElement.Escape(nodes[i].InnerText), code);
            }
            sb.Append("</BarCodeCreateResult>");
            return sb.ToString();
        }

        /// <summary>
        /// 按InterfaceObj登录之后再按照传过来的根据什么生成多少个条码(2011-11-28)
        /// </summary>
        /// <param name="BizTypeCode"></param>
        /// <param name="KeyValue"></param>
        /// <param name="interfaceObj">登录账套信息</param>
        /// <returns></returns>
        [WebMethod(EnableSession = true)]
        public CreateResult[] CreateBarCodeByStrRetWithLogin(string BizTypeCode, string KeyValue, InterfaceObj interfaceObj)
        {

            // A failed login is reported by throwing, which a SOAP client receives as a fault. The
            // parse variants return an empty string instead.
            if (!InitService(interfaceObj))
            {
                throw new Exception("InterfaceObj数据不能正常初始化服务！");
            }

            return CreateBarCodeByStrRet(BizTypeCode, KeyValue);
        }

        [WebMethod]
        public CreateResult[] Test() 
        {
            // IsLocal is true only for requests from the same machine, so this bulk test rejects
            // remote callers with an exception.
            if (!HttpContext.Current.Request.IsLocal)
            {
                throw new Exception("Test只能在本机调用！");
            }
            string BizTypeCode = "PMORD_SER";
            StringBuilder sb = new StringBuilder();
            sb.Append("<BarCodeCreateParm>");
            // The loop runs for i from 1 to 5000, and the format pads i to seven digits. For
            // example, i = 42 becomes "0000042".
            for (int i = 1; i < 5001; i++)
            {
                sb.Append(string.Format("<KeyValue>N0606050002-000,N0606050002-{0}</KeyValue>", i.ToString("0000000")));
            }
            sb.Append("</BarCodeCreateParm>");
            InterfaceObj obj=new InterfaceObj();
            obj.DBCode="ng0002";
            // Going through the login variant makes the 5000-item batch run against the account
            // set named in obj.
            return CreateBarCodeByStrRetWithLogin(BizTypeCode, sb.ToString(), obj);

        }

        /// <summary>
        /// 条形码生成2，按照string[]串传入字符串，获得对应的条形码
        /// </summary>
        /// <param name="BizTypeCode">业务编码</param>
        /// <param name="KeyValue">关键字</param>
        /// <returns>创建条码的结果集对象（条码规则编码，条码值）</returns>
        [WebMethod(EnableSession = true)]
        public CreateResult[] CreateBarCodeByStrRet(string BizTypeCode, string KeyValue)
        {
            try
            {
                // The connection is opened once for the whole batch and closed in finally, so it
                // is released even when XML loading or generation throws.
                DbHelper.Open();
                //获取业务对应的条码规则
                BarCodeRuleService BarCodeRule = new BarCodeRuleService();
                string RuleCode = BarCodeRule.GetRuleCodeByBizType(BizTypeCode, BizRuleRelationType.Create);

                BarCodeService BarCodeSr = new BarCodeService();

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(KeyValue);
                XmlNodeList nodes = xmlDoc.SelectNodes("BarCodeCreateParm/KeyValue");

                // The array is sized to the node count up front. A slot whose code comes back
                // empty stays null, so index i always matches the i-th KeyValue; three inputs
                // where the second fails give [result, null, result].
                CreateResult[] results = new CreateResult[nodes.Count];
                for (int i = 0; i < nodes.Count; i++)
                {
                    //生成条码
                    string code = BarCodeSr.CreateBarCode(RuleCode, nodes[i].InnerText);
                    System.Diagnostics.Trace.WriteLine(code, "BarCodeVal");
                    if (code != string.Empty)
                    {
                        results[i] = new CreateResult();
                        results[i].RuleCode = RuleCode;
                        results[i].BarCode = code;
                    }
                }
                return results;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                DbHelper.Close();
            }

            
            
        }

        /// <summary>
        /// 条形码解析1，按照Xml格式传入字符串，获得对应的条形码
        /// </summary>
        /// <param name="BizTypeCode">业务编码</param>
        /// <param name="BarCode">格式：BarCodeParse/BarCode</param>
        /// <returns>BarCodeParseResult/BarCodeInfo</returns>
        [WebMethod(EnableSession = true)]
        public string ParseBarCodeByXmlRet(string BizTypeCode, string BarCode)
        {
            BarCodeRuleService BarCodeRuleSr = new BarCodeRuleService();
            // Parsing uses the Confirm relation, so the rule that decodes a barcode can differ
            // from the one that created it.
            string RuleCode = BarCodeRuleSr.GetRuleCodeByBizType(BizTypeCode, BizRuleRelationType.Confirm);

            BarCodeService BarCodeSr = new BarCodeService();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(BarCode);

            XmlNodeList nodes = xmlDoc.SelectNodes("BarCodeParse/BarCode");

            StringBuilder sb = new StringBuilder();
            sb.Append("<BarCodeParseResult>");
            for (int i = 0; i < nodes.Count; i++)
            {
                // Each returned string is appended as it is, in input order, so the result is
                // well-formed only when every returned string is itself an XML fragment.
                string bill = BarCodeSr.ParseBarCode(RuleCode, nodes[i].InnerText);
                System.Diagnostics.Trace.WriteLine(bill, "每次单条条形码解析返回");
                sb.Append(bill);
            }
            sb.Append("</BarCodeParseResult>");

            return sb.ToString();
        }

        /// <summary>
        /// 条形码解析 包含登录
        /// </summary>
        /// <param name="BizTypeCode">业务编码</param>
        /// <param name="BarCode">格式：BarCodeParse/BarCode</param>
        /// <param name="interfaceObj">登录账套信息</param>
        /// <returns>BarCodeParseResult/BarCodeInfo</returns>
        [WebMethod(EnableSession = true)]
        public string ParseBarCodeSingleWithLogin(string BizTypeCode, string BarCode, InterfaceObj interfaceObj)
        {
            // A failed login returns an empty string instead of throwing. ParseBarCodeSingle also
            // returns an empty string when the parse result has no Object nodes.
            if (!InitService(interfaceObj))
            {
                return string.Empty;
            }
            return ParseBarCodeSingle(BizTypeCode, BarCode);
        }

        [WebMethod(EnableSession = true)]
        public string ParseBarCodeByXmlRetWithLogin(string BizTypeCode, string BarCode, InterfaceObj interfaceObj)
        {
            // Same login handling as ParseBarCodeSingleWithLogin, but this variant delegates to
            // the XML-in, XML-out batch parser.
            if (!InitService(interfaceObj))
            {
                return string.Empty;
            }
            return ParseBarCodeByXmlRet(BizTypeCode, BarCode);
        }

        /// <summary>
        /// 条形码解析2，调用单条的解析，一个个接的获得条形码的结果
        /// </summary>
        /// <param name="BizTypeCode">业务编码</param>
        /// <param name="BarCode">条形码规则定义的查询值</param>
        /// <returns>BarCodeRule的字段编码，值</returns>
        [WebMethod(EnableSession = true)]
        public string ParseBarCodeSingle(string BizTypeCode, string BarCode)
        {
            BarCodeRuleService BarCodeRuleSr = new BarCodeRuleService();
            string RuleCode = BarCodeRuleSr.GetRuleCodeByBizType(BizTypeCode, BizRuleRelationType.Confirm);

            BarCodeService BarCodeSr = new BarCodeService();

            XmlDocument xmlDoc = new XmlDocument();

            StringBuilder sb = new StringBuilder();
            // Here the BarCode argument is passed straight to ParseBarCode, and only the returned
            // string is loaded as XML.
            string bill = BarCodeSr.ParseBarCode(RuleCode, BarCode);
            xmlDoc.LoadXml(bill);
            // ParseBarCode must return a BarCode root holding Object elements, or the loop below
            // produces nothing.
            XmlNodeList nodes = xmlDoc.SelectNodes("BarCode/Object");
            for (int i = 0; i < nodes.Count; i++)
            {
                // Each Object becomes "firstAttributeValue,innerText;", taking the first attribute
                // by position whatever its name. For example, <Object
                // code="ITEM">X1</Object><Object code="QTY">5</Object> gives "ITEM,X1;QTY,5;".
                sb.AppendFormat("{0},{1};", nodes[i].Attributes.Item(0).Value, nodes[i].InnerText);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 根据物料信息取连续号
        /// </summary>
        /// <param name="serialstru"></param>
        /// <returns></returns>
        public string[] GetSerialNoByItem(DVO_SerialStru serialstru, InterfaceObj interfaceObj)
        {
            // Wrapping the single structure in a one-element array routes it through the array
            // overload, so login and serial creation run identically. This overload has no
            // WebMethod attribute and is callable only from server code.
            DVO_SerialStru[] dvo_SerialStru = new DVO_SerialStru[1];
            dvo_SerialStru[0] = serialstru;
            return GetSerialNoByItem(dvo_SerialStru, interfaceObj);
        }
        
        /// <summary>
        /// 获取序列号,一次性获取所有序列号
        /// </summary>
        /// <param name="arr_serialstru"></param>
        /// <returns></returns>
        [WebMethod(EnableSession = true,Description="获取序列号")]
        public string[] GetSerialNoByItem(DVO_SerialStru[] arr_serialstru, InterfaceObj interfaceObj)
        {
            if (!InitService(interfaceObj))
            {
                // A failed login returns null, which a SOAP client receives as a nil array.
                return null;
            }
            SerialCodeService serialcodesr = new SerialCodeService();
            // The whole array goes to CreateNewSerial in one call, so every serial number is
            // produced in a single request.
            return serialcodesr.CreateNewSerial(arr_serialstru);
        }

        /// <summary>
        /// 判断物料是否使用序列号,true:序列号管理   false:批次管理
        /// </summary>
        /// <param name="orgcode"></param>
        /// <param name="itemno"></param>
        /// <param name="interfaceObj"></param>
        /// <returns></returns>
        [WebMethod(EnableSession = true, Description = "判断当前物料是否序列号管理")]
        public string JudgeItemManagerBySerial(string orgcode, string itemno, InterfaceObj interfaceObj)
        {
            if (!InitService(interfaceObj))
            {
                return "0";
            }
            // Only itemno reaches the check.
            bool bl = new SerialCodeService().JudgeItemManagerBySerial(itemno);

            // The boolean is sent as text, "1" for serial-number management and "0" otherwise. A
            // failed login above also yields "0", which a client cannot tell apart from batch
            // management.
            if (bl)
            {
                return "1";
            }
            return "0";
        }

        /// <summary>
        /// 创建条码规则结果集对象
        /// </summary>
        public class CreateResult
        {
            /// <summary>
            /// 规则编码
            /// </summary>
            public string RuleCode;

            /// <summary>
            /// 根据此条码规则生成的条码值
            /// </summary>
            public string BarCode;
        }

    }
}
