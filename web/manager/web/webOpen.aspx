<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_web_webOpen" Title="接口登录" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p>接口登录 ...</p>
</asp:Content>
