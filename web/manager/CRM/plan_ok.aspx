<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_plan_ok" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3><%= title %>成功</h3>
<p><a href="plan_show.aspx?keyid=<%= HttpUtility.UrlEncode(keyid) %>">查看计划</a> |
<a href="plan_add.aspx?keyid=<%= HttpUtility.UrlEncode(keyid) %>">编辑计划</a> |
<a href="plan_add.aspx">继续添加</a> | <a href="plan.aspx">我的计划</a></p>
</asp:Content>
