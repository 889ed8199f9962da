/*
 * Serves a lookup list whose source is picked by the type query value: clients, contacts, products
 * or salespeople. Every query aliases its columns to nid, name and netname so that one repeater
 * template fits all four. The search runs in Page_Load on every request, postbacks included, which
 * is why bt_search_Click is empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class manager_CRM_client_list : cbClass.manager
{
    protected string title = "客户名称";
    protected void Page_Load(object sender, EventArgs e)
    {
        string type=Request["type"];
        string sql=null;
        // An unknown or missing type leaves sql null, so nothing is bound and the default title
        // stays.
        if (type=="khm")
        {
            sql = "select client_01 as nid,client_02 as name,client_101 as netname from tbclient where client_02 like @keyName";
        }
        else if (type == "lxr")
        {
            title = "联系人";
            sql = "select client_linkMan_01 as nid,client_linkMan_03 as name,client_linkMan_03 as netname  from tbclient_linkMan where client_linkMan_03 like @keyName";
        }
        else if (type == "cp")
        {
            title = "产品列表";
            sql = "select merchant_01 as nid,merchant_10 as name,merchant_02 as netname from tbmerchant where merchant_02 like @keyName";
        }else if (type == "xsr")
        {
            title = "销售人员";
            sql = "select user_01 as nid,user_03 as name,user_03 as netname  from tbuser where user_03 like @keyName";
        }
        Title=title;
        PageGo1.Style=2;
        if (sql != null)
        {
            // The search text is wrapped in % for a contains match, so an empty box matches every
            // row.
            object[][] param = new object[][]{
                new object[]{"keyName",DbType.String,0,"%"+txtsear.Text.Trim()+"%"}
             };
            DataTable dt=PageGo1.getData(sql, param);
            // Pads an odd row count with one blank row, for example 5 rows become 6. An empty
            // result stays empty.
            if (dt.Rows.Count > 0 && dt.Rows.Count % 2 != 0)
            {
                dt.Rows.Add();
            }
            rp.DataSource = dt;
            rp.DataBind();

        }
    }
    protected void bt_search_Click(object sender, EventArgs e)
    {

    }
}
