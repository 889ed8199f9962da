<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_phrase_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="ok"><h3><%= title %>成功</h3>
<p><a href="phrase_add.aspx">继续添加</a> | <a href="phrase_add.aspx?keyid=<%= HttpUtility.UrlEncode(keyid ?? "") %>">重新<%= avi %></a> | <a href="phrase.aspx">返回短语列表</a></p></div>
</asp:Content>
