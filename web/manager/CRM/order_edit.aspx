<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_order_edit" Title="订单付款" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
string f(string c) { return dt.Rows.Count > 0 ? Server.HtmlEncode(dt.Rows[0][c].ToString()) : ""; }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">订单付款 <a href="order_show.aspx?keyid=<%= Server.UrlEncode(Request["keyid"] ?? "") %>">查看订单</a> <a href="order.aspx">订单列表</a></div>
<table class="list">
<tr><td>订单编号</td><td><%# f("order_02") %></td><td>客户名称</td><td><%# f("order_04") %></td></tr>
<tr><td>付款方式</td><td><select id="drop_11" name="drop_11"><asp:Literal ID="label_11" runat="server" /></select></td><td>发票类型</td><td><select id="drop_12" name="drop_12"><asp:Literal ID="label_12" runat="server" /></select></td></tr>
<tr><td>付款状态</td><td><select id="drop_14" disabled="disabled"><option>未付款</option><option>部分付款</option><option>已付款</option></select></td><td>收款帐户</td><td><asp:TextBox ID="order_13" runat="server" /></td></tr>
<tr><td>付款说明</td><td><asp:TextBox ID="order_16" runat="server" /></td><td>入款时间</td><td><asp:TextBox ID="order_17" runat="server" /></td></tr>
</table>
<table class="list"><tr><th>编号</th><th>产品名称</th><th>数量</th><th>定价</th><th>小计</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><%# h("编号") %></td><td><%# h("产品名称") %></td><td><%# h("数量") %></td><td><%# h("定价") %></td><td><%# h("小计") %></td></tr>
</ItemTemplate></asp:Repeater></table>
<p><asp:Label ID="statNum" runat="server" /></p>
<p><asp:Button ID="bt_save" runat="server" Text="保存付款" OnClick="bt_save_Click" /></p>
<asp:Label ID="l_option" runat="server" />
</asp:Content>
