<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_info_jh" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">机会 <a href="hap_add.aspx?clientid=<%= Server.UrlEncode(Request["keyid"]) %>">添加</a></div>
<table class="list" width="100%">
<tr><th>机会主题</th><th>阶段</th><th>来源</th><th>状态</th><th>发现时间</th><th>可能性</th><th>负责人</th><th>客户</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate><tr>
<td><%# Server.HtmlEncode(Eval("机会主题").ToString()) %></td><td><%# Server.HtmlEncode(Eval("阶段").ToString()) %></td><td><%# Server.HtmlEncode(Eval("来源").ToString()) %></td><td><%# Server.HtmlEncode(Eval("状态").ToString()) %></td><td><%# Server.HtmlEncode(Eval("发现时间").ToString()) %></td><td><%# Server.HtmlEncode(Eval("可能性").ToString()) %></td><td><%# Server.HtmlEncode(Eval("负责人").ToString()) %></td><td><%# Server.HtmlEncode(Eval("客户").ToString()) %></td>
<td><a href="hap_show.aspx?keyid=<%# Eval("编号") %>">查看</a> <a href="hap_add.aspx?keyid=<%# Eval("编号") %>&amp;clientid=<%# Server.UrlEncode(Request["keyid"]) %>">编辑</a> <a href="client_info_jh.aspx?keyid=<%# Server.UrlEncode(Request["keyid"]) %>&amp;delid=<%# Eval("编号") %>" onclick="return confirm('确定删除?')">删除</a></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
