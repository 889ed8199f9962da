<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_web_webIndex" Title="企业网站管理" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p>企业网站管理 ...</p>
</asp:Content>
