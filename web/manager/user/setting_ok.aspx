<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_setting_ok" Title="个人资料" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>个人资料保存成功！</h3>
<p><a href="setting.aspx">个人资料</a> | <a href="password.aspx">修改密码</a></p>
</asp:Content>
