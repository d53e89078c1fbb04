// Stand-in for the platform's BPM function engine: it evaluates a function through the function table
// of Psoft.ReportFunc.Facade on the session's connection, and never connects to the servers that an
// ObjectForA3 names.
using NG.UP.DataServices;
using Psoft.ReportFunc.Facade;

namespace BPM.DataEntity.InterfaceForA3
{
    public interface IObjectForA3
    {
        string OCode { get; set; }
        string Product { get; set; }
        string PubConnectString { get; set; }
        string Pwd { get; set; }
        string ServerName { get; set; }
        string UCode { get; set; }
        string UseID { get; set; }
        string UserConnectString { get; set; }
    }

    public class ObjectForA3 : IObjectForA3
    {
        public string OCode { get; set; }
        public string Product { get; set; }
        public string PubConnectString { get; set; }
        public string Pwd { get; set; }
        public string ServerName { get; set; }
        public string UCode { get; set; }
        public string UseID { get; set; }
        public string UserConnectString { get; set; }
    }
}

namespace BPM.BusinessFacade.IC
{
    using BPM.DataEntity.InterfaceForA3;

    public class FunctionHelperFacade
    {
        public string GetFunctionValue(string functionName, string functionType, string assembly, string className, string[] parm, IObjectForA3 objForA3)
        {
            return new PsoftComFuncFacade(ConnectionInfoService.GetSessionConnectString()).GetFuncValue(functionName, parm);
        }
    }
}
