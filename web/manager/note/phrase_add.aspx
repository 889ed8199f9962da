<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_note_phrase_add" Title="短语" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="nav">短信：<a href="phrase.aspx">短语</a> &gt; <asp:Label ID="l_tit" runat="server" Text="添加短语" /></div>
<table class="list">
<tr><td>短语内容</td><td><asp:TextBox ID="phrase_02" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_save" runat="server" Text="添加短语" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
