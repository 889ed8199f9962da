<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_visit" Title="我的回访" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><asp:Label ID="l_tit" runat="server" Text="我的回访" /></div>
<table class="list" width="100%">
<tr><th>编号</th><th>联系人</th><th>联系主题</th><th>回访方式</th><th>处理人</th><th>状态</th><th>联系时间</th><th>处理时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><%# h("编号") %></td><td><%# h("联系人") %></td><td><%# h("联系主题") %></td><td><%# h("回访方式") %></td><td><%# h("处理人") %></td><td><%# h("状态") %></td><td><%# h("联系时间") %></td><td><%# h("处理时间") %></td>
<td><a href="client_callAdd.aspx?child=<%# h("编号") %>">编辑</a> <a href="client_visit.aspx?delid=<%# h("编号") %>" onclick="return confirm('确定删除?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
