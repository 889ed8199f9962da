<%@ Control Language="C#" AutoEventWireup="true" Inherits="control_pageGo" %>
<div class="pageGo">
<%= getInfor() %>
<a id="a_firstPage" runat="server">首页</a>
<a id="a_upPage" runat="server">上一页</a>
<span id="label_firstPage" runat="server" visible="false">...</span>
<span id="pageNumber" runat="server"></span>
<span id="label_endPage" runat="server" visible="false">...</span>
<a id="a_nextPage" runat="server">下一页</a>
<a id="a_endPage" runat="server">尾页</a>
<%= bindDrop() %>
</div>
