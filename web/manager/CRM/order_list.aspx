<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="ASP.manager_CRM_order_list" Title="订单明细" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">订单明细 <a href="order_show.aspx?keyid=<%= Server.UrlEncode(Request["keyid"] ?? "") %>">查看订单</a> <a href="order.aspx">订单列表</a></div>
<table class="list"><tr><th>编号</th><th>产品名称</th><th>数量</th><th>定价</th><th>小计</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><%# h("编号") %></td><td><%# h("产品名称") %></td><td><%# h("数量") %></td><td><%# h("定价") %></td><td><%# h("小计") %></td></tr>
</ItemTemplate></asp:Repeater></table>
<p>数量：<%= dt_child.Compute("sum(数量)", "") %> &nbsp; 合计：<%= dt_child.Compute("sum(小计)", "") %>
<asp:Button ID="Button1" runat="server" Text="刷新" OnClick="Button1_Click" /></p>
</asp:Content>
