<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_desktop_know_show" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table class="tab"><tr><td><a href="know.aspx">全部</a>
<asp:Repeater ID="rp_title" runat="server"><ItemTemplate> | <a href='know.aspx?class=<%# Server.UrlEncode(Eval("ID") + "") %>'><%# Server.HtmlEncode(Eval("名称") + "") %></a></ItemTemplate></asp:Repeater>
| <a href="/manager/CRM/know_add.aspx?keyid=<%= HttpUtility.UrlEncode(Request["keyid"]) %>">编辑</a></td></tr></table>
<table class="form">
<tr><th colspan="2"><%# Server.HtmlEncode(dt.Rows[0]["know_02"] + "") %></th></tr>
<tr><td>发布者</td><td><%# Server.HtmlEncode(dt.Rows[0]["know_04"] + "") %></td></tr>
<tr><td>发布时间</td><td><%# dt.Rows[0]["know_03"] %></td></tr>
<tr><td>次数</td><td><%# dt.Rows[0]["know_06"] %></td></tr>
<tr><td>内容</td><td><%# dt.Rows[0]["know_05"] %></td></tr>
</table>
</asp:Content>
