<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_client_linkLogAdd" Title="联系记录" %>
<script runat="server">
string ck(string v, bool d) { return (dt.Rows.Count > 0 ? dt.Rows[0]["client_linklog_07"].ToString() == v : d) ? "checked=\"checked\"" : ""; }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= title %></div>
<table class="list" width="100%">
<tr><td>客户编号</td><td><asp:TextBox ID="client_01" runat="server" ReadOnly="true" Width="60" /></td></tr>
<tr><td>公司</td><td><asp:TextBox ID="client_linklog_02" runat="server" /></td></tr>
<tr><td>联系人</td><td><asp:TextBox ID="client_linklog_03" runat="server" /></td></tr>
<tr><td>主题</td><td><asp:TextBox ID="client_linklog_06" runat="server" Columns="50" /></td></tr>
<tr><td>途径</td><td><input type="radio" name="radio_way" value="主动联系" <%= ck("主动联系", true) %> />主动联系 <input type="radio" name="radio_way" value="客户来电" <%= ck("客户来电", false) %> />客户来电</td></tr>
<tr><td>方式</td><td><select name="drop_08" id="drop_08"><asp:Literal ID="label_08" runat="server" /></select></td></tr>
<tr><td>类别</td><td><asp:TextBox ID="client_linklog_09" runat="server" /></td></tr>
<tr><td>联系时间</td><td><asp:TextBox ID="client_linklog_04" runat="server" /></td></tr>
<tr><td>下次联系</td><td><asp:TextBox ID="client_linklog_05" runat="server" /> <asp:CheckBox ID="check_wait" runat="server" Text="待联系" /></td></tr>
<tr><td>执行人</td><td><asp:TextBox ID="client_linklog_11" runat="server" /></td></tr>
<tr><td>联系描述</td><td><asp:TextBox ID="client_linklog_10" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_save" runat="server" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
