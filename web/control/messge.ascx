<%@ Control Language="C#" AutoEventWireup="true" Inherits="control_messge" %>
<marquee direction="left" scrollamount="3" onmouseover="this.stop()" onmouseout="this.start()">
<asp:Repeater ID="rp_mess" runat="server"><ItemTemplate><a href="<%# HttpUtility.HtmlAttributeEncode(Eval("link").ToString()) %>" target="<%# HttpUtility.HtmlAttributeEncode(Eval("target").ToString()) %>"><%# HttpUtility.HtmlEncode(Eval("text").ToString()) %></a> &nbsp; </ItemTemplate></asp:Repeater>
</marquee>
