/*
 * Prints one client's details: on first load it reads the client id from the query string, looks
 * up the client's name and stores the name and id in text boxes. On every request bind then reads
 * the id back from txtid, loads the full client row with its region and hands it to the local
 * report viewer. Postbacks keep working without the query string because the id survives in txtid.
 */
using System;
using System.Data;
using System.Web.SessionState;
using cbClass;

public partial class manager_print_client_print : manager, IRequiresSessionState
{
    #region 页面 加载
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            int keyid = 0;
            // TryParse leaves keyid at 0 for a missing or non-numeric value such as "abc", so the
            // keyid > 0 check skips the lookup.
            int.TryParse(Request["keyid"], out keyid);
            if (keyid > 0)
            {
                string SQL = "select client_02 from tbclient where client_01=" + keyid;
                object name = DataClass.ExecuteScalar(SQL);
                // When the lookup returns null, txtid stays empty and bind draws no report.
                if (name != null)
                {
                    txtName.Text = name.ToString();
                    txtid.Text = keyid.ToString();

                }
            }
        }
        // Runs on postbacks too, after txtid has been filled on the first load.
        bind();

    }
    #endregion

    #region 数据
    private void bind()
    {
        int keyid = 0;
        int.TryParse(txtid.Text, out keyid);
        if (keyid > 0)
        {
            // The left join keeps the client row when no city matches, with 所在地区 then null.
            string SQL = @"select a.client_01 as 编号,client_02 as 姓名,city_02 as 所在地区
,client_101 as 公司名称
,client_09 as 职务
,client_15 as 归属业务员
,client_102 as 助记名称
,client_04 as 电话
,client_14 as 客户类型
,client_104 as 客户种类
,client_10 as 手机
,client_03 as 性别
,client_105 as 主营行业
,client_05 as 传真
,client_06 as 联系地址
,client_106 as 客户阶段
,client_11 as 邮编
,client_07 as 电子邮件
,client_107 as 客户来源
,client_12 as QQ号
,client_08 as 网址
,client_108 as 备注
 from tbclient a left join tbcity b on a.city_01=b.city_01 where a.client_01=" + keyid;

            DataTable dt = DataClass.GetTable(SQL);
            // Removing the first source before adding lets the new table replace it rather than
            // pile up on each postback.
            if (rv.LocalReport.DataSources.Count > 0)
            {
                rv.LocalReport.DataSources.RemoveAt(0);
            }
            // The name dSet_order_tbclient must match the dataset name used inside
            // Report_client.rdlc.
            rv.LocalReport.DataSources.Add(new Microsoft.Reporting.WebForms.ReportDataSource("dSet_order_tbclient", dt));
            rv.LocalReport.ReportPath = Server.MapPath("Report_client.rdlc");
        }
    }
    #endregion


}
