<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_desktop_file_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3><%= title %>成功</h3>
<p><a href="file_show.aspx?keyid=<%= HttpUtility.UrlEncode(keyid) %>">查看文档</a> |
<a href="file_add.aspx?keyid=<%= HttpUtility.UrlEncode(keyid) %>">编辑文档</a> |
<a href="file_add.aspx">继续添加</a> | <a href="file.aspx">文档列表</a></p>
</asp:Content>
