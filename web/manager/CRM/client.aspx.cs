/*
 * Handles the client list page: it first deletes any clients named in the comma-separated delid
 * request value, then binds the client type list to rp_title. It then builds a client query joined
 * to city names, optionally narrowed by the class and go request values. PageGo1 runs that query
 * with its parameters and returns one page of rows for rp.
 */
using System;
using System.Data;
using System.Collections;
using cbClass;

public partial class manager_CRM_client : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //删除
        string delid = Request["delid"];
        if (delid != null)
        {
            string cmdstr = "delete from tbclient where client_01=@delid";
            // Trimming commas first means "5,7," yields ["5","7"]; each ID is deleted with its own
            // command.
            string[] ids = delid.Trim(',').Split(',');
            int deln = 0;
            for (int j = 0; j < ids.Length; j++)
            {
                object[][] parameter = new object[][]{
                    new object[] { "delid", DbType.String,0,ids[j]}	
                };
                if (DataClass.ExecuteNonQuery(cmdstr, parameter) > 0) { deln++; }
            }
            // The message appears when at least one row was removed, even if other IDs matched
            // nothing.
            if (deln>0) { cbClass.staticClass.messBox(this, "删除成功");}
        }
        string sqlstr = "select type_01 as ID,type_02 as 名称 from tbtype where type_01 like '03%'";
        DataTable dt = DataClass.GetTable(sqlstr);

        // The guard keeps RemoveAt from throwing when no 03 types exist.
        if (dt.Rows.Count > 0) 
        {
            dt.Rows.RemoveAt(0); 
        }
        
        rp_title.DataSource = dt;
        rp_title.DataBind();
        // The always-true "client_01>0" clause lets each filter below be appended with a plain
        // "and".
        sqlstr = "select client_01 as 编号,client_102 as 助记,client_101 as 公司,client_02 as 联系人,city_02 as 地区,client_14 as 类型,client_104 as 级别,client_106 as 阶段,client_15 as 归属,client_13 as 录入时间 from tbclient a left join tbcity b on a.city_01=b.city_01" + " where a.client_01>0";  
        ArrayList pars = new ArrayList();
        string clientKind = Request["class"];
        // The class value is URL-decoded once for both uses: HTML-encoded for the title label and
        // matched exactly against client_104.
        if (clientKind != null) { l_tit.Text = Server.HtmlEncode(Server.UrlDecode(clientKind)); sqlstr += " and client_104 = @client_104"; pars.Add(new object[] { "client_104", DbType.String, 0, Server.UrlDecode(clientKind) }); }
        if (Request["go"]!=null)
        {
            // One keyName parameter is reused across nine columns; the value is wrapped in % so
            // the keyword matches anywhere in any of them.
            sqlstr += " and (client_102 like @keyName or client_101 like @keyName or client_02 like @keyName or client_04 like @keyName or client_06 like @keyName or client_10 like @keyName or client_104 like @keyName or client_105 like @keyName or city_02 like @keyName)";
            pars.Add(new object[] { "keyName", DbType.String, 0, "%" + Server.UrlDecode(Request["go"])+ "%" });
        }
        sqlstr += " order by client_01 desc";
        rp.DataSource = PageGo1.getData(sqlstr, pars);
        rp.DataBind();
    }
}
