<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_note_adviser" Title="短信顾问" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="nav">短信：<a href="note.aspx">发送短信</a> | <a href="phrase.aspx">短语</a> | <a href="note_money.aspx">余额</a></div>
<h3>短信顾问</h3>
<p>短信通过接口设置中选定的通道发送，账户与通道请在 <a href="/manager/setting/interface.aspx">接口设置</a> 中填写。</p>
</asp:Content>
