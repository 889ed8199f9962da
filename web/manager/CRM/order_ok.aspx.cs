/*
 * Sets the title and order id for the page shown after an order is saved. An empty keyid is
 * treated as a new order and resolved to the largest order_01 in tborder; a non-empty keyid is
 * treated as an edit.
 */
using System;
using System.Data.OleDb;
using cbClass;
    
public partial class manager_CRM_order_ok : cbClass.manager
{
    protected string keyid;
    protected string title = "";
    protected string avi = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        if (keyid != null)
        {
            if (keyid.Length > 0)
            {
                title = "编辑订单";
            }
            else
            {
                title = "添加订单";
                //获取最后一条编号
                Object obj = cbClass.DataClass.ExecuteScalar("select top 1 order_01 from tborder order by order_01 desc");
                // With an empty tborder the scalar is null, so keyid stays an empty string.
                if (obj != null)
                {
                    keyid = obj.ToString();
                }
            }
        }
        this.Title = title;
        if (title.Length > 2)
        {
            // Two characters are taken only when the title is longer than two, for example "编辑订单"
            // gives "编辑".
            avi = title.Substring(0, 2);
        }
    }
}
