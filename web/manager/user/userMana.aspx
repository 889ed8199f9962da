<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_user_userMana" Title="员工管理" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<%@ Register Src="~/manager/setting/setting.ascx" TagName="setting" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc1:setting ID="Setting1" runat="server" />
<p><a href="userMana.aspx">全部员工</a> | <a href="userMana.aspx?inDuty=1">在职员工</a> | <a href="../setting/user_add.aspx">添加员工</a> | <a href="userList.aspx">查找员工</a></p>
<h3><asp:Label ID="l_tit" runat="server" Text="全部员工" /></h3>
<table class="list" id="tbList">
<tr><th><input type="checkbox" onclick="selectChecked(this.checked,'tbList')" /></th><th>账号</th><th>姓名</th><th>职务</th><th>部门</th><th>手机</th><th>注册时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="cbid" value='<%# Eval("编号") %>' /></td><td><%# Server.HtmlEncode(Eval("账号") + "") %></td><td><%# Server.HtmlEncode(Eval("姓名") + "") %></td>
<td><%# Server.HtmlEncode(Eval("职务") + "") %></td><td><%# Server.HtmlEncode(Eval("权限") + "") %></td><td><%# Server.HtmlEncode(Eval("手机") + "") %></td><td><%# Eval("注册时间") %></td>
<td><a href='../setting/user_add.aspx?keyid=<%# Eval("编号") %>'>编辑</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<input type="button" value="删除" onclick="delChecked()" />
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
