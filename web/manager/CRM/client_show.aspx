<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_show" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<% if (dt.Rows.Count == 0) { %><p>没有找到该客户。 <a href="client.aspx">返回客户列表</a></p><% } else { %>
<div class="title">客户资料: <%# Server.HtmlEncode(dt.Rows[0]["client_101"].ToString()) %>
 <a href="order_userAdd.aspx?keyid=<%# dt.Rows[0]["client_01"] %>">编辑</a>
 <a href="../print/client_print.aspx?keyid=<%# dt.Rows[0]["client_01"] %>" target="_blank">打印</a> <a href="client.aspx">返回列表</a></div>
<table class="list" width="100%">
<tr><td>公司名称</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_101"].ToString()) %></td><td>助记名称</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_102"].ToString()) %></td><td>所在地区</td><td><%# Server.HtmlEncode(dt.Rows[0]["city_02"].ToString()) %></td></tr>
<tr><td>联系人</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_02"].ToString()) %></td><td>性别</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_03"].ToString()) %></td><td>职务</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_09"].ToString()) %></td></tr>
<tr><td>电话</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_04"].ToString()) %></td><td>传真</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_05"].ToString()) %></td><td>手机</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_10"].ToString()) %></td></tr>
<tr><td>电子邮件</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_07"].ToString()) %></td><td>网址</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_08"].ToString()) %></td><td>QQ号</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_12"].ToString()) %></td></tr>
<tr><td>联系地址</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_06"].ToString()) %></td><td>邮编</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_11"].ToString()) %></td><td>客户类型</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_14"].ToString()) %></td></tr>
<tr><td>客户种类</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_104"].ToString()) %></td><td>主营行业</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_105"].ToString()) %></td><td>客户阶段</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_106"].ToString()) %></td></tr>
<tr><td>客户来源</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_107"].ToString()) %></td><td>归属业务员</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_15"].ToString()) %></td><td>录入人</td><td><%# Server.HtmlEncode(dt.Rows[0]["client_103"].ToString()) %></td></tr>
<tr><td>录入时间</td><td><%# dt.Rows[0]["client_13"] %></td><td>备注</td><td colspan="3"><%# Server.HtmlEncode(dt.Rows[0]["client_108"].ToString()) %></td></tr>
</table>
<div>
<a href="client_info_home.aspx?keyid=<%# dt.Rows[0]["client_01"] %>" target="tab">联系人</a> |
<a href="client_info_lx.aspx?keyid=<%# dt.Rows[0]["client_01"] %>" target="tab">联系记录</a> |
<a href="client_info_visit.aspx?keyid=<%# dt.Rows[0]["client_01"] %>" target="tab">客户回访</a> |
<a href="client_info_cc.aspx?keyid=<%# dt.Rows[0]["client_01"] %>" target="tab">合同</a> |
<a href="client_info_jh.aspx?keyid=<%# dt.Rows[0]["client_01"] %>" target="tab">机会</a> |
<a href="client_info_yw.aspx?keyid=<%# dt.Rows[0]["client_01"] %>" target="tab">订单</a> |
<a href="client_info_zj.aspx?keyid=<%# dt.Rows[0]["client_01"] %>" target="tab">交易明细</a></div>
<iframe name="tab" src="client_info_home.aspx?keyid=<%# dt.Rows[0]["client_01"] %>" width="100%" height="400" frameborder="0"></iframe>
<% } %>
</asp:Content>
