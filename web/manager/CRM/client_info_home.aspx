<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_info_home" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">客户联系人 <a href="client_manAdd.aspx?keyid=<%= Server.UrlEncode(Request["keyid"]) %>">添加</a></div>
<table class="list" width="100%">
<tr><th>联系人</th><th>性别</th><th>职位</th><th>联系电话</th><th>联系手机</th><th>联系QQ</th><th>电子邮件</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate><tr>
<td><%# Server.HtmlEncode(Eval("联系人").ToString()) %></td><td><%# Server.HtmlEncode(Eval("性别").ToString()) %></td><td><%# Server.HtmlEncode(Eval("职位").ToString()) %></td><td><%# Server.HtmlEncode(Eval("联系电话").ToString()) %></td><td><%# Server.HtmlEncode(Eval("联系手机").ToString()) %></td><td><%# Server.HtmlEncode(Eval("联系QQ").ToString()) %></td><td><%# Server.HtmlEncode(Eval("电子邮件").ToString()) %></td>
<td><a href="client_manAdd.aspx?keyid=<%# Server.UrlEncode(Request["keyid"]) %>&amp;child=<%# Eval("编号") %>">编辑</a> <a href="client_info_home.aspx?keyid=<%# Server.UrlEncode(Request["keyid"]) %>&amp;delid=<%# Eval("编号") %>" onclick="return confirm('确定删除?')">删除</a></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
