<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="ASP.manager_CRM_merchant_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= title %></div>
<p><%= avi %>产品成功! 
<a href="merchant_add.aspx?keyid=<%= Server.UrlEncode(keyid ?? "") %>">查看/编辑该产品</a> |
<a href="merchant_add.aspx">继续添加</a> | <a href="merchant.aspx">产品列表</a></p>
</asp:Content>
