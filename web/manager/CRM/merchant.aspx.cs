/*
 * Deletes the merchandise records named in a comma-separated delid value, then lists merchandise
 * through the PageGo1 pager. The list can be filtered by a keyword and is ordered by merchant_16
 * descending.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;
using cbClass;

public partial class manager_CRM_merchant : cbClass.manager
{
    protected Label l_tit;
    protected Repeater rp;
    protected control_pageGo PageGo1;

    protected void Page_Load(object sender, EventArgs e)
    {
        string delid = Request["delid"];
        if (delid != null)
        {
            string deleteSql = "delete from tbmerchant where merchant_01=@delid";
            
            // Trim(',') drops leading and trailing commas, so "7,9," becomes the ids 7 and 9. Each
            // id runs its own delete statement.
            string[] idarray = delid.Trim(',').Split(',');
            int deletecount = 0;
            for (int i = 0; i < idarray.Length; i++)
            {
                if (DataClass.ExecuteNonQuery(deleteSql, new object[][]{
                    new object[]{"delid",DbType.String,0,idarray[i]}
                }) > 0)
                {
                    deletecount++;
                }
            }
            // The success message shows only when at least one delete affected a row. Deleting
            // nothing stays silent.
            if (deletecount > 0)
            {
                staticClass.messBox(this,"删除成功");
            }

        }

        string strsql = "select merchant_01 as 编号,merchant_02 as 名称,merchant_06 as 型号,merchant_07 as 规格,merchant_04 as 分类,merchant_05 as 品牌 from tbmerchant";

        ArrayList ps = new ArrayList();
     
        if(Request["go"]!=null){
          // One @keyName pattern is tested against five columns. For example, go=red matches a row
          // whose name, category, brand, model or spec contains red.
          strsql+=" where (merchant_02 like @keyName or merchant_04 like @keyName or merchant_05 like @keyName or merchant_06 like @keyName or merchant_07 like @keyName)";
          ps.Add(new object[]{"keyName",DbType.String,0,"%"+Server.UrlDecode(Request["go"])+"%"});
        }
        // Sorting uses merchant_16, which is not among the listed columns.
        strsql += " order by merchant_16 desc";
        rp.DataSource = PageGo1.getData(strsql,ps);
        rp.DataBind();
    }
}
