/*
 * Holds the signed-in user in one HttpOnly cookie whose value is the encrypted text of user_01,
 * user_02, user_03 and branch_01 joined by newlines. login checks the account against tbuser and
 * writes the cookie to both the response and the current request, so the properties read the new
 * values within the same request. logout expires the cookie and also drops it from the request.
 */
using System;
using System.Data;
using System.Web;

namespace cbClass
{
    /// <summary>
    /// 登录用户: kept in one encrypted cookie; names are URL-encoded as the pages decode them.
    /// </summary>
    public class cookies
    {
        private const string name = "cbCRMUser";

        private static string part(int i)
        {
            HttpCookie c = HttpContext.Current.Request.Cookies[name];
            string[] parts = encrypt.encrypt.Decrypt(c == null ? "" : c.Value).Split('\n');
            // A missing or unreadable cookie decrypts to "", which splits into a single part, so
            // every property gives "" instead of throwing.
            return parts.Length > 3 ? parts[i] : "";
        }

        public static string userID { get { return part(0); } }
        public static string userName { get { return part(1); } }
        public static string userNetName { get { return part(2); } }
        public static string userBranch { get { return part(3); } }

        /// <summary>帐号和密码正确时写入登录信息</summary>
        public static bool login(string user, string pass)
        {
            DataTable dt = DataClass.GetTable("select user_01,user_02,user_03,user_04,branch_01 from tbuser where user_02=@user_02",
                new object[][] { new object[] { "user_02", DbType.String, 0, user } });
            // The stored user_04 is compared after decryption, so an unknown account and a wrong
            // password both give false.
            if (dt.Rows.Count == 0 || encrypt.encrypt.Decrypt(dt.Rows[0]["user_04"].ToString()) != pass)
                return false;
            DataRow dr = dt.Rows[0];
            // URL-encoding the two names keeps a newline inside them from splitting the value into
            // extra parts.
            string value = dr["user_01"] + "\n" + HttpUtility.UrlEncode(dr["user_02"].ToString()) + "\n"
                + HttpUtility.UrlEncode(dr["user_03"].ToString()) + "\n" + dr["branch_01"];
            HttpCookie c = new HttpCookie(name, encrypt.encrypt.Encrypt(value));
            c.HttpOnly = true;
            HttpContext.Current.Response.Cookies.Set(c);
            HttpContext.Current.Request.Cookies.Set(c);
            return true;
        }

        public static void logout()
        {
            HttpCookie c = new HttpCookie(name, "");
            c.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Set(c);
            HttpContext.Current.Request.Cookies.Remove(name);
        }

        /// <summary>激活后记下购买编号</summary>
        public static void setUserIsBuy(string userBuyId)
        {
            // This is a separate, unencrypted cookie with no expiry, so the browser drops it when
            // the session ends.
            HttpContext.Current.Response.Cookies.Set(new HttpCookie("userIsBuy", userBuyId));
        }
    }
}
