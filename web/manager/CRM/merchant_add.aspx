<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_merchant_add" Title="产品" %>
<%@ Register Src="~/control/dropTree.ascx" TagName="dropTree" TagPrefix="uc1" %>
<%@ Register Src="~/control/upFile.ascx" TagName="upFile" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title">添加 / 编辑产品 <a href="merchant.aspx">产品列表</a></div>
<table class="list">
<tr><td>产品名称</td><td><asp:TextBox ID="merchant_02" runat="server" /></td><td>产品编码</td><td><asp:TextBox ID="merchant_03" runat="server" /></td></tr>
<tr><td>产品分类</td><td><uc1:dropTree ID="drop" runat="server" TableName="tbmerchant_sort" ShowNull="true" /><asp:TextBox ID="merchant_04" runat="server" style="display:none" /></td>
<td>品牌</td><td><select id="drop_brand" name="drop_brand"><%= Result %></select><asp:TextBox ID="merchant_05" runat="server" style="display:none" /></td></tr>
<tr><td>型号</td><td><asp:TextBox ID="merchant_06" runat="server" /></td><td>规格</td><td><asp:TextBox ID="merchant_07" runat="server" /></td></tr>
<tr><td>单位</td><td><select id="drop_unit" name="drop_unit"><asp:Literal ID="l_unit" runat="server" /></select></td><td>产地</td><td><asp:TextBox ID="merchant_09" runat="server" /></td></tr>
<tr><td>售价</td><td><asp:TextBox ID="merchant_10" runat="server" /></td><td>进价</td><td><asp:TextBox ID="merchant_11" runat="server" /></td></tr>
<tr><td>状态</td><td><asp:CheckBox ID="check_12" runat="server" Text="可销售" /></td><td>录入人</td><td><asp:TextBox ID="merchant_14" runat="server" /></td></tr>
<tr><td>图片</td><td colspan="3"><uc1:upFile ID="UpFile1" runat="server" /><br /><asp:Image ID="pic_13" runat="server" Visible="false" Width="120" /></td></tr>
<tr><td>说明</td><td colspan="3"><asp:TextBox ID="merchant_15" runat="server" TextMode="MultiLine" Columns="60" Rows="4" /></td></tr>
<tr><td colspan="4"><asp:Button ID="bt_save" runat="server" Text="保存产品" OnClick="bt_save_Click" OnClientClick="setTexts()" /></td></tr>
</table>
<asp:Label ID="l_option" runat="server" />
<script type="text/javascript">
var sortDrop=document.getElementById('d_<%= drop.UniqueID %>');
function getBrand(arg){<%= ClientScript.GetCallbackEventReference(this, "arg", "setBrand", null) %>;}
function setBrand(r){var b=document.getElementById('drop_brand');b.innerHTML=r;}
function txt(s){return s.selectedIndex<0?"":s.options[s.selectedIndex].text;}
function setTexts(){document.getElementById('<%= merchant_04.ClientID %>').value=txt(sortDrop);document.getElementById('<%= merchant_05.ClientID %>').value=txt(document.getElementById('drop_brand'));}
sortDrop.onchange=function(){getBrand(sortDrop.value);};
</script>
</asp:Content>
