/*
 * Shows one knowledge entry chosen by keyid beside a category menu built from tbtype rows whose
 * type_01 starts with 02, minus the first returned row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;

public partial class manager_desktop_know_show : cbClass.manager
{
    protected DataTable dt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        string keyid = Request["keyid"];
        string strclass = "select type_01 as ID,type_02 as 名称 from tbtype where type_01 like '02%'";
        DataTable dtclass = DataClass.GetTable(strclass);
        // The guard avoids an exception when no category rows come back.
        if (dtclass.Rows.Count > 0)
        {
            dtclass.Rows.RemoveAt(0);
        }
        rp_title.DataSource = dtclass;
        rp_title.DataBind();//菜单

        // Without keyid, dt stays an empty table and only the menu is bound.
        if (keyid != null)
        {
            string strsql = "select * from tbknow where know_01=@know_01";
            object[][] arr = 
            {
                new object[]{"know_01",DbType.String,0,keyid}
            };
            dt = DataClass.GetTable(strsql, arr);
            // Page.DataBind runs only when the entry exists, so bindings that read dt always have
            // a row.
            if (dt.Rows.Count > 0)
            {
                Page.DataBind();
            }
        }
    }
}
