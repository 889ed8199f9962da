<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_know_add" %>
<%@ Register Assembly="CRM" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table class="tab"><tr><td><a href="/manager/desktop/know.aspx">全部</a>
<asp:Repeater ID="rp_title" runat="server"><ItemTemplate> | <a href='/manager/desktop/know.aspx?class=<%# Server.UrlEncode(Eval("ID") + "") %>'><%# Server.HtmlEncode(Eval("名称") + "") %></a></ItemTemplate></asp:Repeater>
</td></tr></table>
<table class="form">
<tr><td>信息名称</td><td><asp:TextBox ID="know_02" runat="server" Width="400" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="know_02" ErrorMessage="请填写信息名称" Display="Dynamic" /></td></tr>
<tr><td>信息类型</td><td><select id="drop_class" name="drop_class"><asp:Label ID="l_option" runat="server" /></select></td></tr>
<tr><td>发布者</td><td><asp:TextBox ID="know_04" runat="server" /></td></tr>
<tr><td>次数</td><td><asp:TextBox ID="know_06" runat="server" Text="0" /></td></tr>
<tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_save" runat="server" Text="保存知识" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
