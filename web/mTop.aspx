<%@ Page Language="C#" AutoEventWireup="true" Inherits="mTop" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>CRM</title>
<link href="/css/style.css" rel="stylesheet" type="text/css" />
<script type="text/javascript">
function doOut(arg) { <%= ClientScript.GetCallbackEventReference(this, "arg", "outBack", "null") %>; }
function outBack(r) {
    if (r == "close") { top.close(); }
    if (r == "logout" || r == "close") top.location.href = "/login.aspx";
}
</script>
</head>
<body style="background:#e4eef8">
<form id="form1" runat="server">
<table style="width:100%"><tr>
<td><b>客户关系管理系统</b></td>
<td style="text-align:right">当前用户: <asp:Label ID="l_user" runat="server" />
 | <a href="index.aspx" target="mainFrame">我的桌面</a>
 | <a href="javascript:void(0)" onclick="doOut('logout')">注销</a>
 | <a href="javascript:void(0)" onclick="if(confirm('确定退出系统?'))doOut('close')">退出</a></td>
</tr></table>
</form>
</body>
</html>
