<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_note_note_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="ok"><h3><%= title %></h3>
<p id="sendText"><%= HttpUtility.HtmlEncode(Request["text"] ?? "") %></p>
<p><a href="note.aspx">继续<%= avi %></a> | <a href="note_money.aspx">查看余额</a></p></div>
</asp:Content>
