<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_client_pactAdd" Title="客户合同" %>
<%@ Register Src="~/control/upFile.ascx" TagName="upFile" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= typeName %>合同</div>
<table class="list" width="100%">
<tr><td>合同编号</td><td><asp:TextBox ID="pact_02" runat="server" /></td></tr>
<tr><td>合同分类</td><td><select name="drop_03" id="drop_03"><asp:Literal ID="label_03" runat="server" /></select></td></tr>
<tr><td>合同名称</td><td><asp:TextBox ID="pact_04" runat="server" Columns="50" /></td></tr>
<tr><td>用户名称</td><td><asp:TextBox ID="pact_05" runat="server" /></td></tr>
<tr><td>签约人</td><td><asp:TextBox ID="pact_06" runat="server" /></td></tr>
<tr><td>签约时间</td><td><asp:TextBox ID="pact_07" runat="server" /></td></tr>
<tr><td>到期时间</td><td><asp:TextBox ID="pact_13" runat="server" /></td></tr>
<tr><td>合同金额</td><td><asp:TextBox ID="pact_11" runat="server" /></td></tr>
<tr><td>合同文件</td><td><uc1:upFile ID="UpFile1" runat="server" /> <asp:Label ID="l_file" runat="server" /></td></tr>
<tr><td>合同内容</td><td><asp:TextBox ID="pact_10" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_save" runat="server" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
