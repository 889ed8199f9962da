<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_man" Title="联系人" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">联系人管理 <a href="client_man_add.aspx">添加联系人</a>
 查找: <input type="text" id="key" value="<%= Server.HtmlEncode(Request["go"] ?? "") %>" />
 <input type="button" value="查找" onclick="location.href='client_man.aspx?go='+encodeURIComponent(document.getElementById('key').value)" /></div>
<table class="list" width="100%">
<tr><th>编号</th><th>联系人</th><th>客户</th><th>性别</th><th>职位</th><th>电话</th><th>手机</th><th>QQ</th><th>电子邮件</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><%# h("编号") %></td><td><a href="client_man_show.aspx?keyid=<%# h("编号") %>"><%# h("联系人") %></a></td><td><%# h("业务员") %></td><td><%# h("性别") %></td><td><%# h("职位") %></td><td><%# h("联系电话") %></td><td><%# h("联系手机") %></td><td><%# h("联系QQ") %></td><td><%# h("电子邮件") %></td>
<td><a href="client_man_add.aspx?keyid=<%# h("编号") %>">编辑</a> <a href="client_man.aspx?delid=<%# h("编号") %>" onclick="return confirm('确定删除?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
