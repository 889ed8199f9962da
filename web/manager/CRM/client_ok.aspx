<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= title %></div>
<p><%= avi %>客户成功!</p>
<p><% if (!string.IsNullOrEmpty(keyid)) { %><a href="client_show.aspx?keyid=<%= Server.UrlEncode(keyid) %>">查看该客户</a> |
<a href="order_userAdd.aspx?keyid=<%= Server.UrlEncode(keyid) %>">继续编辑</a> |<% } %>
<a href="order_userAdd.aspx">添加新客户</a> | <a href="client.aspx">返回客户列表</a></p>
</asp:Content>
