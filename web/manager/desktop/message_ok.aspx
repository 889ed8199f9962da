<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_desktop_mess_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3><%= title %>成功</h3>
<p><a href="message_show.aspx?keyid=<%= HttpUtility.UrlEncode(keyid) %>">查看通知</a> |
<a href="message_add.aspx?keyid=<%= HttpUtility.UrlEncode(keyid) %>">编辑通知</a> |
<a href="message_add.aspx">继续发布</a> | <a href="message.aspx?read=my">我发布的通知</a></p>
</asp:Content>
