<%@ Page Language="C#" AutoEventWireup="true" Inherits="manager_print_client_print" %>
<%@ Register Assembly="CRM" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>打印客户资料</title>
<link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<div class="title">客户: <asp:TextBox ID="txtName" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtid" runat="server" style="display:none" />
<input type="button" value="打印" onclick="window.print()" /></div>
<rsweb:ReportViewer ID="rv" runat="server" Width="100%" />
</form>
</body>
</html>
