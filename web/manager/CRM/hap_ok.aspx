<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_hap_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= title %></div>
<p>机会已<%= avi %>成功。</p>
<p><a href="hap_show.aspx?keyid=<%= Server.UrlEncode(keyid ?? "") %>">查看机会</a> |
<a href="hap_add.aspx?keyid=<%= Server.UrlEncode(keyid ?? "") %>">编辑机会</a> |
<a href="hap_add.aspx">继续添加</a> | <a href="hap.aspx">返回列表</a></p>
</asp:Content>
