<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_web_shangChance" Title="商机" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p>商机 ...</p>
</asp:Content>
