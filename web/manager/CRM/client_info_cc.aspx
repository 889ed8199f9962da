<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_info_cc" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">合同 <a href="client_pactAdd.aspx?keyid=<%= Server.UrlEncode(Request["keyid"]) %>">添加</a></div>
<table class="list" width="100%">
<tr><th>合同编号</th><th>合同分类</th><th>合同名称</th><th>用户名称</th><th>签约人</th><th>签约时间</th><th>录入人</th><th>录入时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate><tr>
<td><%# Server.HtmlEncode(Eval("合同编号").ToString()) %></td><td><%# Server.HtmlEncode(Eval("合同分类").ToString()) %></td><td><%# Server.HtmlEncode(Eval("合同名称").ToString()) %></td><td><%# Server.HtmlEncode(Eval("用户名称").ToString()) %></td><td><%# Server.HtmlEncode(Eval("签约人").ToString()) %></td><td><%# Server.HtmlEncode(Eval("签约时间").ToString()) %></td><td><%# Server.HtmlEncode(Eval("录入人").ToString()) %></td><td><%# Server.HtmlEncode(Eval("录入时间").ToString()) %></td>
<td><a href="client_pactAdd.aspx?keyid=<%# Server.UrlEncode(Request["keyid"]) %>&amp;child=<%# Eval("编号") %>">编辑</a> <a href="client_info_cc.aspx?keyid=<%# Server.UrlEncode(Request["keyid"]) %>&amp;delid=<%# Eval("编号") %>" onclick="return confirm('确定删除?')">删除</a></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
