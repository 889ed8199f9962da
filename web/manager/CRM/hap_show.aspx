<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_hap_show" Title="销售机会" %>
<script runat="server">
string f(string c) { return Server.HtmlEncode(dt.Rows[0][c].ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">销售机会 <a href="hap_add.aspx?keyid=<%= Server.UrlEncode(Request["keyid"] ?? "") %>">编辑</a> <a href="hap.aspx">返回列表</a></div>
<table class="list" width="100%">
<tr><td>机会主题</td><td colspan="3"><%# f("hap_02") %></td></tr>
<tr><td>客户</td><td><%# f("hap_07") %></td><td>联系人</td><td><%# f("hap_05") %></td></tr>
<tr><td>联系电话</td><td><%# f("hap_08") %></td><td>阶段</td><td><%# f("hap_13") %></td></tr>
<tr><td>来源</td><td><%# f("hap_15") %></td><td>状态</td><td><%# f("hap_16") %></td></tr>
<tr><td>发现时间</td><td><%# f("hap_09") %></td><td>预计成交</td><td><%# f("hap_10") %></td></tr>
<tr><td>预计金额</td><td><%# f("hap_11") %></td><td>可能性</td><td><%# f("hap_14") %></td></tr>
<tr><td>负责人</td><td><%# f("hap_04") %></td><td>录入时间</td><td><%# f("hap_03") %></td></tr>
<tr><td>机会描述</td><td colspan="3"><%# f("hap_12") %></td></tr>
</table>
</asp:Content>
