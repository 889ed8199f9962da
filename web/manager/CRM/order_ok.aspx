<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_order_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= title %></div>
<p><%= avi %>订单成功!
<a href="order_show.aspx?keyid=<%= Server.UrlEncode(keyid ?? "") %>">查看该订单</a> |
<a href="order_add.aspx?keyid=<%= Server.UrlEncode(keyid ?? "") %>">继续编辑</a> |
<a href="order_add.aspx">继续添加</a> | <a href="order.aspx">订单列表</a></p>
</asp:Content>
