/*
 * Exposes SOAP web methods, each of which builds its own WebReferenceUuiaBrinotia.uuia client,
 * forwards its arguments to the matching call on it, and returns either the response object or one
 * value taken from it. Only authentication adds logic. It returns the token when the response's
 * success field is "1" and an empty string otherwise. When the call throws or reports failure, it
 * writes an XML error log named from the sanitized account and the current time. getUserByToken
 * likewise reduces its response to the account or an empty string, and no state is kept between
 * calls.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Xml;
using System.IO;

namespace CommonService
{
    /// <summary>
    /// BrinotiaWebServiceSystemBELTENOR 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class BrinotiaWebServiceSystemBELTENOR : System.Web.Services.WebService
    {
        /// <summary>
        /// 得到用户令牌
        /// </summary>
        /// <param name="name">登录帐号</param>
        /// <param name="passwd">登录密码</param>
        [WebMethod(Description = "得到用户令牌")]
        public string authentication(string name, string passwd)
        {
            #region 验证登录
            #region 验证登录错误日志记录路径（将文件和验证配置文件放到IIS中。如果找不到指定路径，程序会自动生成文件）
            //***验证登录错误日志记录路径（将文件和验证配置文件放到IIS中。如果找不到指定路径，程序会自动生成文件）***
            string ErrLogDir = @"D:\BrinotiaMidServer\Psoftsite\AuthenticationLog";
            #endregion

            #region 调用认证中心anthentication方法
            //调用认证中心服务anthentication方法
            string result;
            // A fresh client per request; nothing is cached on the service instance, so every web
            // method here starts from a new client.
            WebReferenceUuiaBrinotia.uuia MyUuiaServices = new WebReferenceUuiaBrinotia.uuia();
            WebReferenceUuiaBrinotia.TokenResponse tokenResponse;

            try
            {
                // Only this call is guarded; if it throws, the handler below logs the exception
                // and then rethrows it unchanged with the bare throw, so the caller still sees the
                // original exception.
                tokenResponse = MyUuiaServices.authentication(name, passwd);
            }
            catch (Exception ex)
            {
                #region 将错误生成文件
                //如果文件夹不存在，新创建一个登录文件夹
                if (!Directory.Exists(ErrLogDir))
                {
                    // CreateDirectory also creates any missing parent folders, so the log folder
                    // may be absent before the first failure.
                    Directory.CreateDirectory(ErrLogDir);
                }

                //根据信息创建XML文件
                string filePath = ErrLogDir + @"\" + ToLogFileNamePart(name) + @"ErrorLog_" + DateTime.Now.ToString().Replace(":", "-").Replace("/", "-") + ".xml";
                // The name joins ToLogFileNamePart(name), "ErrorLog_" and DateTime.Now.ToString()
                // with ':' and '/' turned into '-'; for account "a/b" at time 10:15:30 the name
                // starts "a_bErrorLog_" and contains "10-15-30". FileMode.Create replaces any
                // existing file of that name.
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    #region 将信息写入xml
                    // Failures while writing the XML are swallowed here, so the authentication
                    // exception still reaches the rethrow instead of being replaced by a logging
                    // error.
                    try
                    {
                        XmlTextWriter w = new XmlTextWriter(fs, System.Text.Encoding.UTF8);

                        w.WriteStartDocument();
                        // One root element holds one child element per recorded field.
                        w.WriteStartElement("Log"); //<Log>根节点

                        w.WriteElementString("登录时间", DateTime.Now.ToString());
                        w.WriteElementString("认证服务方法名称", "anthentication");
                        w.WriteElementString("登录帐号", name.ToString());
                        // ex.ToString() records the exception type, message and stack trace, not
                        // just the message.
                        w.WriteElementString("验证失败信息", ex.ToString());

                        w.WriteEndElement();
                        w.WriteEndDocument();
                        // Closing the writer flushes its buffered XML to the stream; the using
                        // block then disposes fs again, which is harmless for a closed FileStream.
                        w.Close();
                        fs.Close();
                    }
                    catch (Exception)
                    {
                        fs.Close();
                    }
                    #endregion
                }
                #endregion

                //将错误信息返回给客户端
                throw;
            }
            #endregion

            #region 验证返回值
            // Success is a string comparison with "1"; any other value, including null, takes the
            // failure branch.
            if (tokenResponse.success == "1")//验证成功
            {
                result = tokenResponse.token;
            }
            else//验证失败
            {
                // A rejected login returns an empty string instead of throwing, so callers must
                // test for "" to detect it.
                result = "";
                #region 将错误生成文件
                //如果文件夹不存在，新创建一个登录文件夹
                if (!Directory.Exists(ErrLogDir))
                {
                    Directory.CreateDirectory(ErrLogDir);
                }

                //根据信息创建XML文件
                string filePath = ErrLogDir + @"\" + ToLogFileNamePart(name) + @"ErrorLog_" + DateTime.Now.ToString().Replace(":", "-").Replace("/", "-") + ".xml";
                // Same folder, naming and layout as the exception log, but this entry records the
                // response's message and errcode instead of an exception.
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    #region 将信息写入xml
                    try
                    {
                        XmlTextWriter w = new XmlTextWriter(fs, System.Text.Encoding.UTF8);

                        w.WriteStartDocument();
                        w.WriteStartElement("Log"); //<Log>根节点

                        w.WriteElementString("登录时间", DateTime.Now.ToString());
                        w.WriteElementString("认证服务方法名称", "anthentication");
                        w.WriteElementString("登录帐号", name.ToString());
                        w.WriteElementString("验证失败信息", tokenResponse.message.ToString());
                        w.WriteElementString("错误编码", tokenResponse.errcode.ToString());

                        w.WriteEndElement();
                        w.WriteEndDocument();
                        w.Close();
                        fs.Close();
                    }
                    catch (Exception)
                    {
                        fs.Close();
                    }
                    #endregion
                }
                #endregion
            }
            #endregion

            // result is either the token from a successful response or "" from a failed one.
            return result;

            #endregion
        }

        /// <summary>
        /// Makes the account usable inside a file name by replacing each character found in
        /// Path.GetInvalidFileNameChars with '_', keeping the length; null or empty gives "", so
        /// the log name then begins with "ErrorLog_".
        /// </summary>
        private static string ToLogFileNamePart(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            char[] chars = value.ToCharArray();
            char[] invalid = Path.GetInvalidFileNameChars();
            for (int i = 0; i < chars.Length; i++)
            {
                if (Array.IndexOf(invalid, chars[i]) >= 0)
                {
                    chars[i] = '_';
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// 根据ID得到用户
        /// </summary>     
        /// <param name="userId">用户id</param>   
        [WebMethod(Description = "根据ID得到用户")]
        public WebReferenceUuiaBrinotia.UserResponse getUserByID(string userId)
        {
            WebReferenceUuiaBrinotia.uuia MyUuiaServices = new WebReferenceUuiaBrinotia.uuia();
            // The response is passed back as is; its success flag is not checked here.
            WebReferenceUuiaBrinotia.UserResponse userResponse = MyUuiaServices.getUserByID(userId);
            return userResponse;
        }

        /// <summary>
        /// 增加用户
        /// </summary> 
        /// <param name="name">登录用户</param>   
        /// <param name="passwd">登录密码</param>  
        [WebMethod(Description = "增加用户")]
        public WebReferenceUuiaBrinotia.UserResponse AddUser(string name, string passwd)
        {
            WebReferenceUuiaBrinotia.uuia MyUuiaServices = new WebReferenceUuiaBrinotia.uuia();
            WebReferenceUuiaBrinotia.UserResponse userResponse;
            // Only account and password are set on the new bean, so every other field goes out
            // with its default value.
            WebReferenceUuiaBrinotia.UserBean userBean = new WebReferenceUuiaBrinotia.UserBean();

            userBean.account = name;
            userBean.password = passwd;

            userResponse = MyUuiaServices.addUser(userBean);
            return userResponse;
        }


        /// <summary>
        /// 用户令牌得到用户
        /// </summary>
        /// <param name="token">登录令牌</param>       
        [WebMethod(Description = "用户令牌得到用户")]
        public string getUserByToken(string token)
        {
            string result;
            WebReferenceUuiaBrinotia.uuia MyUuiaServices = new WebReferenceUuiaBrinotia.uuia();
            WebReferenceUuiaBrinotia.UserResponse userResponse;
            WebReferenceUuiaBrinotia.UserBean userbean;

            userResponse = MyUuiaServices.getUserByToken(token);
            // As in authentication, success means the string "1"; on success only the account of
            // the returned user is passed back, and on any other value the caller gets "".
            if (userResponse.success == "1")
            {

                userbean = userResponse.user;

                result = userbean.account;
            }
            else
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// 得到用户数量
        /// </summary>
        [WebMethod(Description = "增加用户")]
        public WebReferenceUuiaBrinotia.CountResponse getUserCount()
        {
            WebReferenceUuiaBrinotia.uuia MyUuiaServices = new WebReferenceUuiaBrinotia.uuia();
            // Returned without inspection; the caller reads the count and status from the
            // response.
            WebReferenceUuiaBrinotia.CountResponse countResponse = MyUuiaServices.getUserCount();
            return countResponse;
        }

        /// <summary>
        /// 根据时间参数得到用户
        /// </summary>
        /// <param name="time">时间</param>       
        /// <param name="bean">是否返回User的所属角色集合属性和所属部门集合属性，字段含义要参考“数据字典” true 执行查询返回属性  false 不需要返回属性</param>           
        [WebMethod(Description = "根据时间参数得到用户")]
        public WebReferenceUuiaBrinotia.UsersResponse getUser(DateTime time, bool bean)
        {
            WebReferenceUuiaBrinotia.uuia MyUuiaServices = new WebReferenceUuiaBrinotia.uuia();
            // time and bean are forwarded unchanged, so any filtering by time happens in the
            // called getUser.
            WebReferenceUuiaBrinotia.UsersResponse userResponse = MyUuiaServices.getUser(time, bean);
            return userResponse;
        }

        /// <summary>
        /// 分批得到用户
        /// </summary>
        /// <param name="start">开始</param> 
        /// <param name="max">结果</param> 
        [WebMethod(Description = "分批得到用户")]
        public WebReferenceUuiaBrinotia.UsersResponse getUsers(int start, bool beanstart, int max, bool bean)
        {
            WebReferenceUuiaBrinotia.uuia MyUuiaServices = new WebReferenceUuiaBrinotia.uuia();
            // All four arguments are forwarded in the same order, so the paging meaning of start
            // and max is whatever the called getUsers applies.
            WebReferenceUuiaBrinotia.UsersResponse usersResponse = MyUuiaServices.getUsers(start, beanstart, max, bean);
            return usersResponse;
        }


        /// <summary>
        /// 修改用户
        /// </summary>
        /// <param name="userbean">用户</param>                
        [WebMethod(Description = "修改用户")]
        public WebReferenceUuiaBrinotia.BaseResponse modifyUser(WebReferenceUuiaBrinotia.UserBean userbean)
        {
            WebReferenceUuiaBrinotia.uuia MyUuiaServices = new WebReferenceUuiaBrinotia.uuia();
            // The caller's bean is forwarded whole, so any field it leaves unset is sent in that
            // state.
            WebReferenceUuiaBrinotia.BaseResponse baseResponse = MyUuiaServices.modifyUser(userbean);
            return baseResponse;
        }


        /// <summary>
        /// 冻结用户
        /// </summary>
        /// <param name="userId">用户id</param>                    
        [WebMethod(Description = "冻结用户")]
        public WebReferenceUuiaBrinotia.BaseResponse frozenUser(string userId)
        {
            WebReferenceUuiaBrinotia.uuia MyUuiaServices = new WebReferenceUuiaBrinotia.uuia();
            // The BaseResponse is returned untouched; the caller reads its fields to learn whether
            // the freeze took effect.
            WebReferenceUuiaBrinotia.BaseResponse baseResponse = MyUuiaServices.frozenUser(userId);
            return baseResponse;
        }


        /// <summary>
        /// 取消冻结用户
        /// </summary>
        /// <param name="userId">用户id</param>                    
        [WebMethod(Description = "取消冻结用户")]
        public WebReferenceUuiaBrinotia.BaseResponse unFrozenUser(string userId)
        {
            WebReferenceUuiaBrinotia.uuia MyUuiaServices = new WebReferenceUuiaBrinotia.uuia();
            // Mirrors frozenUser with the matching unFrozenUser call and the same pass-through of
            // the response.
            WebReferenceUuiaBrinotia.BaseResponse baseResponse = MyUuiaServices.unFrozenUser(userId);
            return baseResponse;
        }
    }
}
