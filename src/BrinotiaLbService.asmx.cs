/*
 * Exposes a SOAP web service that adds, updates, deletes or queries rows in a fixed set of
 * permitted tables, and reserves key values through a stored procedure. Of_BrinotiaLbDataOper is
 * the entry point: it validates the operation type, the table against the list from
 * Of_GetInterfaceTable, and the column names, then hands the request to one of four statement
 * builders. Each builder splits separator-delimited value strings and turns every value into a
 * numbered parameter through Of_AddParameter. It runs the resulting batch and appends the
 * statement and its outcome to a trace file shared under a static lock. The remaining classes
 * carry requests and responses or hold a single instance that sets the session connection string.
 */
namespace CommonService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Web.Services;

    [System.Web.Services.WebServiceBindingAttribute(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
    [System.Web.Services.WebServiceAttribute(Namespace = "http://tempuri.org/")]
    [System.ComponentModel.ToolboxItem(false)]
    public class BrinotiaLbService : System.Web.Services.WebService {
        /// <summary>
        /// Leading and trailing commas let the lookups search for "name," and require a position
        /// above zero, so even the first entry matches at index 1. This list is used only when the
        /// init query returns no rows or throws.
        /// </summary>
        private const string DefaultInterfaceTables = ",PLb_mapped_pc,PLb_mapped_wbs,PLb_mapped_cbs,PLb_mapped_project,PLb_mapped_resource,PLb_operdata_qdlib,PLb_operdata_qditem,PLb_operdata_delib,PLb_operdata_de,PLb_operdata_face,PLb_mapped_unit,plb_mapped_cbs_pc,";

        private const string TraceDirectory = "d:\\PLB_Trace";

        private const string TraceFile = "d:\\PLB_Trace\\sqlTraceLog.txt";

        /// <summary>
        /// Splits one row string into its column values in requests, and joins column values back
        /// into one string per row in query results.
        /// </summary>
        private static readonly char[] ValueSeparator = new char[] { '♀' };

        /// <summary>
        /// Serializes appends to the single trace file across concurrent requests, since both
        /// Of_GetInterfaceTable and Of_SetTraceFile write to it.
        /// </summary>
        private static readonly object TraceLock = new object();

        /// <summary>
        /// Builds the permitted-table list by concatenating info_str from every init row whose code
        /// starts with plb_table. Because rows are joined with nothing between them, the stored
        /// values must carry their own commas, or adjacent names run together.
        /// </summary>
        public string Of_GetInterfaceTable() {
            string tables = DefaultInterfaceTables;
            Brinotia.BELTENORDac.DBExcuter excuter = new Brinotia.BELTENORDac.DBExcuter();
            try {
                DataTable data = excuter.GetSqlData("select info_str from init where code like 'plb_table%'");
                if (data.Rows.Count > 0) {
                    // Clears the defaults so a configured list replaces them instead of extending
                    // them.
                    tables = "";
                    foreach (DataRow row in data.Rows) {
                        tables = string.Concat(tables, row["info_str"]);
                    }
                }
            } catch (Exception) {
                tables = DefaultInterfaceTables;
            }
            DirectoryInfo directory = new DirectoryInfo(TraceDirectory);
            if (!directory.Exists) {
                directory.Create();
            }
            FileInfo file = new FileInfo(TraceFile);
            // The list is logged only when the trace file already exists; creating the file is
            // left to Of_SetTraceFile.
            if (file.Exists) {
                lock (TraceLock)
                using (StreamWriter writer = file.AppendText()) {
                    writer.WriteLine("接口可以操作的表:" + tables);
                }
            }
            return tables;
        }

        /// <summary>
        /// Emits one insert per entry of values, all using the same Colname list, and runs them as
        /// one semicolon-joined batch. It returns an empty string on success or a message on
        /// failure, which the dispatcher maps to a status.
        /// </summary>
        public string Of_AddData(Lbinterface_info add_info) {
            string sql = add_info.sql;
            add_info.Succeed = "";
            string table = add_info.table;
            string[] values = add_info.values;
            if (add_info.Colname == null) {
                return "参数colname没有设置列名!";
            }
            if (add_info.values == null || add_info.values.Length == 0) {
                return "参数values没有设置列对应的值!";
            }
            // Every row string is expected to list its values in Colname order, because this one
            // column list heads every insert.
            string columns = string.Join(",", add_info.Colname);
            List<NG.Data.DB.NGDataParameter> parameters = new List<NG.Data.DB.NGDataParameter>();
            for (int i = 0; i < values.Length; i++) {
                // Rewrites values[i] in place, so the caller's array ends up holding parameter
                // markers. For example, a row "'ab'<sep>5" with two parameters already in the list
                // becomes "{2},{3}", with parameters "ab" and "5".
                values[i] = string.Join(",", values[i].Split(ValueSeparator).Select(value => Of_AddParameter(parameters, value)));
                if (i == 0) {
                    sql = "insert into " + table + "(" + columns + ") values(" + values[i] + ")";
                } else {
                    sql = sql + ";insert into " + table + "(" + columns + ") values(" + values[i] + ")";
                }
            }
            string errmsg = "";
            Brinotia.BELTENORDac.DBExcuter excuter = new Brinotia.BELTENORDac.DBExcuter();
            // One call executes the whole batch, so a single success or failure covers every row.
            if (!excuter.UpdateSqlData(sql, parameters.ToArray())) {
                add_info.Succeed = "插入数据失败!";
            }
            // Lowercasing opertype makes it match the header cases in Of_SetTraceFile.
            if (add_info.Succeed.Length > 0) {
                Of_SetTraceFile(add_info.opertype.ToLower(), sql, "0", errmsg);
            } else {
                Of_SetTraceFile(add_info.opertype.ToLower(), sql, "1", errmsg);
            }
            return add_info.Succeed;
        }

        /// <summary>
        /// Emits one update per values entry, pairing Colname[j] with the j-th separated value. The
        /// where clause comes from wherecolval[i] paired with wherecol. A row with no matching
        /// where string, or with an empty one, gets no where clause and so applies to every row of
        /// the table.
        /// </summary>
        public string Of_UpdateData(Lbinterface_info updateinfo) {
            string sql = "";
            updateinfo.Succeed = "";
            string table = updateinfo.table;
            List<NG.Data.DB.NGDataParameter> parameters = new List<NG.Data.DB.NGDataParameter>();
            if (updateinfo.Colname == null || updateinfo.Colname.Length == 0) {
                return "参数colname没有设置列名!";
            }
            if (updateinfo.values == null || updateinfo.values.Length == 0) {
                return "参数values没有设置列对应的值!";
            }
            for (int i = 0; i < updateinfo.values.Length; i++) {
                string[] rowValues = updateinfo.values[i].Split(ValueSeparator);
                string statement = "";
                for (int j = 0; j < updateinfo.Colname.Length; j++) {
                    if (j == 0) {
                        // Parameters are numbered across the whole batch in SET-then-WHERE order.
                        // With two rows, two columns and one where column, row 0 uses {0},{1},{2}
                        // and row 1 uses {3},{4},{5}.
                        statement = updateinfo.Colname[j] + "=" + Of_AddParameter(parameters, rowValues[j]);
                    } else {
                        statement = statement + "," + updateinfo.Colname[j] + "=" + Of_AddParameter(parameters, rowValues[j]);
                    }
                }
                statement = "update  " + table + " set " + statement;
                if (updateinfo.wherecolval != null) {
                    // The i-th where string belongs to the i-th value row. Rows past the end of
                    // wherecolval keep the bare update.
                    if (updateinfo.wherecolval.Length > 0 && updateinfo.wherecolval.Length > i) {
                        string whereValue = updateinfo.wherecolval[i];
                        if (whereValue.Length > 0) {
                            string[] whereValues = whereValue.Split(ValueSeparator);
                            for (int k = 0; k < updateinfo.wherecol.Length; k++) {
                                if (k == 0) {
                                    statement = statement + " where " + updateinfo.wherecol[k] + "=" + Of_AddParameter(parameters, whereValues[k]);
                                } else {
                                    statement = statement + " and " + updateinfo.wherecol[k] + "=" + Of_AddParameter(parameters, whereValues[k]);
                                }
                            }
                        }
                    }
                }
                // Each statement ends with a semicolon, so the batch also ends with one.
                sql = sql + statement + ";";
            }
            string errmsg = "";
            Brinotia.BELTENORDac.DBExcuter excuter = new Brinotia.BELTENORDac.DBExcuter();
            if (!excuter.UpdateSqlData(sql, parameters.ToArray())) {
                updateinfo.Succeed = "更新数据失败!";
                // LastError goes only to the trace log; the caller receives the fixed message.
                errmsg = excuter.LastError;
            }
            if (updateinfo.Succeed.Length > 0) {
                Of_SetTraceFile(updateinfo.opertype.ToLower(), sql, "0", errmsg);
            } else {
                Of_SetTraceFile(updateinfo.opertype.ToLower(), sql, "1", errmsg);
            }
            return updateinfo.Succeed;
        }

        /// <summary>
        /// Emits one delete for each non-empty wherecolval entry. If wherecolval is null, empty, or
        /// holds only empty strings, sql stays the bare delete with no where clause and removes
        /// every row of the table.
        /// </summary>
        public string Of_DeleteData(Lbinterface_info updateinfo) {
            updateinfo.Succeed = "";
            string table = updateinfo.table;
            string deleteSql = "delete from  " + table;
            string sql = deleteSql;
            List<NG.Data.DB.NGDataParameter> parameters = new List<NG.Data.DB.NGDataParameter>();
            if (updateinfo.wherecolval != null) {
                if (updateinfo.wherecolval.Length > 0) {
                    for (int i = 0; i < updateinfo.wherecolval.Length; i++) {
                        string whereValue = updateinfo.wherecolval[i];
                        if (whereValue.Length > 0) {
                            string condition = "";
                            string[] whereValues = whereValue.Split(ValueSeparator);
                            for (int j = 0; j < updateinfo.wherecol.Length; j++) {
                                if (j == 0) {
                                    // Where values pair positionally with wherecol, and each one
                                    // becomes its own parameter.
                                    condition = condition + updateinfo.wherecol[j] + "=" + Of_AddParameter(parameters, whereValues[j]);
                                } else {
                                    condition = condition + " and " + updateinfo.wherecol[j] + "=" + Of_AddParameter(parameters, whereValues[j]);
                                }
                            }
                            // The first condition completes the initial statement, and later ones
                            // append a fresh delete. Two where strings on table t with column a
                            // give "delete from  t where a={0};delete from  t where a={1};".
                            if (sql == deleteSql) {
                                sql = sql + " where " + condition + ";";
                            } else {
                                sql = sql + deleteSql + " where " + condition + ";";
                            }
                        }
                    }
                }
            }
            string errmsg = "";
            Brinotia.BELTENORDac.DBExcuter excuter = new Brinotia.BELTENORDac.DBExcuter();
            if (!excuter.UpdateSqlData(sql, parameters.ToArray())) {
                updateinfo.Succeed = "删除数据失败!";
                errmsg = excuter.LastError;
            }
            if (updateinfo.Succeed.Length > 0) {
                Of_SetTraceFile(updateinfo.opertype.ToLower(), sql, "0", errmsg);
            } else {
                Of_SetTraceFile(updateinfo.opertype.ToLower(), sql, "1", errmsg);
            }
            return updateinfo.Succeed;
        }

        /// <summary>
        /// Selects Colname from table, filtered only by the first where string. Each result row
        /// becomes one string of its column values joined by the separator, in column order.
        /// </summary>
        public BrinotiaLb_return_info Of_GetData(Lbinterface_info updateinfo) {
            BrinotiaLb_return_info result = new BrinotiaLb_return_info();
            string sql = "";
            result.Succeed = "0";
            string table = updateinfo.table;
            if (updateinfo.Colname == null) {
                result.Succeed = "0";
                result.errormsg = "参数colname为空!";
                // sql is still empty here, so the trace entry records no statement.
                Of_SetTraceFile(updateinfo.opertype.ToLower(), sql, "0", result.errormsg);
                return result;
            }
            string columns = string.Join(",", updateinfo.Colname);
            string statement = "select " + columns + " from " + table + " ";
            List<NG.Data.DB.NGDataParameter> parameters = new List<NG.Data.DB.NGDataParameter>();
            if (updateinfo.wherecolval != null) {
                if (updateinfo.wherecolval.Length > 0) {
                    // Only the first where string is used; any further entries are ignored for
                    // queries.
                    string whereValue = updateinfo.wherecolval[0];
                    if (whereValue.Length > 0) {
                        string[] whereValues = whereValue.Split(ValueSeparator);
                        for (int i = 0; i < updateinfo.wherecol.Length; i++) {
                            if (i == 0) {
                                statement = statement + "where " + updateinfo.wherecol[i] + "=" + Of_AddParameter(parameters, whereValues[i]);
                            } else {
                                statement = statement + " and " + updateinfo.wherecol[i] + "=" + Of_AddParameter(parameters, whereValues[i]);
                            }
                        }
                    }
                }
            }
            sql = sql + statement + ";";
            Brinotia.BELTENORDac.DBExcuter excuter = new Brinotia.BELTENORDac.DBExcuter();
            DataTable data;
            try {
                // A null table and an exception both report status "0". For an exception, the
                // message plus stack trace is returned to the caller and logged.
                data = excuter.GetSqlData(sql, parameters.ToArray());
                if (data == null) {
                    result.Succeed = "0";
                    result.errormsg = "读取数据SQL失败!";
                    Of_SetTraceFile(updateinfo.opertype.ToLower(), sql, "0", result.errormsg);
                    return result;
                }
            } catch (Exception ex) {
                result.Succeed = "0";
                result.errormsg = ex.Message + ex.StackTrace;
                Of_SetTraceFile(updateinfo.opertype.ToLower(), sql, "0", result.errormsg);
                return result;
            }
            // No matching rows counts as success "1" with an informational message, and values is
            // left null.
            if (data.Rows.Count == 0) {
                result.Succeed = "1";
                result.errormsg = "没有满足条件的记录";
                Of_SetTraceFile(updateinfo.opertype.ToLower(), sql, "1", result.errormsg);
                return result;
            }
            result.values = new string[data.Rows.Count];
            int rowIndex = 0;
            result.values[rowIndex] = "";
            foreach (DataRow row in data.Rows) {
                // columnIndex marks the first column, which starts the string; later columns are
                // prefixed with the separator. A row (7, "x") becomes "7<sep>x", and a database
                // null becomes an empty string through DBNull's ToString.
                int columnIndex = 1;
                foreach (DataColumn column in data.Columns) {
                    if (columnIndex == 1) {
                        result.values[rowIndex] = row[column].ToString();
                    } else {
                        result.values[rowIndex] = result.values[rowIndex] + ValueSeparator[0] + row[column].ToString();
                    }
                    columnIndex++;
                }
                rowIndex++;
            }
            result.Succeed = "1";
            Of_SetTraceFile(updateinfo.opertype.ToLower(), sql, "1", "");
            return result;
        }

        /// <summary>
        /// Reserves count key values for a permitted table through sp_getsequence_ext and returns
        /// the procedure's as_maxkey output as an int. It returns -1 when the table is not in the
        /// permitted list. Each call reloads the list and may log it.
        /// </summary>
        [System.Web.Services.WebMethodAttribute(Description="取一张表的主键")]
        public int Of_GetTablePK(string table, int count) {
            string tables = Of_GetInterfaceTable();
            tables = tables.ToLower();
            if (!(tables.IndexOf(table.ToLower() + ",") > 0)) {
                return -1;
            }
            // as_number carries count as a decimal input, and as_maxkey starts as null in an
            // InputOutput parameter that is read back after the call.
            NG.Data.DB.NGDataParameter[] parameters = new NG.Data.DB.NGDataParameter[3];
            parameters[0] = new NG.Data.DB.NGDataParameter("as_tablename", table);
            parameters[1] = new NG.Data.DB.NGDataParameter("as_number", NG.Data.DB.NGDbType.Decimal, 16, ParameterDirection.Input, true, 0, 0, "as_number", DataRowVersion.Current, count);
            parameters[2] = new NG.Data.DB.NGDataParameter("as_maxkey", NG.Data.DB.NGDbType.Decimal, 16, ParameterDirection.InputOutput, true, 0, 0, "as_maxkey", DataRowVersion.Current, null);
            A3.A3Common.BrinotiaCommonUIP.BrinotiaPubConnBuilder builder = new A3.A3Common.BrinotiaCommonUIP.BrinotiaPubConnBuilder();
            string connString = builder.GetCurrentDefaultConnString();
            NG.UP.DataServices.DbHelper.ExecuteScalar(connString, "call [sp_getsequence_ext]", parameters);
            return Convert.ToInt32(parameters[2].Value.ToString());
        }

        /// <summary>
        /// Single web entry point. It checks in order that opertype is non-empty, that table is
        /// non-empty and permitted, and that every column name passes PsoftService.IsSqlIdentifier.
        /// Table and column names are written into SQL text as given, so these checks run before
        /// any builder. It returns Succeed "1" or "0" with errormsg.
        /// </summary>
        [System.Web.Services.WebMethodAttribute(Description="鲁班接口通用函数")]
        public BrinotiaLb_return_info Of_BrinotiaLbDataOper(Lbinterface_info info) {
            string tables = Of_GetInterfaceTable();
            tables = tables.ToLower();
            BrinotiaLb_return_info result = new BrinotiaLb_return_info();
            result.Succeed = "1";
            result.errormsg = "";
            string opertype = info.opertype.Trim();
            opertype = opertype.ToLower();
            if (opertype.Length == 0) {
                result.Succeed = "0";
                result.errormsg = "参数中的操作类型没有设置";
                return result;
            }
            string table = info.table.Trim();
            table = table.ToLower();
            if (table.Length == 0) {
                result.Succeed = "0";
                result.errormsg = "参数中的table没有设置";
                return result;
            }
            // The permitted-list lookup lowercases info.table itself, not the trimmed copy used
            // for the empty check.
            if (!(tables.IndexOf(info.table.ToLower() + ",") > 0)) {
                result.Succeed = "0";
                result.errormsg = "参数table指定的表在此接口函数中没有操作权限!";
                return result;
            }
            // Null Colname or wherecol are treated as empty, so only names actually supplied are
            // tested, across both lists together.
            if (!(info.Colname ?? new string[0]).Concat(info.wherecol ?? new string[0]).All(PsoftService.IsSqlIdentifier)) {
                result.Succeed = "0";
                result.errormsg = "参数中的列名不合法";
                return result;
            }
            // The keywords are "add", "modefied" (spelled this way), "del" and "query", the same
            // strings that select trace headers in Of_SetTraceFile.
            switch (opertype) {
                case "add":
                    result.errormsg = Of_AddData(info);
                    // The add, update and delete builders return an empty string on success, so
                    // the message length decides the status.
                    result.Succeed = result.errormsg.Length == 0 ? "1" : "0";
                    break;
                case "modefied":
                    result.errormsg = Of_UpdateData(info);
                    result.Succeed = result.errormsg.Length == 0 ? "1" : "0";
                    break;
                case "del":
                    result.errormsg = Of_DeleteData(info);
                    result.Succeed = result.errormsg.Length == 0 ? "1" : "0";
                    break;
                case "query":
                    // The query builder returns a complete response, replacing this one, including
                    // its status and row values.
                    result = Of_GetData(info);
                    break;
                default:
                    result.Succeed = "0";
                    result.errormsg = "非法操作类型opertype:" + opertype;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 值(SQL常量: '文本', 数字或null)作为参数加入parameters, 返回参数标记
        /// </summary>
        private static string Of_AddParameter(List<NG.Data.DB.NGDataParameter> parameters, string value) {
            // Trimming comes first, so surrounding spaces in a row string never reach the
            // parameter value.
            string text = value.Trim();
            object parameter = text;
            // A quoted literal loses its outer quotes and has doubled quotes collapsed, so
            // "'O''Neil'" becomes O'Neil. Requiring length above one keeps a lone quote from being
            // treated as an empty literal.
            if (text.Length > 1 && text.StartsWith("'") && text.EndsWith("'")) {
                parameter = text.Substring(1, text.Length - 2).Replace("''", "'");
            } else if (text.ToLower() == "null") {
                parameter = null;
            }
            // Count before the add gives the name and Count minus one after it gives the marker,
            // and both equal the new index: on an empty list, the name is "p0" and the marker is
            // "{0}".
            parameters.Add(new NG.Data.DB.NGDataParameter("p" + parameters.Count, parameter));
            return "{" + (parameters.Count - 1) + "}";
        }

        /// <summary>
        /// Appends one trace entry with a header, the local time, the statement, the status and any
        /// error. Known operation types map to fixed header lines; other values are written as they
        /// are. Only a status of "1" is logged as success.
        /// </summary>
        public void Of_SetTraceFile(string opertype, string sql, string Succeedstatus, string errmsg) {
            DirectoryInfo directory = new DirectoryInfo(TraceDirectory);
            if (!directory.Exists) {
                directory.Create();
            }
            FileInfo file = new FileInfo(TraceFile);
            switch (opertype) {
                case "add":
                    opertype = "-------------增加数据接口函数Of_AddData跟踪的sql语句----------------";
                    break;
                case "modefied":
                    opertype = "-------------修改数据接口函数Of_UpdateData跟踪的sql语句-------------";
                    break;
                case "del":
                    opertype = "-------------删除数据接口函数Of_DeleteData跟踪的sql语句-------------";
                    break;
                case "query":
                    opertype = "-------------查询数据接口函数Of_GetData跟踪的sql语句----------------";
                    break;
            }
            lock (TraceLock)
            using (StreamWriter writer = file.Exists ? file.AppendText() : file.CreateText()) {
                writer.WriteLine(opertype);
                writer.WriteLine("执行时间:" + DateTime.Now.ToString());
                writer.WriteLine("执行语句:" + sql);
                if (Succeedstatus == "1") {
                    writer.WriteLine("执行状态:成功!");
                } else {
                    writer.WriteLine("执行状态:失败");
                }
                if (errmsg.Length > 0) {
                    writer.WriteLine("错误信息:" + errmsg);
                }
            }
        }
    }

    public class ParamInfo {
        private string functionParam;

        public string FunctionParam {
            get {
                return this.functionParam;
            }
            set {
                this.functionParam = value;
            }
        }
    }

    /// <summary>
    /// Request carried by every operation. Builders read table, Colname, values, wherecol and
    /// wherecolval, and write the outcome into Succeed.
    /// </summary>
    public class Lbinterface_info {
        public string opertype;

        public string table;

        public string[] Colname;

        /// <summary>
        /// Each entry is one row: column values joined by the separator, where text is quoted with
        /// single quotes and null is written as the word null.
        /// </summary>
        public string[] values;

        public string[] wherecol;

        /// <summary>
        /// Each entry holds one row's where values, joined by the separator and paired positionally
        /// with wherecol.
        /// </summary>
        public string[] wherecolval;

        public string sql;

        /// <summary>
        /// Builders reset this to empty, set it to a failure message when execution fails, and
        /// return it.
        /// </summary>
        public string Succeed;
    }

    /// <summary>
    /// Response for the dispatcher: Succeed is "1" or "0", errormsg explains failures or an empty
    /// query, and values holds query rows joined by the separator.
    /// </summary>
    public class BrinotiaLb_return_info {
        public string Succeed;

        public string errormsg;

        public string[] values;
    }

    /// <summary>
    /// Holds one shared instance in a nested class's static field. InitServices uses it to set the
    /// session connection string for the data services before any database work.
    /// </summary>
    public class ServiceInstance {
        private sealed class Nested {
            internal static readonly ServiceInstance instance = new ServiceInstance();
        }
        
        /// <summary>
        /// Uses the caller's connection string when one is given. Otherwise it builds one from the
        /// default connection string, the caller's DBCode and the configured database prefix name.
        /// </summary>
        private bool InitService (InterfaceObj interfaceObj){
            string connString = "";
            if(interfaceObj.ConnectString == null || interfaceObj.ConnectString == ""){
                A3.A3Common.CommonUIP.PubConnBuilder builder = new A3.A3Common.CommonUIP.PubConnBuilder ();
                String dbprefixName = A3.A3Common.CommonUIP.DbcntConfigProvider.GetDbPrefixName ();
                connString = builder.GetClientDbConnectStr (builder.GetDefaultConnectionString(), interfaceObj.DBCode, dbprefixName);
            }else{
                connString = interfaceObj.ConnectString;
            }
            NG.UP.DataServices.ConnectionInfoService.SetSessionConnectString (connString);
            return true;
        }

        /// <summary>
        /// Every call returns the same shared instance.
        /// </summary>
        public static ServiceInstance GetInstance (InterfaceObj interfaceObj){
            return Nested.instance;
        }

        public static bool InitServices(InterfaceObj interfaceObj)
        {
            return Nested.instance.InitService (interfaceObj);
        }
    }

    /// <summary>
    /// Plain holder for a function's name, type, assembly and class name.
    /// </summary>
    public class FuncInfo {
        private string functionName;

        private string functionType;

        private string assembly;

        private string className;

        public string FunctionName {
            get {
                return this.functionName;
            }
            set {
                this.functionName = value;
            }
        }
        public string FunctionType {
            get {
                return this.functionType;
            }
            set {
                this.functionType = value;
            }
        }

        public string Assembly {
            get {
                return this.assembly;
            }
            set {
                this.assembly = value;
            }
        }

        public string ClassName {
            get {
                return this.className;
            }
            set {
                this.className = value;
            }
        }
    }
}
