<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="ASP.manager_CRM_client_info_lx" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">联系记录 <a href="client_linkLogAdd.aspx?keyid=<%= Server.UrlEncode(Request["keyid"]) %>">添加</a></div>
<table class="list" width="100%">
<tr><th>主题</th><th>方式</th><th>类别</th><th>执行人</th><th>联系时间</th><th>联系描述</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate><tr>
<td><%# Server.HtmlEncode(Eval("主题").ToString()) %></td><td><%# Server.HtmlEncode(Eval("方式").ToString()) %></td><td><%# Server.HtmlEncode(Eval("类别").ToString()) %></td><td><%# Server.HtmlEncode(Eval("执行人").ToString()) %></td><td><%# Server.HtmlEncode(Eval("联系时间").ToString()) %></td><td><%# Server.HtmlEncode(Eval("联系描述").ToString()) %></td>
<td><a href="client_linkLogAdd.aspx?keyid=<%# Server.UrlEncode(Request["keyid"]) %>&amp;child=<%# Eval("编号") %>">编辑</a> <a href="client_info_lx.aspx?keyid=<%# Server.UrlEncode(Request["keyid"]) %>&amp;delid=<%# Eval("编号") %>" onclick="return confirm('确定删除?')">删除</a></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
