<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_man_show" Title="联系人" %>
<script runat="server">
string f(string c) { return Server.HtmlEncode(dt.Rows[0][c].ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">联系人信息 <a href="client_man_add.aspx?keyid=<%= Server.UrlEncode(Request["keyid"] ?? "") %>">编辑</a> <a href="client_man.aspx">返回列表</a></div>
<table class="list" width="100%">
<tr><td>客户名称</td><td><%# f("client_02") %></td><td>公司</td><td><%# f("client_linkman_02") %></td></tr>
<tr><td>联系人</td><td><%# f("client_linkman_03") %></td><td>性别</td><td><%# f("client_linkman_04") %></td></tr>
<tr><td>部门</td><td><%# f("client_linkman_05") %></td><td>登记日期</td><td><%# f("client_linkman_06") %></td></tr>
<tr><td>称呼</td><td><%# f("client_linkman_07") %></td><td>职位</td><td><%# f("client_linkman_08") %></td></tr>
<tr><td>电话</td><td><%# f("client_linkman_09") %></td><td>手机</td><td><%# f("client_linkman_10") %></td></tr>
<tr><td>电子邮件</td><td><%# f("client_linkman_11") %></td><td>QQ</td><td><%# f("client_linkman_12") %></td></tr>
<tr><td>地址</td><td><%# f("client_linkman_13") %></td><td>爱好</td><td><%# f("client_linkman_14") %></td></tr>
<tr><td>备注</td><td colspan="3"><%# f("client_linkman_15") %></td></tr>
</table>
</asp:Content>
