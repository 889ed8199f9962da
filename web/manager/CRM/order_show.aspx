<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_order_show" Title="订单" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
string f(string c) { return dt.Rows.Count > 0 ? Server.HtmlEncode(dt.Rows[0][c].ToString()) : ""; }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<% string k = Server.UrlEncode(Request["keyid"] ?? ""); %>
<div class="title"><asp:Label ID="l_tit" runat="server" Text="订单" /> <a href="order_add.aspx?keyid=<%= k %>">编辑</a> <a href="order_edit.aspx?keyid=<%= k %>">付款</a> <a href="order_list.aspx?keyid=<%= k %>">明细</a> <a href="order.aspx">订单列表</a></div>
<table class="list">
<tr><td>订单编号</td><td><%# f("order_02") %></td><td>订单主题</td><td><%# f("order_03") %></td></tr>
<tr><td>客户名称</td><td><%# f("order_04") %></td><td>联系人</td><td><%# f("order_05") %></td></tr>
<tr><td>联系电话</td><td><%# f("order_06") %></td><td>出售时间</td><td><%# f("order_07") %></td></tr>
<tr><td>销售人员</td><td><%# f("order_08") %></td><td>送货地址</td><td><%# f("order_09") %></td></tr>
<tr><td>备注</td><td><%# f("order_10") %></td><td>付款金额</td><td><%# f("order_15") %></td></tr>
<tr><td>付款方式</td><td><%# f("order_11") %></td><td>发票类型</td><td><%# f("order_12") %></td></tr>
<tr><td>付款状态</td><td><%# f("order_14") %></td><td>收款帐户</td><td><%# f("order_13") %></td></tr>
<tr><td>付款说明</td><td><%# f("order_16") %></td><td>入款时间</td><td><%# f("order_17") %></td></tr>
</table>
<table class="list"><tr><th>编号</th><th>产品名称</th><th>数量</th><th>定价</th><th>小计</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><%# h("编号") %></td><td><%# h("产品名称") %></td><td><%# h("数量") %></td><td><%# h("定价") %></td><td><%# h("小计") %></td></tr>
</ItemTemplate></asp:Repeater></table>
<p><asp:Label ID="statNum" runat="server" /></p>
</asp:Content>
