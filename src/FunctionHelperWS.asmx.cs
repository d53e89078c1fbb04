/*
 * Exposes a function-calculation web method that authenticates the caller, copies the requested
 * function description, parameter strings and account-set details into instance fields, and passes
 * them to FunctionHelperFacade. GetFunctionValue runs InitService first and then InitFuncType
 * before the facade call, because the call reads the fields that InitFuncType fills. A local-only
 * test method builds a fixed sample request and sends it through the same path.
 */
using System.Configuration;
using System.Web;
using System.Web.Services;
using BPM.BusinessFacade.IC;
using BPM.DataEntity.InterfaceForA3;

namespace CommonService
{
    /// <summary>
    /// 功能计算函数服务 接口
    /// </summary>
    public class FunctionCalcInterfaceWS : System.Web.Services.WebService
    {
        /// <summary>
        /// 默认账套信息
        /// </summary>
        IObjectForA3 objForA3Instance = new ObjectForA3();
        /// <summary>
        /// 函数计算工具类
        /// </summary>
        FunctionHelperFacade functionHelpFacade = new FunctionHelperFacade();

        /// <summary>
        /// These fields hold the function description for the current call. InitFuncType fills
        /// them, and they are read only by the facade call in GetFunctionValue.
        /// </summary>
        private string functionName;

        private string functionType;

        private string assembly;

        private string className;

        private string[] parm;

        private bool InitService(InterfaceObj interfaceObj)
        {
            // Returns whatever the shared initialisation reports. GetFunctionValue turns false
            // into an authentication message rather than an exception.
            return ServiceInstance.InitServices(interfaceObj);
        }

        /// <summary>
        /// 初始化函数信息
        /// </summary>
        /// <param name="funcInfo">函数信息</param>
        /// <param name="parmInfo">函数参数信息</param>
        /// <param name="objectForA3">账套信息</param>
        /// <returns></returns>
        private bool InitFuncType(FuncInfo funcInfo, ParamInfo[] parmInfo, ObjectForA3 objectForA3)
        {
            functionName = funcInfo.FunctionName;

            functionType = funcInfo.FunctionType;

            assembly = funcInfo.Assembly;

            className = funcInfo.ClassName;

            // parm keeps the order of parmInfo, one string per entry, so an empty parmInfo gives
            // an empty array. A null parmInfo or funcInfo throws here instead.
            parm = new string[parmInfo.Length];
            for (int i = 0; i < parmInfo.Length; i++)
            {
                parm[i] = parmInfo[i].FunctionParam;
            }
            // Values are copied field by field onto the instance created with the service object,
            // rather than replacing it, so the facade receives that same object filled with the
            // caller's values.
            objForA3Instance.OCode = objectForA3.OCode;
            objForA3Instance.Product = objectForA3.Product;
            objForA3Instance.PubConnectString = objectForA3.PubConnectString;
            objForA3Instance.Pwd = objectForA3.Pwd;
            objForA3Instance.ServerName = objectForA3.ServerName;
            objForA3Instance.UCode = objectForA3.UCode;
            objForA3Instance.UseID = objectForA3.UseID;
            objForA3Instance.UserConnectString = objectForA3.UserConnectString;
            // The method returns true whenever it finishes. Bad input surfaces as an exception
            // rather than as false.
            return true;
        }

        /// <summary>
        /// 函数计算
        /// </summary>
        /// <param name="funcInfo">函数信息</param>
        /// <param name="parmInfo">函数参数信息</param>
        /// <param name="objectForA3">账套信息</param>
        /// <param name="interfaceObj">登录账套信息</param>
        /// <returns></returns>
        [WebMethod(EnableSession = true, Description = "函数计算")]
        public string GetFunctionValue(FuncInfo funcInfo, ParamInfo[] parmInfo, ObjectForA3 objectForA3, InterfaceObj interfaceObj)
        {
            // Authentication runs before InitFuncType, so a rejected caller never overwrites the
            // stored fields. Errors come back as returned text, not as a SOAP fault.
            if (!InitService(interfaceObj))
            {
                return "服务认证未通过!";
            }
            else if (!InitFuncType(funcInfo, parmInfo, objectForA3))
            {
                return "服务初始化错误!";
            }
            // The facade receives the values InitFuncType just stored, plus the refreshed
            // objForA3Instance.
            return functionHelpFacade.GetFunctionValue(functionName, functionType, assembly, className, parm, objForA3Instance);
        }

        #region 测试函数计算 调用

        /// <summary>
        /// 测试函数计算
        /// </summary>
        /// <returns></returns>
        [WebMethod(EnableSession = true, Description = "测试函数计算结果")]
        public string FunctionCalcTest()
        {
            // Remote callers get an explanatory string instead of running the test, because
            // IsLocal is true only for same-machine requests.
            if (!HttpContext.Current.Request.IsLocal)
            {
                return "测试函数只能在本机调用!";
            }
            //-- 函数名称,
            string functionName = "j_qmye";

            //-- A3函数
            string functionType = "06001";

            //-- 程序集名称
            string assembly = "A3.ReportFunc.Facade.dll";

            //--类名称
            string className = "A3.ReportFunc.Facade.A3FuncFacade";


            //-- 参数
            string[] parm = new string[6];
            //folder
            parm[0] = "'1001'";
            // account_code
            parm[1] = "";
            //	item_code
            parm[2] = "''";
            //bal_cur
            parm[3] = "";
            //t_sign
            parm[4] = "''";
            //year
            parm[5] = "''";

            // Each slot gets a fresh ParamInfo, so no two slots share an object, and slot i
            // carries parm[i].
            ParamInfo[] parmInfo = new ParamInfo[6];
            ParamInfo param = new ParamInfo();
            parmInfo[0] = param;
            parmInfo[0].FunctionParam = parm[0];

            param = new ParamInfo();
            parmInfo[1] = param;
            parmInfo[1].FunctionParam = parm[1];

            param = new ParamInfo();
            parmInfo[2] = param;
            parmInfo[2].FunctionParam = parm[2];

            param = new ParamInfo();
            parmInfo[3] = param;
            parmInfo[3].FunctionParam = parm[3];

            param = new ParamInfo();
            parmInfo[4] = param;
            parmInfo[4].FunctionParam = parm[4];

            param = new ParamInfo();
            parmInfo[5] = param;
            parmInfo[5].FunctionParam = parm[5];

            FuncInfo funcInfo = new FuncInfo();
            funcInfo.Assembly = assembly;
            funcInfo.ClassName = className;
            funcInfo.FunctionName = functionName;
            funcInfo.FunctionType = functionType;

            ObjectForA3 objectForA3 = new ObjectForA3();

            objectForA3.OCode = "1";

            objectForA3.Product = "I6";

            // Both connection strings come from appSettings, and a missing key yields null.
            objectForA3.PubConnectString = ConfigurationManager.AppSettings["FunctionCalcTestPubConnectString"];

            objectForA3.Pwd = "";

            objectForA3.ServerName = "10.0.19.25\\mj";

            objectForA3.UCode = "0026";

            objectForA3.UseID = "";

            objectForA3.UserConnectString = ConfigurationManager.AppSettings["FunctionCalcTestUserConnectString"];

            // The login object is separate from objectForA3. GetFunctionValue checks it first, so
            // the test stops with the authentication message if this account set cannot be
            // initialised.
            InterfaceObj obj = new InterfaceObj();
            obj.DBCode = "NG0026";
            obj.OCode = "1";
            return GetFunctionValue(funcInfo, parmInfo, objectForA3, obj);
        }
        #endregion


    }
}
