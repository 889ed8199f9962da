<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_linkLog" Title="我的联系记录" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">我的联系记录 <input type="button" value="删除选中" onclick="delChecked()" /></div>
<table class="list" width="100%">
<tr><th></th><th>主题</th><th>方式</th><th>类别</th><th>执行人</th><th>联系时间</th><th>联系描述</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="cbid" value="<%# h("编号") %>" /></td><td><%# h("主题") %></td><td><%# h("方式") %></td><td><%# h("类别") %></td><td><%# h("执行人") %></td><td><%# h("联系时间") %></td><td><%# h("联系描述") %></td>
<td><a href="client_linkLogAdd.aspx?child=<%# h("编号") %>">编辑</a> <a href="client_linkLog.aspx?delid=<%# h("编号") %>" onclick="return confirm('确定删除?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
