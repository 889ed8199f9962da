<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_user_userList" Title="选择员工" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p><input type="text" id="go" /><input type="button" value="搜索" onclick="goSearch('go')" /> <a href="userList.aspx">全部</a></p>
<table class="list">
<tr><th>姓名</th><th>性别</th><th>电话</th><th>手机</th><th>电子邮件</th><th>QQ</th><th>地址</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><a href='../setting/user_add.aspx?keyid=<%# Eval("编号") %>'><%# Server.HtmlEncode(Eval("姓名") + "") %></a></td><td><%# Server.HtmlEncode(Eval("性别") + "") %></td>
<td><%# Server.HtmlEncode(Eval("电话") + "") %></td><td><%# Server.HtmlEncode(Eval("手机") + "") %></td><td><%# Server.HtmlEncode(Eval("电子邮件") + "") %></td><td><%# Server.HtmlEncode(Eval("QQ") + "") %></td><td><%# Server.HtmlEncode(Eval("地址") + "") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
