<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="ASP.manager_CRM_order_userAdd" %>
<%@ Register Src="~/control/dropTree.ascx" TagName="dropTree" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
function getPinYin(v){<%= ClientScript.GetCallbackEventReference(this, "v", "setPinYin", null) %>;}
function setPinYin(r){document.getElementById('<%= client_102.ClientID %>').value=r;}
</script>
<div class="title"><asp:Label ID="l_tit" runat="server" Text="编辑客户" /> <a href="client.aspx">客户列表</a></div>
<table class="list">
<tr><td>公司名称</td><td><asp:TextBox ID="client_101" runat="server" onkeyup="getPinYin(this.value)" onchange="getPinYin(this.value)" /></td>
<td>助记名称</td><td><asp:TextBox ID="client_102" runat="server" /></td></tr>
<tr><td>联系人</td><td><asp:TextBox ID="client_02" runat="server" /></td>
<td>性别</td><td><% bool nv = dt.Rows.Count > 0 && dt.Rows[0]["client_03"].ToString() == "女"; %>
<input type="radio" name="radio_Sex" value="男" <%= nv ? "" : "checked" %> />男 <input type="radio" name="radio_Sex" value="女" <%= nv ? "checked" : "" %> />女</td></tr>
<tr><td>电话</td><td><asp:TextBox ID="client_04" runat="server" /></td><td>传真</td><td><asp:TextBox ID="client_05" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="client_10" runat="server" /></td><td>职务</td><td><asp:TextBox ID="client_09" runat="server" /></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox ID="client_07" runat="server" /></td><td>网址</td><td><asp:TextBox ID="client_08" runat="server" /></td></tr>
<tr><td>联系地址</td><td><asp:TextBox ID="client_06" runat="server" /></td><td>邮编</td><td><asp:TextBox ID="client_11" runat="server" /></td></tr>
<tr><td>QQ号</td><td><asp:TextBox ID="client_12" runat="server" /></td>
<td>客户类型</td><td><% bool gr = dt.Rows.Count > 0 && dt.Rows[0]["client_14"].ToString() == "个人"; %>
<input type="radio" name="user_sort" value="单位" <%= gr ? "" : "checked" %> />单位 <input type="radio" name="user_sort" value="个人" <%= gr ? "checked" : "" %> />个人</td></tr>
<tr><td>归属业务员</td><td><select id="drop_15" name="drop_15"><asp:Literal ID="label_15" runat="server" /></select></td>
<td>客户种类</td><td><select id="drop_104" name="drop_104"><asp:Literal ID="label_104" runat="server" /></select></td></tr>
<tr><td>主营行业</td><td><select id="drop_105" name="drop_105"><asp:Literal ID="label_105" runat="server" /></select></td>
<td>客户阶段</td><td><select id="drop_106" name="drop_106"><asp:Literal ID="label_106" runat="server" /></select></td></tr>
<tr><td>客户来源</td><td><select id="drop_107" name="drop_107"><asp:Literal ID="label_107" runat="server" /></select></td>
<td>所在地区</td><td><uc1:dropTree ID="drop_city" runat="server" TableName="tbcity" /></td></tr>
<tr><td>录入人</td><td><asp:TextBox ID="client_103" runat="server" ReadOnly="true" /></td>
<td>备注</td><td><asp:TextBox ID="client_108" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td colspan="4"><asp:Button ID="bt_save" runat="server" Text="保存修改" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
