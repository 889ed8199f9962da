<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_child_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= Title %></div>
<p><%= Server.HtmlEncode(Request["title"] ?? "") %>。</p>
<p><a href="javascript:history.go(-2)">返回</a> | <a href="/manager/CRM/client.aspx">客户列表</a></p>
<script type="text/javascript">if (window.opener) { try { opener.location.reload(); } catch (e) { } }</script>
</asp:Content>
