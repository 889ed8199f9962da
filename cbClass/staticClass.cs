/*
 * Static helpers with no shared state. Some write script or option HTML into a page, and getTreeID
 * reads the database through DataClass to make the next id in a tree. getSql and getCountSql take
 * the same list query, so a page can show one page of rows and the total count. The paging depends
 * on firstColumn finding a column whose values are unique.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

namespace cbClass
{
    /// <summary>
    /// 公用方法
    /// </summary>
    public class staticClass
    {
        /// <summary>弹出提示框</summary>
        public static void messBox(Page page, string mess)
        {
            // JavaScriptStringEncode escapes quotes and line breaks, so the message cannot end the
            // string literal.
            messJS(page, "alert('" + HttpUtility.JavaScriptStringEncode(mess) + "');");
        }

        /// <summary>页面加载后执行脚本</summary>
        public static void messJS(Page page, string js)
        {
            // The key carries the script's hash, so the same script registered twice in one
            // request is sent once, while different scripts all run. The true argument wraps the
            // script in script tags.
            page.ClientScript.RegisterStartupScript(page.GetType(), "mess" + js.GetHashCode(), js, true);
        }

        /// <summary>下载文件到目录, 失败时不做任何事</summary>
        public static void Download(string url, string dir)
        {
            try
            {
                Directory.CreateDirectory(dir);
                using (WebClient client = new WebClient())
                {
                    // The file keeps the name from the URL path, without its query. A URL whose
                    // path ends in / gives no name, and that failure, like any other, is swallowed
                    // below.
                    client.DownloadFile(url, dir + "\\" + Path.GetFileName(new Uri(url).AbsolutePath));
                }
            }
            catch
            {
            }
        }

        /// <summary>下拉选项: 第一列为值, 第二列为文字</summary>
        public static string getOption(DataTable dt)
        {
            StringBuilder html = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                // A one-column table uses its only column as both the value and the text.
                html.Append("<option value='" + HttpUtility.HtmlAttributeEncode(dr[0].ToString()) + "'>" + HttpUtility.HtmlEncode(dr[dt.Columns.Count > 1 ? 1 : 0].ToString()) + "</option>");
            }
            return html.ToString();
        }

        /// <summary>
        /// 分级编号: the next free id under parentID ("root" for the top). Top ids have two digits;
        /// each level below adds three (two in tbbranch). Null when the parent does not exist,
        /// parentID itself when no id can be made (a fourth level is the deepest, or the level is full).
        /// </summary>
        public static string getTreeID(string parentID, string tableName)
        {
            // The column prefix is the table name without tb; for example, tbbranch gives
            // branch_01 for the id and branch_03 for the parent.
            string field = tableName.StartsWith("tb") ? tableName.Substring(2) : tableName;
            object[][] p = new object[][] { new object[] { "parent", DbType.String, 0, parentID } };
            int width = parentID == "root" || tableName == "tbbranch" ? 2 : 3;
            string prefix = "";
            if (parentID != "root")
            {
                if (Convert.ToInt32(DataClass.ExecuteScalar("select count(0) from " + tableName + " where " + field + "_01=@parent", p)) == 0)
                    return null;
                // Depth comes from the length. With width 3, parent 01001001 gives (8-2)/3 = 2, so
                // children are allowed, while 01001001001 gives 3 and is returned unchanged.
                if ((parentID.Length - 2) / width >= 3)
                    return parentID;
                prefix = parentID;
            }
            // Top-level rows store "root" as their parent, so the same query serves both cases.
            object max = DataClass.ExecuteScalar("select max(" + field + "_01) from " + tableName + " where " + field + "_03=@parent", p);
            int last = 0;
            if (max != null && max != DBNull.Value)
                int.TryParse(max.ToString().Substring(Math.Max(0, max.ToString().Length - width)), out last);
            // A level holds at most 99 two-digit or 999 three-digit children.
            if (last + 1 >= (width == 2 ? 100 : 1000))
                return parentID;
            // The format pads with zeros, so 5 becomes 05 or 005.
            return prefix + (last + 1).ToString(new string('0', width));
        }

        /// <summary>汉字拼音首字母, 其他字符不变</summary>
        public static string getPinYin(string text)
        {
            // codes holds ascending lower bounds, one more than letters has letters, so codes[i +
            // 1] stays in range. A character whose code falls in [codes[i], codes[i + 1]) gets
            // letters[i].
            int[] codes = { -20319, -20283, -19775, -19218, -18710, -18526, -18239, -17922, -17417, -16474, -16212, -15640, -15165, -14922, -14914, -14630, -14149, -14090, -13318, -12838, -12556, -11847, -11055, -10247 };
            string letters = "abcdefghjklmnopqrstwxyz";
            Encoding gb = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                byte[] b = gb.GetBytes(c.ToString());
                // ASCII is kept. Other characters that do not encode to two GB2312 bytes are
                // dropped.
                if (c < 128 || b.Length < 2)
                {
                    sb.Append(c < 128 ? c.ToString() : "");
                    continue;
                }
                // The two bytes read as one signed number. For example, bytes 0xC0 and 0xEE give
                // 192*256+238-65536 = -16146, which lies in the interval starting at -16212, so
                // the letter is l. A code outside every interval adds nothing.
                int code = b[0] * 256 + b[1] - 65536;
                for (int i = 0; i < letters.Length; i++)
                {
                    if (code >= codes[i] && code < codes[i + 1])
                    {
                        sb.Append(letters[i]);
                        break;
                    }
                }
            }
            return sb.ToString();
        }

        public static string getMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Gives 32 uppercase hex digits; null text throws.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }

        public static bool IsNumber(string text)
        {
            // \d also matches non-ASCII Unicode digits, and $ also matches before a final newline,
            // so "12\n" passes. Signs and decimal points do not.
            return text != null && Regex.IsMatch(text, @"^\d+$");
        }

        /// <summary>第pageNum页的SQL (Access: top 加 not in 第一列)</summary>
        public static string getSql(int pageSize, int pageNum, string sql)
        {
            if (pageNum <= 1)
            {
                // Page 1 only inserts top after the first select; sql that does not begin with
                // select is returned unchanged.
                return Regex.Replace(sql, @"^\s*select\s+", "select top " + pageSize + " ", RegexOptions.IgnoreCase);
            }
            string key = "[" + firstColumn(sql) + "]";
            // Example: pageSize 10 and pageNum 3 give select top 10 * from (sql) where [key] not
            // in (select top 20 [key] from (sql)), which skips the first 20 keys. This needs the
            // first column to be unique and both copies of sql to return rows in the same order.
            return "select top " + pageSize + " * from (" + sql + ") where " + key + " not in (select top " + (pageSize * (pageNum - 1)) + " " + key + " from (" + sql + "))";
        }

        /// <summary>记录数的SQL</summary>
        public static string getCountSql(string sql)
        {
            // The whole list query becomes a subquery, so its filters also apply to the count.
            return "select count(0) from (" + sql + ")";
        }

        /// <summary>The name of the first column that sql returns.</summary>
        private static string firstColumn(string sql)
        {
            // Takes the select list up to the first from followed by a word, then keeps the text
            // before its first comma.
            string list = Regex.Match(sql, @"^\s*select\s+(.*?)\s+from\s+(\w+)", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1].Value;
            string first = list.Split(',')[0].Trim();
            // select client_01 as id gives id, and an alias such as as [编号] loses its brackets.
            Match alias = Regex.Match(first, @"\sas\s+\[?([^\s\]]+)\]?$", RegexOptions.IgnoreCase);
            if (alias.Success) return alias.Groups[1].Value;
            if (first.EndsWith("*"))
            {
                string table = Regex.Match(sql, @"\sfrom\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
                // For example, select * from tbclient gives client_01.
                return (table.StartsWith("tb") ? table.Substring(2) : table) + "_01";
            }
            // Otherwise the qualifier before the last dot is dropped, so c.hap_01 gives hap_01.
            return first.Substring(first.LastIndexOf('.') + 1);
        }
    }
}
