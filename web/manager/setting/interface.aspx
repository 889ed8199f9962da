<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_setting_interface" Title="接口设置" %>
<%@ Register Src="~/manager/setting/setting.ascx" TagName="setting" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc1:setting ID="Setting1" runat="server" SetNav="接口设置" />
<script type="text/javascript">
function setDisplay(one) {
  document.getElementById('tr001').style.display = one ? '' : 'none';
  document.getElementById('tr004').style.display = one ? 'none' : '';
}
</script>
<table class="list">
<tr><th colspan="2">短信接口</th></tr>
<tr><td>通道</td><td><label><input type="radio" name="red_Inc" id="rad1" value="一号通道" checked="checked" onclick="setDisplay(true)" />一号通道</label>
 <label><input type="radio" name="red_Inc" id="rad2" value="二号通道" onclick="setDisplay(false)" />二号通道</label></td></tr>
<tbody id="tr001">
<tr><td>用户名</td><td><asp:TextBox ID="txt_user001" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txt_pass001" runat="server" TextMode="Password" /></td></tr>
</tbody>
<tbody id="tr004" style="display:none">
<tr><td>企业代码</td><td><asp:TextBox ID="txt_IncCode004" runat="server" /></td></tr>
<tr><td>用户名</td><td><asp:TextBox ID="txt_user004" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txt_pass004" runat="server" TextMode="Password" /></td></tr>
</tbody>
<tr><th colspan="2">门户接口</th></tr>
<tr><td>用户名</td><td><asp:TextBox ID="txt_user002" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txt_pass002" runat="server" TextMode="Password" /></td></tr>
<tr><th colspan="2">企业网站接口</th></tr>
<tr><td>网站地址</td><td><asp:TextBox ID="txt_url003" runat="server" Width="300px" /></td></tr>
<tr><td>用户名</td><td><asp:TextBox ID="txt_user003" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txt_pass003" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_link" runat="server" Text="保存" OnClick="bt_link_Click" /></td></tr>
</table>
<asp:Label ID="l_text" runat="server" />
</asp:Content>
