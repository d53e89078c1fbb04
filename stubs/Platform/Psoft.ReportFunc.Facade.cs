// Stand-in for the platform's report functions: a function is a row of the table func_def
// (stubs/platform.sql), its code and a SQL text that takes the arguments as @arg1, @arg2, ...
using System;
using System.Linq;
using NG.Data.DB;

namespace Psoft.ReportFunc.Facade
{
    public class PsoftComFuncFacade
    {
        private readonly string connString;

        public PsoftComFuncFacade(string connString)
        {
            this.connString = connString;
        }

        /// <summary>The function's scalar result as text; an error text for an unknown function.</summary>
        public string GetFuncValue(string funcCode, string[] args)
        {
            object sql = DbHelper.ExecuteScalar(connString, "select func_sql from func_def where func_code = @func_code", new NGDataParameter("func_code", funcCode));
            if (sql == null)
            {
                return "函数不存在: " + funcCode;
            }
            NGDataParameter[] parameters = (args ?? new string[0]).Select((arg, i) => new NGDataParameter("arg" + (i + 1), arg)).ToArray();
            return Convert.ToString(DbHelper.ExecuteScalar(connString, sql.ToString(), parameters));
        }
    }
}
