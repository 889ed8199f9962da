<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="ASP.manager_CRM_client_client_callAdd" Title="客户回访" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= title %></div>
<table class="list" width="100%">
<tr><td>客户编号</td><td><asp:TextBox ID="client_01" runat="server" ReadOnly="true" Width="60" /></td></tr>
<tr><td>联系人</td><td><asp:TextBox ID="client_call_02" runat="server" /></td></tr>
<tr><td>联系主题</td><td><asp:TextBox ID="client_call_03" runat="server" Columns="50" /></td></tr>
<tr><td>回访方式</td><td><select name="drop_04" id="drop_04"><asp:Literal ID="label_04" runat="server" /></select></td></tr>
<tr><td>处理人</td><td><asp:TextBox ID="client_call_05" runat="server" /></td></tr>
<tr><td>状态</td><td><select name="drop_06" id="drop_06"><option value="未处理">未处理</option><option value="已处理">已处理</option></select><asp:Literal ID="label_06" runat="server" /></td></tr>
<tr><td>联系时间</td><td><asp:TextBox ID="client_call_07" runat="server" /></td></tr>
<tr><td>处理时间</td><td><asp:TextBox ID="client_call_08" runat="server" /></td></tr>
<tr><td>回访内容</td><td><asp:TextBox ID="client_call_09" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_save" runat="server" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
