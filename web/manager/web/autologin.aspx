<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_web_autologin" Title="门户登录" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p>门户登录 ...</p>
</asp:Content>
