<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_setting_dictionary" Title="数据字典" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<%@ Register Src="~/manager/setting/setting.ascx" TagName="setting" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc1:setting ID="Setting1" runat="server" />
<p><asp:Repeater ID="rp_title" runat="server"><ItemTemplate><a href='dictionary.aspx?classid=<%# Eval("编号") %>'><%# Server.HtmlEncode(Eval("名称") + "") %></a> | </ItemTemplate></asp:Repeater>
<a href="dictionary_add.aspx">添加字典</a></p>
<h3><asp:Label ID="l_title" runat="server" Text="数据字典" /></h3>
<table class="list">
<tr><th>编号</th><th>字典名称</th><th>字典类型</th><th>排序</th><th>添加时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><%# Eval("编号") %><input type="hidden" name='txtNum<%# Container.ItemIndex %>' value='<%# Eval("编号") %>' /></td>
<td><%# Server.HtmlEncode(Eval("字典名称") + "") %></td><td><%# Server.HtmlEncode(Eval("字典类型") + "") %></td>
<td><input type="text" size="4" name='txtOrder<%# Container.ItemIndex %>' value='<%# Eval("排序") %>' /></td>
<td><%# Eval("添加时间") %></td><td><a href='dictionary_add.aspx?classid=<%# Eval("编号") %>'>编辑</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="bt_order" runat="server" Text="保存排序" OnClick="bt_order_Click" />
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
