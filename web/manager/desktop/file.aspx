<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_desktop_file" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table class="tab"><tr><td><a href="file.aspx">全部文档</a> | <a href="file_add.aspx">添加文档</a></td>
<td align="right"><input type="text" id="go" /><input type="button" value="搜索" onclick="goSearch('go')" /></td></tr></table>
<h3><asp:Label ID="l_tit" runat="server" Text="文档管理" /></h3>
<table class="list" id="tbList">
<tr><th><input type="checkbox" onclick="selectChecked(this.checked,'tbList')" /></th><th>文档名称</th><th>文档类型</th><th>发布时间</th><th>附件</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="cbid" value='<%# Eval("编号") %>' /></td>
<td><a href='file_show.aspx?keyid=<%# Eval("编号") %>'><%# Server.HtmlEncode(Eval("文档名称") + "") %></a></td>
<td><a href='file.aspx?class=<%# Server.UrlEncode(Eval("文档类型") + "") %>'><%# Server.HtmlEncode(Eval("文档类型") + "") %></a></td>
<td><%# Eval("发布时间") %></td>
<td><%# (Eval("附件") + "") != "" ? "<a href='" + Server.HtmlEncode(Eval("附件") + "") + "' target='_blank'>下载</a>" : "" %></td>
<td><a href='file_add.aspx?keyid=<%# Eval("编号") %>'>编辑</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<input type="button" value="删除" onclick="delChecked()" />
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
