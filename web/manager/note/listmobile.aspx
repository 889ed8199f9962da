<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_note_listmobile" Title="选择手机号码" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
<script type="text/javascript">
function send(s) { if (window.opener && opener.addMobile) opener.addMobile(s); }
function pickChecked() {
  var s = '', c = document.getElementsByName('chk');
  for (var i = 0; i < c.length; i++) if (c[i].checked) s += c[i].value + ',';
  send(s);
}
function getAll(arg) { <%= ClientScript.GetCallbackEventReference(this, "arg", "send", "null") %>; }
</script>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="nav">注册日期 <asp:TextBox ID="dateStart" runat="server" Width="90px" /> 至 <asp:TextBox ID="dateEnd" runat="server" Width="90px" />
 名称 <asp:TextBox ID="txt_name" runat="server" Width="100px" /> 号码段 <asp:TextBox ID="txt_phone" runat="server" Width="120px" ToolTip="多个号码段以/分隔, 如 139/138" />
 <asp:Button ID="bt_sear" runat="server" Text="查询" /></div>
<p><input type="button" value="添加所选" onclick="pickChecked()" /> <input type="button" value="添加全部客户号码" onclick="getAll('client')" />
 <input type="button" value="添加全部员工号码" onclick="getAll('user')" /> <input type="button" value="添加全部号码" onclick="getAll('client,user')" /> <input type="button" value="关闭" onclick="window.close()" /></p>
<table class="list"><tr><th colspan="2">客户</th></tr>
<asp:Repeater ID="rp_client" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="chk" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %> <%# HttpUtility.HtmlEncode(Eval("name").ToString()) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
<table class="list"><tr><th colspan="2">员工</th></tr>
<asp:Repeater ID="rp_user" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="chk" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %> <%# HttpUtility.HtmlEncode(Eval("name").ToString()) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo2" runat="server" />
</asp:Content>
