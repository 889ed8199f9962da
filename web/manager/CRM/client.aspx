<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">客户管理 <asp:Label ID="l_tit" runat="server" /></div>
<div><a href="client.aspx">全部</a>
<asp:Repeater ID="rp_title" runat="server"><ItemTemplate> | <a href="client.aspx?class=<%# Server.UrlEncode(Eval("名称").ToString()) %>"><%# Eval("名称") %></a></ItemTemplate></asp:Repeater></div>
<div><input id="go" type="text" onkeydown="if(event.keyCode==13){goSearch('go');return false;}" /> <input type="button" value="搜索" onclick="goSearch('go')" />
 <a href="order_userAdd.aspx">添加客户</a> <a href="client_img.aspx">客户统计</a> <input type="button" value="删除" onclick="delChecked()" /></div>
<table class="list" width="100%" id="tbList">
<tr><th><input type="checkbox" onclick="selectChecked(this.checked,'tbList')" /></th><th>助记</th><th>公司</th><th>联系人</th><th>地区</th><th>类型</th><th>级别</th><th>阶段</th><th>归属</th><th>录入时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate><tr>
<td><input type="checkbox" name="cbid" value="<%# Eval("编号") %>" /></td><td><%# Eval("助记") %></td>
<td><a href="client_show.aspx?keyid=<%# Eval("编号") %>"><%# Eval("公司") %></a></td><td><%# Eval("联系人") %></td>
<td><%# Eval("地区") %></td><td><%# Eval("类型") %></td><td><%# Eval("级别") %></td><td><%# Eval("阶段") %></td>
<td><%# Eval("归属") %></td><td><%# Eval("录入时间") %></td>
<td><a href="order_userAdd.aspx?keyid=<%# Eval("编号") %>">编辑</a> <a href="../print/client_print.aspx?keyid=<%# Eval("编号") %>" target="_blank">打印</a></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
