using System;
using System.Data;
using A3.A3Common.BrinotiaCommonUIP;
using BrinotiaBELTENOR.Entity;
using CommonService.localhostFileService;
using NG.Data.DB;

namespace Brinotia.BELTENORDac
{
    public class Cnt_suggestionDac
    {
        /// <summary>
        /// 合同状态: 已生效
        /// </summary>
        private const string EffectiveState = "1";

        /// <summary>
        /// 记录合同生效通知(合同、通知人、时间、意见), 并将 cnt_m 中的合同置为生效
        /// </summary>
        public BaseReturn contractEffective(Cnt_suggestionDataEntity cnt_suggestion)
        {
            BaseReturn result = new BaseReturn();
            try
            {
                NGDataParameter[] parameters =
                {
                    new NGDataParameter("bill_no", cnt_suggestion.Bill_no),
                    new NGDataParameter("emp", cnt_suggestion.Emp),
                    new NGDataParameter("dt", cnt_suggestion.Dt),
                    new NGDataParameter("opinion", cnt_suggestion.Opinion),
                    new NGDataParameter("sta", EffectiveState)
                };
                string connString = new BrinotiaPubConnBuilder().GetCurrentDefaultConnString();
                if (DbHelper.ExecuteNonQuery(connString, "update cnt_m set sta = @sta where bill_no = @bill_no", parameters) == 0)
                {
                    result.Errcode = "1";
                    result.Message = "合同不存在";
                    return result;
                }
                DbHelper.ExecuteNonQuery(connString, "insert into cnt_suggestion (bill_no, emp, dt, opinion) values (@bill_no, @emp, @dt, @opinion)", parameters);
                result.Success = 1;
            }
            catch (Exception ex)
            {
                result.Errcode = "2";
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 将合同(asr_info.bill_code = code)的每个附件以 user_name 的身份上传到归档文件服务器的 contractdoc 目录
        /// </summary>
        public BaseReturn uploadAsr(string code, string user_name, string contractdoc)
        {
            BaseReturn result = new BaseReturn();
            try
            {
                DataTable attachments = DbHelper.GetDataTable(new BrinotiaPubConnBuilder().GetCurrentDefaultConnString(),
                    "select a.asr_name, t.attach from asr_info a join attach t on t.code = a.attachcode where a.bill_code = @code",
                    new NGDataParameter("code", code));
                using (FileService fileService = new FileService())
                {
                    foreach (DataRow attachment in attachments.Rows)
                    {
                        CommonService.localhostFileService.BaseResponse uploaded = fileService.uploadFile((byte[])attachment["attach"], Convert.ToString(attachment["asr_name"]), user_name, contractdoc, "");
                        if (uploaded.success != "1")
                        {
                            result.Errcode = "1";
                            result.Message = uploaded.message;
                            return result;
                        }
                    }
                }
                result.Success = 1;
            }
            catch (Exception ex)
            {
                result.Errcode = "2";
                result.Message = ex.Message;
            }
            return result;
        }
    }
}
