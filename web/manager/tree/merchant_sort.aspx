<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_tree_merchant_sort" Title="产品分类" %>
<%@ Register Src="~/control/dropTree.ascx" TagName="dropTree" TagPrefix="uc1" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
string pad(string id) { int d = (id.Length - 1) / 3; return new string('　', d * 2) + (d > 0 ? "├" : "╋"); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><asp:Repeater ID="rp_title" runat="server"><ItemTemplate><a href="type.aspx?treeClass=<%# Server.UrlEncode(Eval("编号").ToString()) %>"><%# h("名称") %></a> </ItemTemplate></asp:Repeater>
 <b>产品分类</b> <a href="/manager/CRM/merchant.aspx">产品列表</a></div>
<table width="100%"><tr><td valign="top" width="50%">
<table class="list" width="100%"><tr><th>分类</th><th>操作</th></tr>
<asp:Repeater ID="rp_tree" runat="server"><ItemTemplate>
<tr><td><%# pad(Eval("id").ToString()) %><%# h("名称") %></td>
<td><a href="merchant_sort.aspx?classid=<%# Server.UrlEncode(Eval("id").ToString()) %>&amp;type=edit">编辑</a>
<a href="merchant_sort.aspx?classid=<%# Server.UrlEncode(Eval("id").ToString()) %>&amp;type=del" onclick="return confirm('确定删除?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater></table>
</td><td valign="top">
<table class="list">
<tr><td>上级分类</td><td><uc1:dropTree ID="drop" runat="server" TableName="tbmerchant_sort" ShowNull="true" /> (空为顶级)</td></tr>
<tr><td>分类名称</td><td><asp:TextBox ID="txt_name" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_name" ErrorMessage="请填写名称" /></td></tr>
<tr><td>品牌</td><td><asp:Label ID="l_check" runat="server" /><asp:TextBox ID="txt_brand" runat="server" style="display:none" /></td></tr>
<tr><td colspan="2"><asp:Button ID="bt_add" runat="server" Text="添加分类" OnClick="bt_add_Click" />
<% if (Request["type"] == "edit") { %><asp:Button ID="bt_edit" runat="server" Text="修改分类" OnClick="bt_edit_Click" /><% } %> <a href="merchant_sort.aspx">新分类</a></td></tr>
</table>
</td></tr></table>
<script type="text/javascript">
var brandBox=document.getElementById('<%= txt_brand.ClientID %>'),checkBox=document.getElementById('<%= l_check.ClientID %>');
function selectChecked(c){var v=brandBox.value||",";v=v.replace(","+c.value+",",",");if(c.checked)v+=c.value+",";brandBox.value=v==","?"":v;}
function markChecked(){var c=checkBox.getElementsByTagName("input");for(var i=0;i<c.length;i++)c[i].checked=(","+brandBox.value+",").indexOf(","+c[i].value+",")>=0;}
function getCheck(arg){<%= ClientScript.GetCallbackEventReference(this, "arg", "setCheck", null) %>;}
function setCheck(r){checkBox.innerHTML=r;markChecked();}
document.getElementById('d_<%= drop.UniqueID %>').onchange=function(){getCheck(this.value);};
markChecked();
</script>
</asp:Content>
