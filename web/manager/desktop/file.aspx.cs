/*
 * Lists documents, newest first, after deleting any file IDs passed in a comma-separated delid
 * value. The list can be narrowed to one document type through class, which also becomes the page
 * heading, and by a keyword from go matched against file_02, file_06 and file_07. Conditions and
 * their parameters are collected side by side and handed to PageGo1 for binding to rp.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;

public partial class manager_desktop_file : cbClass.manager 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string strsql = "";
        //删除文章
        string delid = Request["delid"];//传递过来删除ID            
        if (delid != null)
        {
            strsql = "delete from tbfile where file_01=@delid";
            // ",3,4," becomes 3 and 4; each ID is deleted in its own statement.
            string[] strdelid = delid.Trim(',').Split(',');//去掉逗号以逗号否符串截取数组
            int num = 0;//记录删除总数
            for (int i = 0; i < strdelid.Length; i++)
            {
                object[][] arrdel = 
                {
                    new object[]{"delid",DbType.String,0,strdelid[i]}
                };
                if (DataClass.ExecuteNonQuery(strsql, arrdel) > 0)
                {
                    num += 1;//记录条数
                }
            }
            // Confirmation shows only when at least one ID matched a row.
            if (num > 0)
            {
                staticClass.messBox(this,"删除成功");
            }
        }
        
        //查询
        strsql = "select file_01 as 编号,file_02 as 文档名称,file_06 as 文档类型,file_03 as 发布时间,file_09 as 附件 from tbfile where file_01>0";
        ArrayList arr = new ArrayList();
        string drop_class = Request["class"];
        //菜单点击查询
        if (drop_class != null)
        {
            // HtmlEncode keeps the type name from being rendered as markup in the heading.
            l_tit.Text = Server.HtmlEncode(drop_class);
            strsql = strsql + " and file_06=@file_06";
            arr.Add(new object[]{"file_06",DbType.String,0,drop_class});
        }

        //搜索
        if (Request["go"] != null)
        {
            // One keyName parameter serves all three LIKE tests.
            strsql = strsql + " and (file_02 like @keyName or file_06 like @keyName or file_07 like @keyName)";
            // The keyword is URL-decoded and wrapped in % so it matches anywhere in the text.
            arr.Add(new object[] { "keyName", DbType.String, 0, "%" + Server.UrlDecode(Request["go"]) + "%" });
        }
        strsql = strsql + " order by file_01 desc";
        
        rp.DataSource = PageGo1.getData(strsql, arr);
        rp.DataBind();
    }     
}
