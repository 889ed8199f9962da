/*
 * Sends one SMS text to a comma-separated list of mobile numbers through one of two HTTP gateways.
 * The gateway is chosen from the tbinterface rows. bt_save_Click calls RequestGet, which loads and
 * decrypts the account and checks the numbers with getmobile. It then checks the message, cuts the
 * number list into fixed-length batches and sends each batch. Per-batch results are summed, scaled
 * and capped at the number count, and reported by redirecting to note_ok.aspx. Failures are shown
 * through staticClass.messJS.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Security.Cryptography;

using cbClass;
using cbClass.encrypt;


public partial class manager_note_note : manager
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        bind();
    }

    private void bind()
    {
        string sql = "select client_10 as mobile,client_02+' '+client_10 as name from tbclient";
        DataTable dtMenu=DataClass.GetTable(sql);
    }

    protected void bt_save_Click(object sender, System.EventArgs e)
    {
        RequestGet();
    }

    /// <summary>
    /// Reads the gateway account, validates the input and sends the message. Every validation
    /// failure shows a message box and returns before any request is made.
    /// </summary>
    private void RequestGet()
    {
        string incCode = "";//企业代码
        string channel = "";//通道
        string userName = "";//名称
        string key = "";//密钥

        //接口：interface_05(二号通道) interface_01=(001 004)
        string sql = "select * from tbinterface where interface_01 in ('001','004') order by interface_01";
        // Rows are ordered by interface_01, so when both rows exist, row 0 is '001' and row 1 is
        // '004'.
        DataTable dt = DataClass.GetTable(sql);
        if (dt.Rows.Count > 0)
        {
            // If row 0's channel is 一号通道, only the user name and key are taken and channel stays
            // empty, so sending uses the else branch below. Otherwise row 1 supplies all four
            // values. With a single row that is not 一号通道, every value stays empty and the account
            // check below stops the send.
            if (dt.Rows[0]["interface_05"].ToString().Trim() == "一号通道")
            {
                userName = dt.Rows[0]["interface_02"].ToString();
                key = encrypt.Decrypt(dt.Rows[0]["interface_03"].ToString());
            }
            else if (dt.Rows.Count > 1)
            {
                incCode = dt.Rows[1]["interface_06"].ToString();
                userName = dt.Rows[1]["interface_02"].ToString();
                key = encrypt.Decrypt(dt.Rows[1]["interface_03"].ToString());
                channel = dt.Rows[1]["interface_05"].ToString();
            }
        }

        // Edge commas are trimmed, so 'a,b,' splits into two numbers rather than ending with an
        // empty entry.
        string mobile = txt_mobile.Text.Trim().Trim(',');
        string msg = txtCon.Text.Trim();

        // getmobile runs before the empty check. An empty list still gets the 没有手机号 message,
        // because that check is tested first.
        bool flag = getmobile(mobile);
        if (mobile == "")
        {
            staticClass.messJS(this, "messboxshow('','没有手机号!',false);");
            return;
        }
        if (!flag)
        {
            staticClass.messJS(this, "messboxshow('','存在非法手机号!',false);");
            return;
        }
        if (msg == "")
        {
            staticClass.messJS(this, "messboxshow('','短信内容不能为空!',false);");
            return;
        }
        if (userName == "" || key == "")
        {
            staticClass.messJS(this, "messboxshow('','短信的用户或密码为空!',false);");
            return;
        }
        // 二号通道 sends batches of up to 1200 characters by POST. Every other channel value sends
        // batches of up to 120 characters by GET.
        if (channel == "二号通道")
        {
            //1. 根据不同的接口地址Url参数，确认实际提交数据格式
            int cnt = mobile.Split(',').Length;
            //发送条数计算
            int n = 1;//发送条数，一次1200
            // cnt was counted before the loop shortens mobile, so it holds the full number count
            // used in the final report.
            int s = 0;//成功总条数
            // The text fields are URL-encoded as GB2312 before they go into the query string.
            msg = HttpUtility.UrlEncode(msg, Encoding.GetEncoding("gb2312"));
            userName = HttpUtility.UrlEncode(userName, Encoding.GetEncoding("gb2312"));
            key = HttpUtility.UrlEncode(key, Encoding.GetEncoding("gb2312"));
            // n starts at 1 and grows each time a batch is cut off, so the loop runs until the
            // remainder fits. A 2500-character list gives a 1200-character batch, another
            // 1200-character batch, and then the rest.
            for (int i = 0; i < n; i++)
            {
                string mob = "";
                //最大不能超过1200
                if (mobile.Length > 1200)
                {
                    n++;
                    mob = mobile.Substring(0, 1200).Trim(',');
                    mobile = mobile.Substring(1200).Trim(',');
                }
                else
                {
                    mob = mobile.Trim(',');
                }
                string postDataStr = "ecode=" + incCode + "&username=" + userName + "&password=" + key + "&mobile=" + mob + "&content=" + msg + "";
                
                // The same field string is sent both in the URL query and as the request body.
                byte[] bytes = Encoding.ASCII.GetBytes(postDataStr);
                HttpWebRequest request = WebRequest.Create("http://sms3.020sms.com/msgsend.asp?" + postDataStr) as HttpWebRequest;
                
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
                // A reply of exactly '1' counts as one successful batch. Each listed error code
                // shows its message and the loop moves on to the next batch. Any other reply is
                // ignored.
                switch (result)
                {
                    case "1":
                        s++;
                        break;
                    case "-1":
                        staticClass.messJS(this, "messboxshow('','不能初始化SO',false);");
                        break;
                    case "-2":
                        staticClass.messJS(this, "messboxshow('','网络不通',false);");
                        break;
                    case "-3":
                        staticClass.messJS(this, "messboxshow('','一次发送的手机号码过多',false);");
                        break;
                    case "-4":
                        staticClass.messJS(this, "messboxshow('','内容包含不合法文字',false);");
                        break;
                    case "-5":
                        staticClass.messJS(this, "messboxshow('','登录账户错误',false);");
                        break;
                    case "-6":
                        staticClass.messJS(this, "messboxshow('','通信数据传送',false);");
                        break;
                    case "-7":
                        staticClass.messJS(this, "messboxshow('','没有进行参数初始化',false);");
                        break;
                    case "-8":
                        staticClass.messJS(this, "messboxshow('','扩展号码长度不对',false);");
                        break;
                    case "-9":
                        staticClass.messJS(this, "messboxshow('','手机号码不合',false);");
                        break;
                    case "-10":
                        staticClass.messJS(this, "messboxshow('','号码太长',false);");
                        break;
                    case "-11":
                        staticClass.messJS(this, "messboxshow('','内容太长',false);");
                        break;
                    case "-12":
                        staticClass.messJS(this, "messboxshow('','内部错误',false);");
                        break;
                    case "-13":
                        staticClass.messJS(this, "messboxshow('','余额不足',false);");
                        break;
                    case "-14":
                        staticClass.messJS(this, "messboxshow('','扩展号不正确',false);");
                        break;
                    case "9":
                        staticClass.messJS(this, "messboxshow('','量满不能发送',false);");
                        break;
                }
            }

            if (s > 0)
            {
                // Each successful batch counts as 100, and the total is capped at the number
                // count. Two good batches for 150 numbers give min(200, 150) = 150.
                s = (s * 100) > cnt ? cnt : (s * 100);
                Response.Redirect("note_ok.aspx?text=共发送" + cnt + "条,成功发送" + s + "条");
            }
            else
            {
                staticClass.messJS(this, "messboxshow('','发送失败!',false);");
            }
        }
        else
        {
            //1. 根据不同的接口地址Url参数，确认实际提交数据格式
            int cnt=mobile.Split(',').Length;
            // This branch batches the same way, but at 120 characters per batch, with every field
            // in a GET query string.
            userName = HttpUtility.UrlEncode(userName, Encoding.GetEncoding("gb2312"));
            key = HttpUtility.UrlEncode(key, Encoding.GetEncoding("gb2312"));
            msg = HttpUtility.UrlEncode(msg, Encoding.GetEncoding("gb2312"));
            //发送条数计算
            int n = 1;//发送条数，一次120
            int s = 0;//成功总条数
            for (int i = 0; i < n; i++)
            {
                string mob;
                //最大不能超过120
                if (mobile.Length > 120)
                {
                    n++;
                    mob = mobile.Substring(0, 120).Trim(',');
                    mobile = mobile.Substring(120).Trim(',');
                }
                else
                {
                    mob = mobile.Trim(',');
                }
                //1. 根据不同的接口地址Url参数，确认实际提交数据格式
                string url1 = "http://www.china-sms.com/send/gsend.asp?name=" + userName + "&pwd=" + key + "&dst=" + mob + "&msg=" + msg + "";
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
                string str = "";
                // Only the text before the first '&' is read, taking the part after '=' as the
                // number sent in that batch. For example, 'num=3&...' adds 3. A reply without an
                // '&' past index 0, or with a non-numeric value, adds nothing.
                if (result.IndexOf("&") > 0)
                {
                    str = result.Substring(0, result.IndexOf("&"));
                    if (str.IndexOf("=") > 0)
                    {
                        str = str.Substring(str.IndexOf("=") + 1);
                    }
                    int a = 0;
                    int.TryParse(str, out a);
                    s+=a;
                }
            }

            if (s > 0)
            {
                // The summed count is multiplied by 10 and capped at the number count. A sum of 3
                // for 25 numbers gives min(30, 25) = 25.
                s = (s * 10) > cnt ? cnt : (s * 10);
                Response.Redirect("note_ok.aspx?text=共发送" + cnt + "条,成功发送" + s + "条");
            }
            else
            {
                staticClass.messJS(this, "messboxshow('','发送失败!',false);");
            }

        }
    }

    /// <summary>
    /// Every comma-separated entry must fully match one of the 11-digit patterns: 189 followed by 8
    /// digits, or 13 or 15 followed by 9 digits. One empty entry, as in 'a,,b', fails the whole
    /// list.
    /// </summary>
    public bool getmobile(string str)
    {
        string[] mobs;
        mobs = str.Split(',');
        string strMatchMobile = @"(^189\d{8}$)|(^13\d{9}$)|(^15\d{9}$)";
        for (int i = 0; i < mobs.Length; i++)
        {
            if (!Regex.IsMatch(mobs[i], strMatchMobile))
            {
                return false;
            }
        }
        return true;
    
    }

}
