<%@ Page Language="C#" AutoEventWireup="true" Inherits="error_delbox" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>软件激活</title>
<link href="/css/style.css" rel="stylesheet" type="text/css" />
<script type="text/javascript">var P = window.parent && window.parent.P ? window.parent.P : { closedlg: function () { window.close(); } };</script>
</head>
<body>
<form id="form1" runat="server">
<table id="table2" runat="server" class="list">
<tr><th colspan="2">软件激活</th></tr>
<tr><td>用户名</td><td><asp:TextBox ID="txt_user" runat="server" /></td></tr>
<tr><td>激活码</td><td><asp:TextBox ID="txt_validate" runat="server" Width="260px" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_validate" runat="server" Text="激活" OnClick="bt_validate_Click" /> <asp:Label ID="lab_jh" runat="server" /></td></tr>
</table>
<asp:Label ID="lab_info" runat="server" EnableViewState="false" />
</form>
</body>
</html>
