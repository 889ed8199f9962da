/*
 * Searches clients and users by a date range on client_13 and user_05, by name and by mobile
 * prefix. The matches are shown in two repeaters paged 30 at a time, and the page also returns
 * every matching mobile number through an ASP.NET client callback. bind runs on every request,
 * including callbacks, and stores the two SQL strings and their parameter lists in fields.
 * RaiseCallbackEvent then reruns those stored queries unpaged, so it depends on bind having run
 * earlier in the same request.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using cbClass;
using System.Collections;


public partial class manager_note_listmobile : manager,System.Web.UI.ICallbackEventHandler
{
    private string sqlClient = "";
    private string sqlUser = "";
    protected string Result = "";
    /// <summary>
    /// Parameter entries, each in the form name, DbType, size, value. bind rebuilds them on every
    /// request, and the callback reuses them.
    /// </summary>
    ArrayList arrClient;
    ArrayList arrUser;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // bind runs before the default dates below are filled in, so those defaults only take
        // effect from the next postback or callback.
        bind();
        if (!IsPostBack)
        {
            // The default range starts on the first of January of the current year and ends today,
            // both written as yyyy-MM-dd.
            dateStart.Text = DateTime.Now.Year + "-01-01";
            dateEnd.Text = DateTime.Now.ToString("yyyy-MM-dd");
        }
    }

    private void bind()
    {
        arrClient = new ArrayList();
        arrUser = new ArrayList();
        // A date that cannot be parsed is cleared without a message, which drops that bound from
        // the filter. A date that parses is normalised to yyyy-MM-dd.
        if (dateStart.Text != "")
        {
            try
            {
                dateStart.Text = Convert.ToDateTime(dateStart.Text).ToString("yyyy-MM-dd");
            }
            catch
            {
                dateStart.Text = "";
            }
        }
        if (dateEnd.Text != "")
        {
            try
            {
                dateEnd.Text = Convert.ToDateTime(dateEnd.Text).ToString("yyyy-MM-dd");
            }
            catch
            {
                dateEnd.Text = "";
            }
        }
        string cSqlWhere = "";
        string uSqlWhere = "";
        if (dateStart.Text != "")
        {
            cSqlWhere += " and client_13>=#" + dateStart.Text + "#";
            uSqlWhere += " and user_05>=#" + dateStart.Text + "#";
        }
        if (dateEnd.Text != "")
        {
            // The end bound is the day after the chosen date, so the whole chosen day is included.
            // An end of the 10th compares against midnight at the start of the 11th.
            cSqlWhere += " and client_13<=#" + Convert.ToDateTime(dateEnd.Text).AddDays(1) + "#";
            uSqlWhere += " and user_05<=#" + Convert.ToDateTime(dateEnd.Text).AddDays(1) + "#";
        }
        if (txt_name.Text.Trim() != "")
        {
            cSqlWhere += " and client_02 like @client_02";
            // Name matching is a contains-match. The same text goes into both lists because the
            // client and user queries run separately.
            arrClient.Add(new object[] { "client_02", DbType.String, 0, "%" + txt_name.Text + "%" });
            uSqlWhere += " and user_02 like @client_02";
            arrUser.Add(new object[] { "user_02", DbType.String, 0, "%" + txt_name.Text + "%" });
        }
        if (txt_phone.Text.Trim() != "")
        {
            // Several numbers may be entered separated by '/', and each becomes a prefix match,
            // OR-ed together. For example, 138/159 yields (client_10 like @mobile0 or client_10
            // like @mobile1). An empty segment is skipped but still uses up its index, so the
            // parameter names stay distinct.
            string[] mobiles = txt_phone.Text.Split('/');
            string c_Where = "";
            string u_Where = "";
            for (int i = 0; i < mobiles.Length; i++)
            {
                if (mobiles[i] != "")
                {
                    if (c_Where.Length > 0)
                    {
                        c_Where += " or ";
                    }
                    c_Where += " client_10 like @mobile" + i;
                    arrClient.Add(new object[] { "mobile" + i, DbType.String, 0, mobiles[i] + "%" });

                    if (u_Where.Length > 0)
                    {
                        u_Where += " or ";
                    }
                    u_Where += " user_09 like @mobile" + i;
                    arrUser.Add(new object[] { "mobile" + i, DbType.String, 0, mobiles[i] + "%" });
                }
            }
            if (c_Where.Length > 0)
            {
                cSqlWhere += " and (" + c_Where + ")";
                uSqlWhere += " and (" + u_Where + ")";
            }
        }

        // Only rows whose number is exactly 11 characters long are listed, in both queries.
        PageGo1.PageSize = 30;
        sqlClient = "select client_10 as id,client_02 as name from tbclient where len(client_10)=11 " + cSqlWhere;
        rp_client.DataSource = PageGo1.getData(sqlClient, arrClient);
        rp_client.DataBind();

        PageGo2.PageSize = 30;
        sqlUser = "select user_09 as id,user_02 as name from tbuser where len(user_09)=11 " + uSqlWhere;
        rp_user.DataSource = PageGo2.getData(sqlUser, arrUser);
        rp_user.DataBind();
        
    }
    #region ICallbackEventHandler 成员

    /// <summary>
    /// The argument is checked for the substrings 'client' and 'user', so one callback can ask for
    /// either list or both. Each requested list runs unpaged through DataClass.GetTable.
    /// </summary>
    public void RaiseCallbackEvent(string eventArgument)
    {
        DataTable dtClient = new DataTable();
        DataTable dtUser = new DataTable();
        if (eventArgument.IndexOf("client") != -1)
        {
            dtClient = DataClass.GetTable(sqlClient, arrClient);
        }
        if (eventArgument.IndexOf("user") != -1)
        {
            dtUser = DataClass.GetTable(sqlUser, arrUser);
        }

        // Every id is followed by a comma, clients first and then users. Two clients and one user
        // give 'a,b,c,'. A number found in both tables appears twice.
        for (int i = 0; i < dtClient.Rows.Count; i++)
        {
            Result += dtClient.Rows[i]["id"] + ",";
        }

        for (int i = 0; i < dtUser.Rows.Count; i++)
        {
            Result += dtUser.Rows[i]["id"] + ",";
        }


    }

    #endregion

    #region ICallbackEventHandler 成员

    /// <summary>
    /// Returns the string built by RaiseCallbackEvent. It stays empty when neither keyword appeared
    /// in the argument.
    /// </summary>
    public string GetCallbackResult()
    {
       return Result;
    }

    #endregion
}
