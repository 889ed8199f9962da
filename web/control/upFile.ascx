<%@ Control Language="C#" AutoEventWireup="true" Inherits="control_upFile" %>
<input type="file" id="upfile" runat="server" />
<asp:TextBox ID="upfileName" runat="server" Width="180px" />
