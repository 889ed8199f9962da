<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_note_note_money" Title="短信余额" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="nav">短信：<a href="note.aspx">发送短信</a> | <a href="phrase.aspx">短语</a> | <a href="note_money.aspx">余额</a></div>
<p>短信账户余额：<span id="money"><%= money %></span></p>
</asp:Content>
