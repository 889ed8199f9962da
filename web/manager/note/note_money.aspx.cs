/*
 * Reads the SMS account balance from the gateway chosen by the tbinterface rows and stores it in
 * money for the page. Row 0's channel decides the gateway. 二号通道 uses row 1's account when one
 * exists and asks by POST. Any other channel uses row 0 and asks by GET. The reply is parsed as a
 * decimal, and a negative value becomes 0.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

using System.Data;
using cbClass;
using cbClass.encrypt;

public partial class manager_note_note_money : manager
{
    /// <summary>
    /// Stays 0 unless a reply parses, and is never negative after parsing.
    /// </summary>
    protected decimal money;

    protected void Page_Load(object sender, EventArgs e)
    {
        string incCode = "";//企业代码
        string userName = "";//名称
        string channel = "";//通道
        string key = "";//密钥
        string sql = "select * from tbinterface where interface_01 in ('001','004') order by interface_01";
        DataTable dt = DataClass.GetTable(sql);
        if (dt.Rows.Count > 0)
        {
            channel = dt.Rows[0]["interface_05"].ToString();
            // When the channel is 二号通道 but only one row exists, row 0 supplies the account while
            // the POST gateway is still used.
            DataRow row = channel == "二号通道" && dt.Rows.Count > 1 ? dt.Rows[1] : dt.Rows[0];
            incCode = row["interface_06"].ToString();
            userName = row["interface_02"].ToString();
            key = encrypt.Decrypt(row["interface_03"].ToString());
        }
        if (channel == "二号通道")
        {
            //3，获取余额 / sms3.020sms.com / 二号通道
            //1. 根据不同的接口地址Url参数，确认实际提交数据格式
            userName = HttpUtility.UrlEncode(userName, Encoding.GetEncoding("gb2312"));
            key = HttpUtility.UrlEncode(key, Encoding.GetEncoding("gb2312"));
            
            string postDataStr = "ecode=" + incCode + "&username=" + userName + "&password=" + key;
            // As with sending, the fields go into both the URL query and the request body.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(postDataStr);
            HttpWebRequest request = WebRequest.Create("http://sms3.020sms.com/Account.asp?" + postDataStr) as HttpWebRequest;
            request.Method = "POST";
            request.KeepAlive = false;
            request.ContentLength = bytes.Length;  
            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse serverResponse = request.GetResponse() as HttpWebResponse;
            Stream stream = serverResponse.GetResponseStream();
            StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("gb2312"));//gb2312可读
            String result = sr.ReadToEnd(); 
            sr.Close();
            // The whole reply must be a plain decimal. When it is not, TryParse sets money to 0.
            decimal.TryParse(result, out money);
            money = money < 0 ? 0 : money;
        }
        else
        {
            //1. 根据不同的接口地址Url参数，确认实际提交数据格式
            userName = HttpUtility.UrlEncode(userName, Encoding.GetEncoding("gb2312"));
            key = HttpUtility.UrlEncode(key, Encoding.GetEncoding("gb2312"));
            string url1 = "http://www.china-sms.com/send/getfee.asp?name=" + userName + "&pwd=" + key;
            HttpWebRequest request = WebRequest.Create(url1) as HttpWebRequest;
            request.Method = "GET";
            request.KeepAlive = false;
            request.ContentType = "application/x-www-form-urlencoded";
            HttpWebResponse serverResponse;
            serverResponse = request.GetResponse() as HttpWebResponse;
            Stream stream = serverResponse.GetResponseStream();
            StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("gb2312"));//gb2312可读
            String result = sr.ReadToEnd();
            sr.Close();
            string str="";
            // Only the value before the first '&', after any '=', is parsed, so 'fee=12.5&...'
            // gives 12.5. A reply with no '&' after index 0 leaves money at 0.
            if(result.IndexOf("&")>0){
                str = result.Substring(0, result.IndexOf("&"));
                if (str.IndexOf("=") > 0)
                {
                    str = str.Substring(str.IndexOf("=") + 1);
                } 
                decimal.TryParse(str, out money);
                money = money < 0 ? 0 : money;
            }
        }
    }
}
