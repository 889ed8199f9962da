<%@ Page Language="C#" AutoEventWireup="true" Inherits="graph" %>
<!DOCTYPE html>
<html xmlns:v="urn:schemas-microsoft-com:vml" xmlns:o="urn:schemas-microsoft-com:office:office">
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>统计图</title>
<link href="/css/style.css" rel="stylesheet" type="text/css" />
<style type="text/css">v\:* { behavior: url(#default#VML); } o\:* { behavior: url(#default#VML); }</style>
</head>
<body>
<form id="form1" runat="server">
<asp:DataGrid ID="DataGrid1" runat="server" CssClass="list" />
<asp:Button ID="Button1" runat="server" Text="饼图" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="柱状图" OnClick="Button2_Click" />
<asp:Panel ID="Panel1" runat="server" />
</form>
</body>
</html>
