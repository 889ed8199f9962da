<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_desktop_know" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table class="tab"><tr><td><a href="know.aspx">全部</a>
<asp:Repeater ID="rp_title" runat="server"><ItemTemplate> | <a href='know.aspx?class=<%# Server.UrlEncode(Eval("ID") + "") %>'><%# Server.HtmlEncode(Eval("名称") + "") %></a></ItemTemplate></asp:Repeater>
| <a href="/manager/CRM/know_add.aspx">添加知识</a></td>
<td align="right"><input type="text" id="go" /><input type="button" value="搜索" onclick="goSearch('go')" /></td></tr></table>
<table class="list" id="tbList">
<tr><th><input type="checkbox" onclick="selectChecked(this.checked,'tbList')" /></th><th>信息名称</th><th>信息类型</th><th>发布时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="cbid" value='<%# Eval("编号") %>' /></td>
<td><a href='know_show.aspx?keyid=<%# Eval("编号") %>'><%# Server.HtmlEncode(Eval("信息名称") + "") %></a></td>
<td><%# Server.HtmlEncode(Eval("信息类型") + "") %></td><td><%# Eval("发布时间") %></td>
<td><a href='/manager/CRM/know_add.aspx?keyid=<%# Eval("编号") %>'>编辑</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<input type="button" value="删除" onclick="delChecked()" />
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
