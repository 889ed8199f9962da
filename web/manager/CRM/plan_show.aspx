<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_plan_show" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p><a href="plan.aspx">我的计划</a> | <a href="plan_add.aspx?keyid=<%= HttpUtility.UrlEncode(Request["keyid"]) %>">编辑</a></p>
<table class="form">
<tr><th colspan="2"><%# Server.HtmlEncode(dt.Rows[0]["plan_02"] + "") %></th></tr>
<tr><td>发布者</td><td><%# Server.HtmlEncode(dt.Rows[0]["plan_04"] + "") %></td></tr>
<tr><td>发布时间</td><td><%# dt.Rows[0]["plan_03"] %></td></tr>
<tr><td>计划时间</td><td><%# dt.Rows[0]["plan_07"] %></td></tr>
<tr><td>内容</td><td><%# dt.Rows[0]["plan_05"] %></td></tr>
</table>
</asp:Content>
