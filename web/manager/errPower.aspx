<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_errPower" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table class="list" style="margin:60px auto;width:360px">
<tr><th>没有权限</th></tr>
<tr><td>对不起，您没有访问此页面的权限。请与管理员联系。</td></tr>
<tr><td style="text-align:center"><a href="javascript:history.back()">返回</a> | <a href="/index.aspx">我的桌面</a></td></tr>
</table>
</asp:Content>
