// Stand-in for the customer's unified identity server (UUIA). A sign-in service is not rebuilt here:
// this one keeps its users in memory for the life of the process and gives out random tokens.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;

namespace Stubs
{
    public class BaseResponse
    {
        public string success = "1";
        public string message;
        public string errcode;
    }

    public class TokenResponse : BaseResponse
    {
        public string token;
    }

    public class UserResponse : BaseResponse
    {
        public UserBean user;
    }

    public class UsersResponse : BaseResponse
    {
        public UserBean[] users;
    }

    public class CountResponse : BaseResponse
    {
        public int count;
    }

    public class UserBean
    {
        public string id;
        public string account;
        public string password;
        public string name;
        public bool frozen;
    }

    [WebService(Namespace = "http://uuia.example/")]
    public class Uuia : WebService
    {
        private class StoredUser
        {
            public UserBean Bean;
            public DateTime Changed;
        }

        private static readonly List<StoredUser> Users = new List<StoredUser>();

        private static readonly Dictionary<string, StoredUser> Tokens = new Dictionary<string, StoredUser>();

        private static T Refuse<T>(string errcode, string message) where T : BaseResponse, new()
        {
            return new T { success = "0", errcode = errcode, message = message };
        }

        private static StoredUser Find(string id)
        {
            return Users.FirstOrDefault(u => u.Bean.id == id);
        }

        [WebMethod]
        public TokenResponse authentication(string name, string passwd)
        {
            lock (Users)
            {
                StoredUser user = Users.FirstOrDefault(u => u.Bean.account == name);
                if (user == null || user.Bean.password != passwd)
                {
                    return Refuse<TokenResponse>("101", "帐号或密码错误");
                }
                if (user.Bean.frozen)
                {
                    return Refuse<TokenResponse>("102", "帐号已冻结");
                }
                string token = Guid.NewGuid().ToString("N");
                Tokens[token] = user;
                return new TokenResponse { token = token };
            }
        }

        [WebMethod]
        public UserResponse addUser(UserBean user)
        {
            lock (Users)
            {
                if (string.IsNullOrEmpty(user.account) || Users.Any(u => u.Bean.account == user.account))
                {
                    return Refuse<UserResponse>("201", "帐号为空或已存在");
                }
                user.id = Guid.NewGuid().ToString("N");
                Users.Add(new StoredUser { Bean = user, Changed = DateTime.Now });
                return new UserResponse { user = user };
            }
        }

        [WebMethod]
        public UserResponse getUserByID(string id)
        {
            lock (Users)
            {
                StoredUser user = Find(id);
                return user == null ? Refuse<UserResponse>("301", "用户不存在") : new UserResponse { user = user.Bean };
            }
        }

        [WebMethod]
        public UserResponse getUserByToken(string token)
        {
            lock (Users)
            {
                StoredUser user;
                return token != null && Tokens.TryGetValue(token, out user) ? new UserResponse { user = user.Bean } : Refuse<UserResponse>("302", "令牌无效");
            }
        }

        [WebMethod]
        public CountResponse getUserCount()
        {
            lock (Users)
            {
                return new CountResponse { count = Users.Count };
            }
        }

        [WebMethod]
        public UsersResponse getUser(DateTime time, bool bean)
        {
            lock (Users)
            {
                return new UsersResponse { users = Users.Where(u => u.Changed >= time).Select(u => u.Bean).ToArray() };
            }
        }

        [WebMethod]
        public UsersResponse getUsers(int start, bool beanstart, int max, bool bean)
        {
            lock (Users)
            {
                return new UsersResponse { users = Users.Skip(start).Take(max).Select(u => u.Bean).ToArray() };
            }
        }

        [WebMethod]
        public BaseResponse modifyUser(UserBean user)
        {
            lock (Users)
            {
                StoredUser known = Find(user.id);
                if (known == null)
                {
                    return Refuse<BaseResponse>("301", "用户不存在");
                }
                known.Bean = user;
                known.Changed = DateTime.Now;
                return new BaseResponse();
            }
        }

        [WebMethod]
        public BaseResponse frozenUser(string id)
        {
            return SetFrozen(id, true);
        }

        [WebMethod]
        public BaseResponse unFrozenUser(string id)
        {
            return SetFrozen(id, false);
        }

        private static BaseResponse SetFrozen(string id, bool frozen)
        {
            lock (Users)
            {
                StoredUser user = Find(id);
                if (user == null)
                {
                    return Refuse<BaseResponse>("301", "用户不存在");
                }
                user.Bean.frozen = frozen;
                user.Changed = DateTime.Now;
                return new BaseResponse();
            }
        }
    }
}
