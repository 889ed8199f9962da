<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_merchant" Title="产品列表" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><asp:Label ID="l_tit" runat="server" Text="产品列表" /> <a href="merchant_add.aspx">添加产品</a> <a href="/manager/tree/merchant_sort.aspx">产品分类</a>
 查找: <input type="text" id="key" value="<%= Server.HtmlEncode(Request["go"] ?? "") %>" />
 <input type="button" value="查找" onclick="location.href='merchant.aspx?go='+encodeURIComponent(document.getElementById('key').value)" /></div>
<table class="list" width="100%">
<tr><th></th><th>编号</th><th>名称</th><th>型号</th><th>规格</th><th>分类</th><th>品牌</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="cbid" value="<%# h("编号") %>" /></td><td><%# h("编号") %></td><td><a href="merchant_add.aspx?keyid=<%# h("编号") %>"><%# h("名称") %></a></td><td><%# h("型号") %></td><td><%# h("规格") %></td><td><%# h("分类") %></td><td><%# h("品牌") %></td>
<td><a href="merchant_add.aspx?keyid=<%# h("编号") %>">编辑</a> <a href="merchant.aspx?delid=<%# h("编号") %>" onclick="return confirm('确定删除?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<input type="button" value="删除选中" onclick="delChecked()" />
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
