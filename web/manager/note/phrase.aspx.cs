/*
 * Lists stored SMS phrases newest first through PageGo1, after deleting any ids passed in delid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using cbClass;

public partial class manager_note_phrase : manager
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        string sql;

        string delid = Request["delid"];
        if (delid != null)
        {
            sql = "delete from tbphrase where phrase_01=@delid";
            int j = 0;

            string[] val;
            // delid may hold several comma-separated ids, so ',3,7,' deletes 3 and 7, each with
            // its own delete statement. The success box appears if at least one row was removed.
            val = delid.Trim(',').Split(',');
            for (int i = 0; i < val.Length; i++)
            {
                object[][] param =
                {
                    new object[]{"delid", DbType.String, 0, val[i]}
                };
                if (DataClass.ExecuteNonQuery(sql, param) > 0)
                    j++;
            }
            if (j > 0)
            {
                staticClass.messBox(this, "删除成功");
            }
        }

        string type = Request["type"];
        // phrase_01>0 keeps only positive ids. The Chinese aliases are the column names the bound
        // rows carry.
        sql = "select phrase_01 as 编号,phrase_02 as 短语内容 from tbphrase where phrase_01>0";
        sql += " order by phrase_01 desc";
        rp.DataSource = PageGo1.getData(sql);
        rp.DataBind();
    }
}
