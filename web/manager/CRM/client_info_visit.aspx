<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_info_visit" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">客户回访 <a href="client_callAdd.aspx?keyid=<%= Server.UrlEncode(Request["keyid"]) %>">添加</a></div>
<table class="list" width="100%">
<tr><th>联系人</th><th>联系主题</th><th>回访方式</th><th>处理人</th><th>状态</th><th>联系时间</th><th>处理时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate><tr>
<td><%# Server.HtmlEncode(Eval("联系人").ToString()) %></td><td><%# Server.HtmlEncode(Eval("联系主题").ToString()) %></td><td><%# Server.HtmlEncode(Eval("回访方式").ToString()) %></td><td><%# Server.HtmlEncode(Eval("处理人").ToString()) %></td><td><%# Server.HtmlEncode(Eval("状态").ToString()) %></td><td><%# Server.HtmlEncode(Eval("联系时间").ToString()) %></td><td><%# Server.HtmlEncode(Eval("处理时间").ToString()) %></td>
<td><a href="client_callAdd.aspx?keyid=<%# Server.UrlEncode(Request["keyid"]) %>&amp;child=<%# Eval("编号") %>">编辑</a> <a href="client_info_visit.aspx?keyid=<%# Server.UrlEncode(Request["keyid"]) %>&amp;delid=<%# Eval("编号") %>" onclick="return confirm('确定删除?')">删除</a></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
