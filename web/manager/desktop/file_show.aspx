<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_desktop_file_show" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p><a href="file.aspx">文档列表</a> | <a href="file_add.aspx?keyid=<%= HttpUtility.UrlEncode(Request["keyid"]) %>">编辑</a></p>
<table class="form">
<tr><th colspan="2"><%# Server.HtmlEncode(dt.Rows[0]["file_02"] + "") %></th></tr>
<tr><td>文档类型</td><td><%# Server.HtmlEncode(dt.Rows[0]["file_06"] + "") %></td></tr>
<tr><td>发布日期</td><td><%# dt.Rows[0]["file_04"] is DateTime ? ((DateTime)dt.Rows[0]["file_04"]).ToString("yyyy-MM-dd") : dt.Rows[0]["file_04"] %></td></tr>
<tr><td>发布者</td><td><%# Server.HtmlEncode(dt.Rows[0]["file_05"] + "") %></td></tr>
<tr><td>下载次数</td><td><%# dt.Rows[0]["file_08"] %></td></tr>
<tr><td>添加时间</td><td><%# dt.Rows[0]["file_03"] %></td></tr>
<tr><td>附件</td><td><%# (dt.Rows[0]["file_09"] + "") != "" ? "<a href='" + Server.HtmlEncode(dt.Rows[0]["file_09"] + "") + "' target='_blank'>下载附件</a>" : "无" %></td></tr>
<tr><td>内容</td><td><%# dt.Rows[0]["file_07"] %></td></tr>
</table>
</asp:Content>
