using System;
using System.Configuration;
using NG.Data.DB;

namespace CommonService.VisualMeeting
{
    /// <summary>
    /// 视频会议: 会议服务器地址取自 Web.config 的 VisualMeetingServer, 客户的 License 取自帐套的 visualmeeting_license
    /// </summary>
    public class VisualMeetingUIP
    {
        private static string Server
        {
            // If the setting is missing this is null, and concatenation yields a relative URL such
            // as "/open?...".
            get { return ConfigurationManager.AppSettings["VisualMeetingServer"]; }
        }

        /// <summary>
        /// 开通客户视频会议帐户的URL
        /// </summary>
        public string GetOpenVisualMeetingUrl(string customerKey)
        {
            return Server + "/open?customerKey=" + Uri.EscapeDataString(customerKey ?? "");
        }

        /// <summary>
        /// 客户的 License 及带 License 和用户信息的会议URL
        /// </summary>
        /// <returns>[url, 错误信息]</returns>
        public string[] GetLicenseAndMeetingUrl(string dbConn, string customerKey, string options, string loginid, string username, string role, string email)
        {
            try
            {
                object license = DbHelper.ExecuteScalar(dbConn, "select license from visualmeeting_license where customer_key = @customer_key", new NGDataParameter("customer_key", customerKey));
                // A null result means no row for this customer key.
                if (license == null)
                {
                    return new[] { "", "客户没有视频会议License: " + customerKey };
                }
                // customerKey is not null-guarded here, so a null key makes Uri.EscapeDataString
                // throw, and the catch returns that message. Every value is escaped so & or = in
                // it cannot split the query.
                string url = Server + "/meeting?customerKey=" + Uri.EscapeDataString(customerKey) + "&license=" + Uri.EscapeDataString(license.ToString())
                    + "&loginid=" + Uri.EscapeDataString(loginid ?? "") + "&username=" + Uri.EscapeDataString(username ?? "")
                    + "&role=" + Uri.EscapeDataString(role ?? "") + "&email=" + Uri.EscapeDataString(email ?? "") + "&options=" + Uri.EscapeDataString(options ?? "");
                // An empty second element signals success to callers.
                return new[] { url, "" };
            }
            catch (Exception ex)
            {
                return new[] { "", ex.Message };
            }
        }
    }
}
