<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_order_img" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">销售统计 <a href="order_financing.aspx">销售明细</a> <a href="order.aspx">订单列表</a></div>
<p>日期 <asp:TextBox ID="dateStart" runat="server" Width="80" /> 至 <asp:TextBox ID="dateEnd" runat="server" Width="80" />
<asp:RadioButtonList ID="radio_style" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">销量</asp:ListItem><asp:ListItem>销售额</asp:ListItem></asp:RadioButtonList>
<asp:RadioButtonList ID="radio_pole" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">饼状</asp:ListItem><asp:ListItem>柱状</asp:ListItem></asp:RadioButtonList>
<asp:Button ID="bt_stat" runat="server" Text="统计" OnClick="bt_stat_Click" /></p>
<asp:Panel ID="Panel1" runat="server" />
</asp:Content>
