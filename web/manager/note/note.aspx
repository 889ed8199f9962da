<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_note_note" Title="发送短信" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="nav">短信：<a href="note.aspx">发送短信</a> | <a href="phrase.aspx">短语</a> | <a href="note_money.aspx">余额</a> | <a href="adviser.aspx">短信顾问</a> | <a href="/manager/setting/interface.aspx">接口设置</a></div>
<script type="text/javascript">
function addMobile(s) {
  var t = document.getElementById('<%= txt_mobile.ClientID %>'), v = t.value.replace(/^,+|,+$/g, '');
  var a = (v ? v.split(',') : []), b = s.split(',');
  for (var i = 0; i < b.length; i++) if (b[i] && ('|' + a.join('|') + '|').indexOf('|' + b[i] + '|') < 0) a.push(b[i]);
  t.value = a.join(',');
}
function addPhrase(s) { document.getElementById('<%= txtCon.ClientID %>').value += s; }
</script>
<table class="list">
<tr><td>手机号码</td><td><asp:TextBox ID="txt_mobile" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /><br />
 多个号码以逗号分隔 <a href="#" onclick="window.open('listmobile.aspx','mobile','width=760,height=560,scrollbars=yes');return false;">选择号码</a></td></tr>
<tr><td>短信内容</td><td><asp:TextBox ID="txtCon" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /><br />
 <a href="#" onclick="window.open('list.aspx?type=dxdy','phrase','width=600,height=480,scrollbars=yes');return false;">选择短语</a></td></tr>
<tr><td></td><td><asp:Button ID="bt_save" runat="server" Text="发送" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
