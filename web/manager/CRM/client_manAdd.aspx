<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_manAdd" Title="客户联系人" %>
<script runat="server">
string ck(string v, bool d) { return (dt.Rows.Count > 0 ? dt.Rows[0]["client_linkman_04"].ToString() == v : d) ? "checked=\"checked\"" : ""; }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= Request["child"] == null ? "添加联系人" : "编辑联系人" %></div>
<table class="list" width="100%">
<tr><td>公司</td><td><asp:TextBox ID="client_linkman_02" runat="server" /></td></tr>
<tr><td>联系人</td><td><asp:TextBox ID="client_linkman_03" runat="server" /></td></tr>
<tr><td>性别</td><td><input type="radio" name="radio_Sex" value="男" <%= ck("男", true) %> />男 <input type="radio" name="radio_Sex" value="女" <%= ck("女", false) %> />女</td></tr>
<tr><td>部门</td><td><asp:TextBox ID="client_linkman_05" runat="server" /></td></tr>
<tr><td>登记日期</td><td><asp:TextBox ID="client_linkman_06" runat="server" /></td></tr>
<tr><td>称呼</td><td><asp:TextBox ID="client_linkman_07" runat="server" /></td></tr>
<tr><td>职位</td><td><asp:TextBox ID="client_linkman_08" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="client_linkman_09" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="client_linkman_10" runat="server" /></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox ID="client_linkman_11" runat="server" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox ID="client_linkman_12" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="client_linkman_13" runat="server" /></td></tr>
<tr><td>爱好</td><td><asp:TextBox ID="client_linkman_14" runat="server" /></td></tr>
<tr><td>备注</td><td><asp:TextBox ID="client_linkman_15" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_save" runat="server" Text="保存信息" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
