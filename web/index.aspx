<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/main.master" Inherits="index" %>
<%@ Register Src="~/control/messge.ascx" TagName="messge" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="mainPage" runat="server">
<uc1:messge ID="Messge1" runat="server" />
<table style="width:100%"><tr>
<td style="width:50%;vertical-align:top"><table class="list" style="width:100%"><tr><th>我的通知</th><th style="text-align:right"><a href="/manager/desktop/message.aspx">更多</a></th></tr>
<asp:Repeater ID="rp_mess" runat="server"><ItemTemplate><tr><td><a href="/manager/desktop/message_show.aspx?keyid=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("名称").ToString()) %></a></td><td><%# HttpUtility.HtmlEncode(Eval("时间").ToString()) %></td></tr></ItemTemplate></asp:Repeater></table></td>
<td style="width:50%;vertical-align:top"><table class="list" style="width:100%"><tr><th>我的计划</th><th style="text-align:right"><a href="/manager/CRM/plan.aspx">更多</a></th></tr>
<asp:Repeater ID="rp_my_plan" runat="server"><ItemTemplate><tr><td><a href="/manager/CRM/plan_show.aspx?keyid=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("名称").ToString()) %></a></td><td><%# HttpUtility.HtmlEncode(Eval("时间").ToString()) %></td></tr></ItemTemplate></asp:Repeater></table></td>
</tr><tr>
<td style="width:50%;vertical-align:top"><table class="list" style="width:100%"><tr><th>部门计划</th><th style="text-align:right"><a href="/manager/CRM/plan.aspx">更多</a></th></tr>
<asp:Repeater ID="rp_plan" runat="server"><ItemTemplate><tr><td><a href="/manager/CRM/plan_show.aspx?keyid=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("名称").ToString()) %></a></td><td><%# HttpUtility.HtmlEncode(Eval("发布者").ToString()) %></td></tr></ItemTemplate></asp:Repeater></table></td>
<td style="width:50%;vertical-align:top"><table class="list" style="width:100%"><tr><th>最新客户</th><th style="text-align:right"><a href="/manager/CRM/client.aspx">更多</a></th></tr>
<asp:Repeater ID="rp_newClient" runat="server"><ItemTemplate><tr><td><a href="/manager/CRM/client_show.aspx?keyid=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("公司").ToString()) %></a></td><td><%# HttpUtility.HtmlEncode(Eval("联系人").ToString()) %></td></tr></ItemTemplate></asp:Repeater></table></td>
</tr><tr>
<td style="width:50%;vertical-align:top"><table class="list" style="width:100%"><tr><th>潜在客户</th><th style="text-align:right"><a href="/manager/CRM/client.aspx">更多</a></th></tr>
<asp:Repeater ID="rp_latClient" runat="server"><ItemTemplate><tr><td><a href="/manager/CRM/client_show.aspx?keyid=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("公司").ToString()) %></a></td><td><%# HttpUtility.HtmlEncode(Eval("联系人").ToString()) %></td></tr></ItemTemplate></asp:Repeater></table></td>
<td style="width:50%;vertical-align:top"><table class="list" style="width:100%"><tr><th>待联系</th><th style="text-align:right"><a href="/manager/CRM/client_linkLog.aspx">更多</a></th></tr>
<asp:Repeater ID="rp_linklog" runat="server"><ItemTemplate><tr><td><a href="/manager/CRM/client_linkLogAdd.aspx?keyid=<%# Eval("client_01") %>&amp;child=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("公司").ToString()) %>: <%# HttpUtility.HtmlEncode(Eval("主题").ToString()) %></a></td><td><%# HttpUtility.HtmlEncode(Eval("联系人").ToString()) %></td></tr></ItemTemplate></asp:Repeater></table></td>
</tr><tr>
<td style="width:50%;vertical-align:top"><table class="list" style="width:100%"><tr><th>待回访</th><th style="text-align:right"><a href="/manager/CRM/client_visit.aspx">更多</a></th></tr>
<asp:Repeater ID="rp_call" runat="server"><ItemTemplate><tr><td><a href="/manager/CRM/client_callAdd.aspx?keyid=<%# Eval("client_01") %>&amp;child=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("主题").ToString()) %></a></td><td><%# HttpUtility.HtmlEncode(Eval("联系人").ToString()) %></td></tr></ItemTemplate></asp:Repeater></table></td>
</tr></table>
</asp:Content>
