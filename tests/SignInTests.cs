/*
 * Tests the user calls of CommonService.asmx: adding users, getting tokens, looking users up, and
 * changing or freezing them. Every test makes a fresh user with a random name, so tests never meet
 * one another's accounts. Results are read from child elements in the Uuia namespace. An empty
 * token stands for a refused sign-in.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static CommonService.Tests.Site;

namespace CommonService.Tests
{
    public class SignInTests
    {
        private const string Page = "CommonService.asmx";

        /// <summary>
        /// The namespace of the elements inside the results of the user calls.
        /// </summary>
        private static readonly XNamespace Uuia = "http://uuia.example/";

        /// <summary>
        /// Adds the user with password pw and returns its user element, after checking that the
        /// account matches the name.
        /// </summary>
        private static XElement AddUser(string name)
        {
            XElement user = Call(Page, "AddUser", "name", name, "passwd", "pw").Element(Uuia + "user");
            Assert.Equal(name, user.Element(Uuia + "account").Value);
            return user;
        }

        private static string Token(string name, string passwd = "pw")
        {
            return Call(Page, "authentication", "name", name, "passwd", passwd).Value;
        }

        [Fact]
        public void AnAddedUserGetsATokenAndAWrongPasswordIsLogged()
        {
            // A random eight-character suffix, because AddUser refuses a name that already exists.
            string name = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AddUser(name);
            Assert.NotEqual("", Token(name));

            // A wrong password gets no token and writes an error log file for the account.
            Assert.Equal("", Token(name, "wrong"));
            // The log file name is the account, then ErrorLog_, then any text, and ends in .xml;
            // Single requires exactly one match.
            string log = Directory.GetFiles(Var, @"D:\BrinotiaMidServer\Psoftsite\AuthenticationLog\" + name + "ErrorLog_*.xml").Single();
            XElement entry = XDocument.Parse(File.ReadAllText(log)).Root;
            Assert.Equal(name, entry.Element("登录帐号").Value);
            Assert.Equal("帐号或密码错误", entry.Element("验证失败信息").Value);
            Assert.Equal("101", entry.Element("错误编码").Value);
        }

        [Fact]
        public void LooksUpUsers()
        {
            // Taken a second back, so the user added next is surely after this time.
            DateTime before = DateTime.Now.AddSeconds(-1);
            string name = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string id = AddUser(name).Element(Uuia + "id").Value;

            Assert.Equal(name, Call(Page, "getUserByToken", "token", Token(name)).Value);
            Assert.Equal("", Call(Page, "getUserByToken", "token", "no such token").Value);
            Assert.Equal(name, Call(Page, "getUserByID", "userId", id).Element(Uuia + "user").Element(Uuia + "account").Value);
            Assert.Equal("0", Call(Page, "getUserByID", "userId", "no such id").Element(Uuia + "success").Value);

            // Starting at count - 1 leaves room for only the last user, which must be the one just
            // added; with 42 users, start 41 and max 5 give one account.
            int count = (int)Call(Page, "getUserCount").Element(Uuia + "count");
            Assert.Equal(new[] { name }, Call(Page, "getUsers", "start", count - 1, "beanstart", true, "max", 5, "bean", true).Descendants(Uuia + "account").Select(a => a.Value));
            Assert.Contains(name, Call(Page, "getUser", "time", before, "bean", true).Descendants(Uuia + "account").Select(a => a.Value));
            Assert.Empty(Call(Page, "getUser", "time", DateTime.Now.AddHours(1), "bean", true).Descendants(Uuia + "account"));
        }

        [Fact]
        public void KeepsUsersUpToDate()
        {
            string name = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            XElement user = AddUser(name);
            string id = user.Element(Uuia + "id").Value;
            // Adding the same name a second time answers success 0.
            Assert.Equal("0", Call(Page, "AddUser", "name", name, "passwd", "pw").Element(Uuia + "success").Value);

            // The returned bean gets a name element before frozen, and its children are sent back
            // as the userbean.
            user.Element(Uuia + "frozen").AddBeforeSelf(new XElement(Uuia + "name", "张三"));
            Assert.Equal("1", Call(Page, "modifyUser", "userbean", user.Elements()).Element(Uuia + "success").Value);
            Assert.Equal("张三", Call(Page, "getUserByID", "userId", id).Descendants(Uuia + "name").Single().Value);

            // A frozen user gets no token until it is unfrozen.
            Assert.Equal("1", Call(Page, "frozenUser", "userId", id).Element(Uuia + "success").Value);
            Assert.Equal("", Token(name));
            Assert.Equal("1", Call(Page, "unFrozenUser", "userId", id).Element(Uuia + "success").Value);
            Assert.NotEqual("", Token(name));
            Assert.Equal("0", Call(Page, "frozenUser", "userId", "no such id").Element(Uuia + "success").Value);
        }
    }
}
