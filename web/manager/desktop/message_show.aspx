<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_desktop_message_show" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p><a href="message.aspx">通知列表</a> | <a href="message_add.aspx?keyid=<%= HttpUtility.UrlEncode(Request["keyid"]) %>">编辑</a></p>
<table class="form">
<tr><th colspan="2"><%# Server.HtmlEncode(dt.Rows[0]["message_02"] + "") %></th></tr>
<tr><td>通知类型</td><td><%# Server.HtmlEncode(dt.Rows[0]["message_03"] + "") %></td></tr>
<tr><td>发布人</td><td><%# Server.HtmlEncode(dt.Rows[0]["message_04"] + "") %></td></tr>
<tr><td>时间</td><td><%# dt.Rows[0]["message_05"] %></td></tr>
<tr><td>附件</td><td><%# (dt.Rows[0]["message_10"] + "") != "" ? "<a href='" + Server.HtmlEncode(dt.Rows[0]["message_10"] + "") + "' target='_blank'>下载附件</a>" : "无" %></td></tr>
<tr><td>内容</td><td><%# dt.Rows[0]["message_09"] %></td></tr>
</table>
</asp:Content>
