<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_hap_add" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><%= title %> <a href="hap.aspx">返回列表</a></div>
<table class="list" width="100%">
<tr><td>机会主题</td><td><asp:TextBox ID="hap_02" runat="server" Columns="50" /></td></tr>
<tr><td>客户</td><td><asp:TextBox ID="hap_07" runat="server" /> 客户编号 <asp:TextBox ID="client_01" runat="server" Width="60" /></td></tr>
<tr><td>联系人</td><td><asp:TextBox ID="hap_05" runat="server" /></td></tr>
<tr><td>联系电话</td><td><asp:TextBox ID="hap_08" runat="server" /></td></tr>
<tr><td>阶段</td><td><select name="drop_13" id="drop_13"><asp:Literal ID="label_13" runat="server" /></select></td></tr>
<tr><td>来源</td><td><select name="drop_15" id="drop_15"><asp:Literal ID="label_15" runat="server" /></select></td></tr>
<tr><td>状态</td><td><select name="drop_16" id="drop_16"><asp:Literal ID="label_16" runat="server" /></select></td></tr>
<tr><td>发现时间</td><td><asp:TextBox ID="hap_09" runat="server" /></td></tr>
<tr><td>预计成交</td><td><asp:TextBox ID="hap_10" runat="server" /></td></tr>
<tr><td>预计金额</td><td><asp:TextBox ID="hap_11" runat="server" /></td></tr>
<tr><td>可能性</td><td><asp:TextBox ID="hap_14" runat="server" /></td></tr>
<tr><td>负责人</td><td><asp:TextBox ID="hap_04" runat="server" /></td></tr>
<tr><td>机会描述</td><td><asp:TextBox ID="hap_12" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_save" runat="server" OnClick="bt_save_Click" /><asp:TextBox ID="txtopener" runat="server" style="display:none" /></td></tr>
</table>
<script type="text/javascript">
if (window.opener || /[?&]clientid=/.test(location.search)) document.getElementById("<%= txtopener.ClientID %>").value = "True";
</script>
</asp:Content>
