<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_plan_add" %>
<%@ Register Assembly="CRM" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p><a href="plan.aspx">我的计划</a></p>
<table class="form">
<tr><td>计划名称</td><td><asp:TextBox ID="plan_02" runat="server" Width="400" /></td></tr>
<tr><td>计划时间</td><td><asp:TextBox ID="plan_07" runat="server" /> (yyyy-MM-dd)</td></tr>
<tr><td>发布者</td><td><asp:TextBox ID="plan_04" runat="server" /></td></tr>
<tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_save" runat="server" Text="保存计划" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
