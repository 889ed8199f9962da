<%@ Page Language="C#" AutoEventWireup="true" Inherits="main" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>客户关系管理系统</title>
<link href="/css/style.css" rel="stylesheet" type="text/css" />
<style type="text/css">html,body{height:100%;margin:0;overflow:hidden}iframe{border:0;display:block}</style>
</head>
<body>
<iframe name="mTop" src="mTop.aspx" style="width:100%;height:40px" scrolling="no"></iframe>
<table style="width:100%;height:calc(100% - 44px)"><tr>
<td style="width:190px;padding:0;vertical-align:top"><iframe name="mLeft" src="mLeft.aspx" style="width:190px;height:100%"></iframe></td>
<td style="padding:0;vertical-align:top"><iframe name="mainFrame" src="index.aspx" style="width:100%;height:100%"></iframe></td>
</tr></table>
<asp:Label ID="l_mess" runat="server" EnableViewState="false" />
</body>
</html>
