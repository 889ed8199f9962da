<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_img" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">客户统计 <a href="client.aspx">客户列表</a></div>
<table>
<tr><td>录入日期</td><td><asp:TextBox ID="dateStart" runat="server" Width="90" /> 至 <asp:TextBox ID="dateEnd" runat="server" Width="90" /></td></tr>
<tr><td>统计方式</td><td><asp:RadioButtonList ID="radio_style" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Selected="True">地区</asp:ListItem><asp:ListItem>种类</asp:ListItem><asp:ListItem>行业</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>图形</td><td><asp:RadioButtonList ID="radio_pole" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Selected="True">饼状</asp:ListItem><asp:ListItem>柱状</asp:ListItem></asp:RadioButtonList>
<asp:Button ID="bt_stat" runat="server" Text="统计" OnClick="bt_stat_Click" /></td></tr>
</table>
<asp:Panel ID="Panel1" runat="server" CssClass="chart"></asp:Panel>
</asp:Content>
