<%@ Page Language="C#" AutoEventWireup="true" Inherits="login" %>
<%@ Register Src="~/control/ValidateCode.ascx" TagName="ValidateCode" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>客户关系管理系统 - 登录</title>
<link href="/css/style.css" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="/js/messShow.js"></script>
<script type="text/javascript">if (top != self) top.location.href = location.href;</script>
</head>
<body>
<form id="form1" runat="server" defaultbutton="bt">
<table class="list" style="margin:80px auto;width:320px">
<tr><th colspan="2">客户关系管理系统</th></tr>
<tr><td>用户名</td><td><asp:TextBox ID="txt_user" runat="server" Width="150px" /></td></tr>
<tr><td>密　码</td><td><asp:TextBox ID="txt_pass" runat="server" TextMode="Password" Width="150px" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="txt_code" runat="server" Width="60px" autocomplete="off" /> <uc1:ValidateCode ID="Img1" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="bt" runat="server" Text="登 录" OnClick="bt_Click" /></td></tr>
<tr><td colspan="2" style="text-align:right"><asp:Label ID="l_edition" runat="server" /></td></tr>
</table>
<asp:Label ID="labScript" runat="server" EnableViewState="false" />
</form>
</body>
</html>
