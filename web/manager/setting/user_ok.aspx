<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_user_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3><%= Server.HtmlEncode(title) %></h3>
<p>员工<%= Server.HtmlEncode(avi) %>成功！</p>
<p><a href='user_add.aspx?keyid=<%= Server.UrlEncode(keyid) %>'>编辑此员工</a> | <a href="user_add.aspx">继续添加</a> | <a href="../user/userMana.aspx">员工列表</a></p>
</asp:Content>
