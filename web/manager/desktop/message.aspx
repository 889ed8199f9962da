<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_desktop_message" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table class="tab"><tr><td>
<a href="message.aspx">全部通知</a> | <a href="message.aspx?read=0">未阅通知</a> | <a href="message.aspx?read=1">已阅通知</a> |
<a href="message.aspx?read=my">我发布的通知</a> | <a href="message_add.aspx">发布通知</a>
</td><td align="right"><input type="text" id="go" /><input type="button" value="搜索" onclick="goSearch('go')" /></td></tr></table>
<h3><asp:Label ID="l_tit" runat="server" Text="我的通知" /></h3>
<table class="list" id="tbList">
<tr><th><input type="checkbox" onclick="selectChecked(this.checked,'tbList')" /></th><th>通知主题</th><th>通知类型</th><th>发布人</th><th>时间</th><th>状态</th><th>附件</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="cbid" value='<%# Eval("编号") %>' /></td>
<td><a href='message_show.aspx?keyid=<%# Eval("编号") %>'><%# Server.HtmlEncode(Eval("通知主题") + "") %></a></td>
<td><%# Server.HtmlEncode(Eval("通知类型") + "") %></td><td><%# Server.HtmlEncode(Eval("发布人") + "") %></td><td><%# Eval("时间") %></td>
<td><%# (Eval("阅读") + "").IndexOf("," + cbClass.cookies.userID + ",") != -1 ? "未阅" : "已阅" %></td>
<td><%# (Eval("附件") + "") != "" ? "<a href='" + Server.HtmlEncode(Eval("附件") + "") + "' target='_blank'>下载</a>" : "" %></td>
<td><a href='message_add.aspx?keyid=<%# Eval("编号") %>'>编辑</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<input type="button" value="从我的列表删除" onclick="delChecked()" />
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
