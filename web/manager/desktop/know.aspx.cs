/*
 * Lists knowledge entries from tbknow with their type names, after first deleting any ids passed
 * in delid. It also binds the category list and narrows the entry list by an optional class code
 * and a keyword, then hands the final SQL and its parameters to PageGo1 for paging.
 */
using System;
using System.Data;
using System.Collections;
using cbClass;
using System.Web.Profile;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class manager_desktop_know : manager
{
    protected void Page_Load(object sender, EventArgs e) {
        string sql;
        string delid = Request["delid"];
        if (delid != null)
        {
            //首先删除
            sql = "delete from tbknow where know_01=@delid";
            // Trim drops leading or trailing commas, so "3,5," gives two ids; each id is deleted
            // on its own, and i counts the deletes that removed a row.
            string[] arr = delid.Trim(',').Split(',');
            int i = 0;
            for (int j = 0; j < arr.Length; j++)
            {
                if (DataClass.ExecuteNonQuery(sql, new object[][]{
                    new object[]{"delid",DbType.String,0,arr[j]}
                }) > 0)
                {
                    i++;
                }
            }
            if (i > 0)
            {
                staticClass.messBox(this, "删除成功");
            }
        }
        //绑定栏目
        sql = "select type_01 as ID,type_02 as 名称 from tbtype where type_01 like '02%'";
        DataTable dt = DataClass.GetTable(sql);
        if (dt.Rows.Count > 0)
        {
            // The first row of the code-02 category query is dropped before the titles are bound.
            dt.Rows.RemoveAt(0);
        }
        rp_title.DataSource = dt;
        rp_title.DataBind();
        //绑定知识列表
        sql = "select know_01 as 编号,know_02 as 信息名称,type_02 as 信息类型,know_03 as 发布时间 from tbknow a left join tbtype b on a.type_01=b.type_01 where know_01>0";
        ArrayList myArrayList = new ArrayList();
        string type = Request["class"];
        if (type != null)
        {
            sql += " and a.type_01=@type_01";
            myArrayList.Add(new object[] { "type_01", DbType.String, 0, type });
        }
        if (Request["go"] != null)
        {
            sql += " and (know_02 like @keyName or type_02 like @keyName or know_05 like @keyName)";
            myArrayList.Add(new object[] { "keyName", DbType.String, 0, "%" + Server.UrlDecode(Request["go"]) + "%" });
        }
        sql += " order by know_01 desc";
        rp.DataSource = PageGo1.getData(sql, myArrayList);
        rp.DataBind();
    }
}
