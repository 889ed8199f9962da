<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_print_order_print" Title="打印销售明细" %>
<%@ Register Src="~/control/dropTree.ascx" TagName="dropTree" TagPrefix="uc1" %>
<%@ Register Assembly="CRM" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">打印销售明细 <a href="/manager/CRM/order_financing.aspx">销售明细</a> <a href="javascript:window.print()">打印</a></div>
<p>出售时间 <asp:TextBox ID="boxStart" runat="server" Width="80" /> 至 <asp:TextBox ID="boxEnd" runat="server" Width="80" />
分类 <uc1:dropTree ID="drop_sort" runat="server" TableName="tbmerchant_sort" ShowNull="true" /><asp:TextBox ID="boxSort" runat="server" style="display:none" />
品牌 <uc1:dropTree ID="drop_brand" runat="server" TableName="tbtype" TreeClass="09" ShowNull="true" /><asp:TextBox ID="boxBrand" runat="server" style="display:none" />
<input type="submit" value="查询" /></p>
<rsweb:ReportViewer ID="rv" runat="server" Width="100%" />
<script type="text/javascript">
boxOf('d_<%= drop_sort.UniqueID %>','<%= boxSort.ClientID %>');boxOf('d_<%= drop_brand.UniqueID %>','<%= boxBrand.ClientID %>');
</script>
</asp:Content>
