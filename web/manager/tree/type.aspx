<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_tree_type" Title="字典树" %>
<%@ Register Src="~/control/dropTree.ascx" TagName="dropTree" TagPrefix="uc1" %>
<%@ Register Src="~/manager/setting/setting.ascx" TagName="setting" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc1:setting ID="Setting1" runat="server" />
<p><asp:Repeater ID="rp_title" runat="server"><ItemTemplate><a href='type.aspx?treeClass=<%# Eval("编号") %>'><%# Server.HtmlEncode(Eval("名称") + "") %></a> | </ItemTemplate></asp:Repeater>
<input type="text" id="go" /><input type="button" value="搜索" onclick="location.href='type.aspx?go='+encodeURIComponent(document.getElementById('go').value)" />
<asp:Label ID="l_tit" runat="server" /></p>
<table class="list">
<tr><th>编号</th><th>名称</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="rp_tree" runat="server"><ItemTemplate>
<tr><td><%# Eval("id") %></td><td><%# new string('　', Math.Max(0, (Eval("id") + "").Length / 3 - 1)) + Server.HtmlEncode(Eval("名称") + "") %></td><td><%# Eval("排序") %></td>
<td><a href='type.aspx?type=edit&amp;classid=<%# Eval("id") %>&amp;treeClass=<%# treeClass %>'>编辑</a>
 <a href='type.aspx?type=del&amp;classid=<%# Eval("id") %>&amp;treeClass=<%# treeClass %>' onclick="return confirm('确定删除?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<table class="form">
<tr><td>上级</td><td><uc1:dropTree ID="drop" runat="server" TableName="tbtype" ShowNull="true" /></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="txt_name" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_name" ErrorMessage="请输入名称" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="txt_order" runat="server" Width="40" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_add" runat="server" Text="添加" OnClick="bt_add_Click" /> <asp:Button ID="bt_edit" runat="server" Text="修改" OnClick="bt_edit_Click" /></td></tr>
</table>
</asp:Content>
