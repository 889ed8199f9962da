<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_info_zj" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">交易明细 <asp:Label ID="l_info" runat="server" /></div>
<table class="list" width="100%">
<tr><th>流水号</th><th>产品名</th><th>数量</th><th>售价</th><th>金额</th><th>出售时间</th><th>付款</th><th>付款方式</th><th>入款时间</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate><tr>
<td><a href="order_show.aspx?keyid=<%# Eval("编号") %>"><%# Server.HtmlEncode(Eval("流水号").ToString()) %></a></td><td><%# Server.HtmlEncode(Eval("产品名").ToString()) %></td>
<td><%# Eval("数量") %></td><td><%# Eval("售价") %></td><td><%# Eval("金额") %></td><td><%# Eval("出售时间") %></td>
<td><%# Server.HtmlEncode(Eval("付款").ToString()) %></td><td><%# Server.HtmlEncode(Eval("付款方式").ToString()) %></td><td><%# Eval("入款时间") %></td>
</tr></ItemTemplate></asp:Repeater>
<tr><td colspan="2">合计</td><td>数量: <asp:Label ID="l_num" runat="server" /></td><td>最高售价: <asp:Label ID="l_maxprice" runat="server" /></td>
<td colspan="5">金额: <asp:Label ID="l_price" runat="server" /></td></tr>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
