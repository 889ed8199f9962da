<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_user_password" Title="修改密码" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p><a href="setting.aspx">个人资料</a> | <a href="password.aspx">修改密码</a></p>
<table class="form">
<tr><td>旧密码</td><td><asp:TextBox ID="txt_oldpass" runat="server" TextMode="Password" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox ID="txt_newpass" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认新密码</td><td><asp:TextBox ID="txt_passOK" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_submtit" runat="server" Text="修改密码" OnClick="bt_submtit_Click" /></td></tr>
</table>
</asp:Content>
