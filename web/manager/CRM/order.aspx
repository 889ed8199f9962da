<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_order" Title="订单列表" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">订单列表 <a href="order_add.aspx">添加订单</a> <a href="order_financing.aspx">销售明细</a> <a href="order_xls.aspx">导出</a> <a href="order_img.aspx">销售统计</a> <a href="/manager/print/order_print.aspx">打印</a>
 查找: <input type="text" id="key" value="<%= Server.HtmlEncode(Request["go"] ?? "") %>" />
 <input type="button" value="查找" onclick="location.href='order.aspx?go='+encodeURIComponent(document.getElementById('key').value)" /></div>
<table class="list" width="100%">
<tr><th>编号</th><th>流水号</th><th>主题</th><th>客户名</th><th>联系人</th><th>联系电话</th><th>付款</th><th>出售时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><%# h("编号") %></td><td><a href="order_show.aspx?keyid=<%# h("编号") %>"><%# h("流水号") %></a></td><td><%# h("主题") %></td><td><%# h("客户名") %></td><td><%# h("联系人") %></td><td><%# h("联系电话") %></td><td><%# h("付款") %></td><td><%# h("出售时间") %></td>
<td><a href="order_show.aspx?keyid=<%# h("编号") %>">查看</a> <a href="order_list.aspx?keyid=<%# h("编号") %>">明细</a> <a href="order_add.aspx?keyid=<%# h("编号") %>">编辑</a> <a href="order_edit.aspx?keyid=<%# h("编号") %>">付款</a>
<a href="order.aspx?delid=<%# h("编号") %>" onclick="return confirm('确定删除该订单及其明细?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
