<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_tree_branch" Title="部门" %>
<%@ Register Src="~/control/dropTree.ascx" TagName="dropTree" TagPrefix="uc1" %>
<%@ Register Src="~/manager/setting/setting.ascx" TagName="setting" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc1:setting ID="Setting1" runat="server" />
<h3>部门</h3>
<table class="list">
<tr><th>编号</th><th>名称</th><th>权限</th><th>操作</th></tr>
<asp:Repeater ID="rp_tree" runat="server"><ItemTemplate>
<tr><td><%# Eval("id") %></td><td><%# new string('　', Math.Max(0, (Eval("id") + "").Length / 3 - 1)) + Server.HtmlEncode(Eval("名称") + "") %></td><td><%# Eval("权限") %></td>
<td><a href='branch.aspx?type=edit&amp;classid=<%# Eval("id") %>'>编辑/员工</a>
 <a href='branch.aspx?type=del&amp;classid=<%# Eval("id") %>' onclick="return confirm('确定删除?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<table class="form">
<tr><td>上级</td><td><uc1:dropTree ID="drop" runat="server" ShowNull="true" /></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="txt_name" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_name" ErrorMessage="请输入名称" /></td></tr>
<tr><td>权限</td><td><asp:CheckBoxList ID="cbl" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="1">客户管理</asp:ListItem><asp:ListItem Value="2">产品订单</asp:ListItem><asp:ListItem Value="3">办公</asp:ListItem><asp:ListItem Value="4">短信</asp:ListItem><asp:ListItem Value="5">系统设置</asp:ListItem>
</asp:CheckBoxList></td></tr>
<tr><td></td><td><asp:Button ID="bt_add" runat="server" Text="添加" OnClick="bt_add_Click" /> <asp:Button ID="bt_edit" runat="server" Text="修改" OnClick="bt_edit_Click" /></td></tr>
</table>
<table class="list">
<tr><th>用户ID</th><th>帐户</th><th>姓名</th><th>录入时间</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><%# Eval("用户ID") %></td><td><a href='../setting/user_add.aspx?keyid=<%# Eval("用户ID") %>'><%# Server.HtmlEncode(Eval("帐户") + "") %></a></td><td><%# Server.HtmlEncode(Eval("姓名") + "") %></td><td><%# Eval("录入时间") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><a href="../user/userMana.aspx">员工管理</a> | <a href="../setting/user_add.aspx">添加员工</a></p>
</asp:Content>
