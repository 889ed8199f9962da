<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_linkman_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= title %></div>
<p>联系人已<%= avi %>成功。</p>
<p><a href="client_man_show.aspx?keyid=<%= Server.UrlEncode(keyid ?? "") %>">查看联系人</a> |
<a href="client_man_add.aspx?keyid=<%= Server.UrlEncode(keyid ?? "") %>">编辑联系人</a> |
<a href="client_man_add.aspx">继续添加</a> | <a href="client_man.aspx">返回列表</a></p>
</asp:Content>
