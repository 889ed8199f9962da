<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_order_xls" Title="导出销售明细" ResponseEncoding="gb2312" ContentType="text/html; charset=gb2312" %>
<%@ Register Src="~/control/dropTree.ascx" TagName="dropTree" TagPrefix="uc1" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">导出销售明细 <a href="order_financing.aspx">销售明细</a> <a href="order.aspx">订单列表</a></div>
<p>出售时间 <asp:TextBox ID="boxStart" runat="server" Width="80" /> 至 <asp:TextBox ID="boxEnd" runat="server" Width="80" />
分类 <uc1:dropTree ID="drop_sort" runat="server" TableName="tbmerchant_sort" ShowNull="true" /><asp:TextBox ID="boxSort" runat="server" style="display:none" />
品牌 <uc1:dropTree ID="drop_brand" runat="server" TableName="tbtype" TreeClass="09" ShowNull="true" /><asp:TextBox ID="boxBrand" runat="server" style="display:none" />
<asp:Button ID="bt" runat="server" Text="统计" OnClick="bt_Click" /> <asp:Button ID="bt_stat" runat="server" Text="导出Excel" OnClick="bt_stat_Click" /></p>
<asp:Panel ID="PanPrint" runat="server">
<table border="1" class="list" width="100%"><tr><th>流水号</th><th>产品名</th><th>数量</th><th>售价</th><th>金额</th><th>出售时间</th><th>销售人员</th><th>付款方式</th><th>入款时间</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><%# h("流水号") %></td><td><%# h("产品名") %></td><td><%# h("数量") %></td><td><%# h("售价") %></td><td><%# h("金额") %></td><td><%# h("出售时间") %></td><td><%# h("销售人员") %></td><td><%# h("付款方式") %></td><td><%# h("入款时间") %></td></tr>
</ItemTemplate></asp:Repeater>
<tr><td>合计</td><td></td><td><asp:Label ID="l_num" runat="server" /></td><td></td><td><asp:Label ID="l_price" runat="server" /></td><td colspan="4"></td></tr></table>
</asp:Panel>
<script type="text/javascript">
boxOf('d_<%= drop_sort.UniqueID %>','<%= boxSort.ClientID %>');boxOf('d_<%= drop_brand.UniqueID %>','<%= boxBrand.ClientID %>');
document.forms[0].acceptCharset="utf-8";
</script>
</asp:Content>
