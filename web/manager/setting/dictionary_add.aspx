<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_setting_dictionary_add" Title="数据字典" %>
<%@ Register Src="~/manager/setting/setting.ascx" TagName="setting" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc1:setting ID="Setting1" runat="server" />
<p><asp:Repeater ID="rp_title" runat="server"><ItemTemplate><a href='dictionary.aspx?classid=<%# Eval("编号") %>'><%# Server.HtmlEncode(Eval("名称") + "") %></a> | </ItemTemplate></asp:Repeater>
<a href="dictionary_add.aspx">添加字典</a></p>
<h3><asp:Label ID="l_title" runat="server" Text="添加字典" /></h3>
<table class="form">
<tr><td>字典类型</td><td><select id="drop_class" name="drop_class"><option value="">(顶级)</option><asp:Literal ID="l_select" runat="server" /></select></td></tr>
<tr><td>字典名称</td><td><asp:TextBox ID="txt_name" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_edit" runat="server" Text="添加" OnClick="bt_edit_Click" /></td></tr>
</table>
</asp:Content>
