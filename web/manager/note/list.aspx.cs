/*
 * Lists phrases from tbphrase that contain the search text, when the request's type is dxdy. The
 * rows come newest first through PageGo1 and are bound to rp. Any other type keeps the default
 * title and binds nothing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using cbClass;

public partial class manager_note_list : manager
{
    protected string title = "客户名称";
    protected void Page_Load(object sender, System.EventArgs e)
    {
        string type = Request["type"];
        string sql = null;
        if (type == "dxdy")
        {
            title = "短信短语";
            sql = "select phrase_01 as nid,phrase_02 as name,phrase_02 as netname  from tbphrase where phrase_02 like @keyName";
        }
        Title = title;
        PageGo1.Style = 2;
        if (sql != null)
        {
            // The search text is wrapped in % on both sides, so this is a contains-match rather
            // than a prefix match.
            object[][] param =
            {
                new object[]{"keyName", DbType.String, 0, "%" + txtsear.Text.Trim() + "%"}
            };

            sql += " order by phrase_01 desc";
            DataTable dt = PageGo1.getData(sql, param);
            // An odd, nonzero row count gets one blank row appended so the count becomes even. For
            // example, 5 rows become 6, and an empty result stays empty.
            if (dt.Rows.Count > 0 && dt.Rows.Count % 2 != 0)
            {
                dt.Rows.Add(new object[] { });
            }
            rp.DataSource = dt;
            rp.DataBind();
        }

    }
}
