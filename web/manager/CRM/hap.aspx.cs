/*
 * Deletes the opportunity records named in a comma-separated delid value, then lists opportunities
 * through the PageGo1 pager. The list can be filtered by a keyword and is ordered by hap_03
 * descending.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;
using cbClass;

public partial class manager_CRM_hap : cbClass.manager
{
    protected Label l_tit;
    protected Repeater rp;
    protected control_pageGo PageGo1;

    protected void Page_Load(object sender, EventArgs e)
    {
        string delid = Request["delid"];
        if (delid != null)
        {
            string deleteSql = "delete from tbhap where hap_01=@delid";
            
            // Trim(',') drops leading and trailing commas, so "3,5," becomes the ids 3 and 5. Each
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
            // The message appears only if at least one row was removed, so a delid that removes
            // nothing shows no message.
            if (deletecount > 0)
            {
                staticClass.messBox(this,"删除成功");
            }

        }

        string strsql = "select hap_01 as 编号,hap_02 as 机会主题,hap_13 as 阶段,hap_15 as 来源,hap_16 as 状态,hap_09 as 发现时间,hap_14 as 可能性,hap_04 as 负责人,hap_07 as 客户 from tbhap";

        ArrayList ps = new ArrayList();
     
        if(Request["go"]!=null){
          // One @keyName pattern is tested against six columns. For example, go=abc matches any
          // row with abc anywhere in one of them.
          strsql+=" where (hap_02 like @keyName or hap_13 like @keyName or hap_15 like @keyName or hap_16 like @keyName or hap_04 like @keyName or hap_07 like @keyName)";
          ps.Add(new object[]{"keyName",DbType.String,0,"%"+Server.UrlDecode(Request["go"])+"%"});
        }
        // Sorting uses hap_03, which is not among the listed columns.
        strsql += " order by hap_03 desc";
        rp.DataSource = PageGo1.getData(strsql,ps);
        rp.DataBind();
    }
}
