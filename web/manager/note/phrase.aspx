<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_note_phrase" Title="短语" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="nav">短信：<a href="note.aspx">发送短信</a> | <a href="phrase.aspx">短语</a> | <a href="phrase_add.aspx">添加短语</a></div>
<table class="list">
<tr><th></th><th>编号</th><th>短语内容</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="cbid" value="<%# Eval("编号") %>" /></td><td><%# Eval("编号") %></td><td><%# HttpUtility.HtmlEncode(Eval("短语内容").ToString()) %></td>
<td><a href="phrase_add.aspx?keyid=<%# Eval("编号") %>">编辑</a> <a href="phrase.aspx?delid=<%# Eval("编号") %>" onclick="return confirm('确定删除?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<input type="button" value="删除所选" onclick="delChecked()" />
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
