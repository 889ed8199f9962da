<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_order_editok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= title %></div>
<p>付款信息已保存!
<a href="order_show.aspx?keyid=<%= Server.UrlEncode(keyid ?? "") %>">查看该订单</a> |
<a href="order_edit.aspx?keyid=<%= Server.UrlEncode(keyid ?? "") %>">继续编辑</a> | <a href="order.aspx">订单列表</a></p>
</asp:Content>
