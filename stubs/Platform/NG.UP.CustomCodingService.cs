// Stand-in for the platform's custom coding (barcode) service: rules in the tables barcode_rule,
// barcode_rule_field and barcode_biz_rule (stubs/platform.sql), on the session's connection.
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using NGDataParameter = NG.Data.DB.NGDataParameter;
using NG.UP.DataServices;

namespace NG.UP.CustomCodingService
{
    public enum BizRuleRelationType
    {
        Create,
        Confirm
    }
}

namespace NG.UP.CustomCodingService.Facade
{
    public class BarCodeRuleService
    {
        /// <summary>The rule bound to the business type for creating or confirming; "" when none.</summary>
        public string GetRuleCodeByBizType(string bizType, BizRuleRelationType relation)
        {
            return Convert.ToString(DbHelper.SessionScalar("select rule_code from barcode_biz_rule where biz_type = @biz_type and relation = @relation",
                new NGDataParameter("biz_type", bizType), new NGDataParameter("relation", relation.ToString())));
        }
    }

    public class BarCodeService
    {
        /// <summary>The rule's fixed prefix, then each field's value, each of its field's length.</summary>
        private static DataTable Rule(string ruleCode)
        {
            return DbHelper.SessionTable("select r.prefix, f.field_code, f.field_len from barcode_rule r join barcode_rule_field f on f.rule_code = r.rule_code where r.rule_code = @rule_code order by f.seq",
                new NGDataParameter("rule_code", ruleCode));
        }

        /// <summary>The barcode that the rule makes of the comma-separated key values; "" when they don't fit it.</summary>
        public string CreateBarCode(string ruleCode, string keyValue)
        {
            DataTable fields = Rule(ruleCode);
            string[] values = keyValue.Split(',');
            if (fields.Rows.Count == 0 || values.Length != fields.Rows.Count)
            {
                return string.Empty;
            }
            string barCode = Convert.ToString(fields.Rows[0]["prefix"]);
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i].Length != Convert.ToInt32(fields.Rows[i]["field_len"]))
                {
                    return string.Empty;
                }
                barCode += values[i];
            }
            return barCode;
        }

        /// <summary>&lt;BarCode&gt;&lt;Object code="field"&gt;value&lt;/Object&gt;...&lt;/BarCode&gt;, empty when the code doesn't fit the rule.</summary>
        public string ParseBarCode(string ruleCode, string barCode)
        {
            DataTable fields = Rule(ruleCode);
            XElement result = new XElement("BarCode");
            string prefix = fields.Rows.Count == 0 ? "" : Convert.ToString(fields.Rows[0]["prefix"]);
            int length = fields.Rows.Cast<DataRow>().Sum(f => Convert.ToInt32(f["field_len"]));
            if (fields.Rows.Count > 0 && barCode.StartsWith(prefix) && barCode.Length == prefix.Length + length)
            {
                int position = prefix.Length;
                foreach (DataRow field in fields.Rows)
                {
                    int fieldLength = Convert.ToInt32(field["field_len"]);
                    result.Add(new XElement("Object", new XAttribute("code", field["field_code"]), barCode.Substring(position, fieldLength)));
                    position += fieldLength;
                }
            }
            return result.ToString(SaveOptions.DisableFormatting);
        }
    }
}
