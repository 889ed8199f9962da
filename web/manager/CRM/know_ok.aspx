<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_know_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3><%= title %>成功</h3>
<p><a href="/manager/desktop/know_show.aspx?keyid=<%= HttpUtility.UrlEncode(keyid) %>">查看知识</a> |
<a href="know_add.aspx?keyid=<%= HttpUtility.UrlEncode(keyid) %>">编辑知识</a> |
<a href="know_add.aspx">继续添加</a> | <a href="/manager/desktop/know.aspx">知识列表</a></p>
</asp:Content>
