<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="ASP.manager_CRM_order_financing" Title="销售明细" %>
<%@ Register Src="~/control/dropTree.ascx" TagName="dropTree" TagPrefix="uc1" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">销售明细 <a href="order_xls.aspx">导出Excel</a> <a href="/manager/print/order_print.aspx">打印</a> <a href="order_img.aspx">销售统计</a> <a href="order.aspx">订单列表</a></div>
<p>出售时间 <asp:TextBox ID="boxStart" runat="server" Width="80" /> 至 <asp:TextBox ID="boxEnd" runat="server" Width="80" />
分类 <uc1:dropTree ID="drop_sort" runat="server" TableName="tbmerchant_sort" ShowNull="true" /><asp:TextBox ID="boxSort" runat="server" style="display:none" />
品牌 <uc1:dropTree ID="drop_brand" runat="server" TableName="tbtype" TreeClass="09" ShowNull="true" /><asp:TextBox ID="boxBrand" runat="server" style="display:none" />
<input type="submit" value="查询" /></p>
<table class="list" width="100%"><tr><th>流水号</th><th>产品名</th><th>数量</th><th>售价</th><th>金额</th><th>出售时间</th><th>销售人员</th><th>付款方式</th><th>入款时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><a href="order_show.aspx?keyid=<%# h("编号") %>"><%# h("流水号") %></a></td><td><%# h("产品名") %></td><td><%# h("数量") %></td><td><%# h("售价") %></td><td><%# h("金额") %></td><td><%# h("出售时间") %></td><td><%# h("销售人员") %></td><td><%# h("付款方式") %></td><td><%# h("入款时间") %></td>
<td><a href="order_financing.aspx?delid=<%# h("编号") %>" onclick="return confirm('确定删除该订单及其明细?')">删除订单</a></td></tr>
</ItemTemplate></asp:Repeater>
<tr><td>合计</td><td></td><td><asp:Label ID="l_num" runat="server" /></td><td></td><td><asp:Label ID="l_price" runat="server" /></td><td colspan="5"></td></tr></table>
<uc1:pageGo ID="PageGo1" runat="server" />
<script type="text/javascript">
boxOf('d_<%= drop_sort.UniqueID %>','<%= boxSort.ClientID %>');boxOf('d_<%= drop_brand.UniqueID %>','<%= boxBrand.ClientID %>');
</script>
</asp:Content>
