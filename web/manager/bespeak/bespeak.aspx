<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_bespeak_bespeak" Title="预约" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>预约</h3>
<p>预约服务请联系服务商。</p>
</asp:Content>
