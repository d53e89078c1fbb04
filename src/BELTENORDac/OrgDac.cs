using System;
using System.Collections.Generic;
using A3.A3Common.BrinotiaCommonUIP;
using BrinotiaBELTENOR.Entity;
using NG.Data.DB;

namespace Brinotia.BELTENORDac
{
    public class OrgDac
    {
        /// <summary>
        /// 写入单据成本归集: ays_act_m 一行及其 ays_cost_d 明细, 全部成功或全部不写
        /// </summary>
        /// <returns>"1" 或错误信息</returns>
        public string sql_InsertCost(AysCosts costs)
        {
            List<NGDataParameter> parameters = new List<NGDataParameter>();
            parameters.Add(new NGDataParameter("code", costs.Bill_no));
            parameters.Add(new NGDataParameter("pc", costs.Pc));
            parameters.Add(new NGDataParameter("bill_dt", costs.Bill_dt));
            string sql = "begin insert into ays_act_m (code, rel_table, pc, bill_dt) values (@code, 'Brinotia-INS', @pc, @bill_dt);";
            AysCost[] lines = costs.Costs ?? new AysCost[0];
            for (int i = 0; i < lines.Length; i++)
            {
                sql += " insert into ays_cost_d (p_code, bill_type, item_code, act_amt, month_amt) values (@code, '3', @item" + i + ", @act" + i + ", @month" + i + ");";
                parameters.Add(new NGDataParameter("item" + i, lines[i].Item_code));
                parameters.Add(new NGDataParameter("act" + i, lines[i].Act_amt));
                parameters.Add(new NGDataParameter("month" + i, lines[i].Month_amt));
            }
            try
            {
                DbHelper.ExecuteNonQuery(new BrinotiaPubConnBuilder().GetCurrentDefaultConnString(), sql + " end;", parameters.ToArray());
                return "1";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
