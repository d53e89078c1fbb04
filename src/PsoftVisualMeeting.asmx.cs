/*
 * Adds two video-meeting web methods by subclassing PsoftService, so this endpoint also serves
 * every operation of the base class and needs the same request context in its constructor. Both
 * methods delegate to VisualMeetingUIP; the second turns its two-element string result into a
 * VisualMeeting_Return for the response.
 */
using System.Web   ;
using System.Web.Services;
using System.Web.Services.Protocols;

using CommonService.VisualMeeting;

using A3.A3Common.CommonUIP;
using System.Data.SqlClient;
using NG;
using NG.Data.DB;
using NG.UP.DataServices;
using Psoft.ReportFunc.Facade;

namespace CommonService
{
    /// <summary>
    /// PsoftVisualMeeting 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class PsoftVisualMeeting : PsoftService
    {
        /// <summary>
        /// 获得开通视频会议的URL
        /// </summary>
        [WebMethod(EnableSession = true, Description = "获得开通视频会议的URL")]
        public string GetOpenVisualMeetingUrl(string CustomerKey)
        {
            VisualMeetingUIP visualmeeting = new VisualMeetingUIP();
            return visualmeeting.GetOpenVisualMeetingUrl(CustomerKey);
        }

        /// <summary>
        /// 获取视频会议的License和MeetingUrl
        /// </summary>
        [WebMethod(EnableSession = true, Description = "获取视频会议的License和MeetingUrl")]
        public VisualMeeting_Return GetLicenseAndMeetingUrl(string Psoft_customerkey, string alias, string Psoft_loginid, string Psoft_username, string Psoft_email, string Psoft_role)
        {
            VisualMeetingUIP visualmeeting = new VisualMeetingUIP();
            VisualMeeting_Return vr = new VisualMeeting_Return();
            PubConnBuilder puc = new PubConnBuilder();
            string dbConnString = puc.GetConnectionString(alias, false);

            string Psoft_options = "";

            // Options are always sent empty. Role is passed before email, unlike this method's own
            // order. Element 0 becomes the URL and element 1 the error text, so the array must
            // have at least two elements.
            string[] detail = visualmeeting.GetLicenseAndMeetingUrl(dbConnString, Psoft_customerkey, Psoft_options, Psoft_loginid, Psoft_username, Psoft_role, Psoft_email);
            vr.Url = detail[0];
            vr.Error = detail[1];
            return vr;
        }
    }

    public class VisualMeeting_Return
    {
        /// <summary>
        /// Both fields start as empty strings, so a reply carries null only if a setter assigns
        /// one.
        /// </summary>
        public VisualMeeting_Return()
        {
            s_error = "";
            s_url = "";
        }

        string s_error;
        public string Error
        {
            get { return s_error; }
            set { s_error = value; }
        }
        string s_url;
        public string Url
        {
            get { return s_url; }
            set { s_url = value; }
        }


    }
 
}
