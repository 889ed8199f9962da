<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_info_yw" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">订单 <a href="order_add.aspx?clientid=<%= Server.UrlEncode(Request["keyid"]) %>">添加</a></div>
<table class="list" width="100%">
<tr><th>流水号</th><th>主题</th><th>客户名</th><th>联系人</th><th>联系电话</th><th>付款</th><th>出售时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate><tr>
<td><%# Server.HtmlEncode(Eval("流水号").ToString()) %></td><td><%# Server.HtmlEncode(Eval("主题").ToString()) %></td><td><%# Server.HtmlEncode(Eval("客户名").ToString()) %></td><td><%# Server.HtmlEncode(Eval("联系人").ToString()) %></td><td><%# Server.HtmlEncode(Eval("联系电话").ToString()) %></td><td><%# Server.HtmlEncode(Eval("付款").ToString()) %></td><td><%# Server.HtmlEncode(Eval("出售时间").ToString()) %></td>
<td><a href="order_show.aspx?keyid=<%# Eval("编号") %>">查看</a> <a href="order_add.aspx?keyid=<%# Eval("编号") %>&amp;clientid=<%# Server.UrlEncode(Request["keyid"]) %>">编辑</a> <a href="client_info_yw.aspx?keyid=<%# Server.UrlEncode(Request["keyid"]) %>&amp;delid=<%# Eval("编号") %>" onclick="return confirm('确定删除?')">删除</a></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
