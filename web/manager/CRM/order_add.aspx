<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_order_add" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><asp:Label ID="l_tit" runat="server" Text="编辑订单" /> <a href="order.aspx">订单列表</a></div>
<table class="list">
<tr><td>订单编号</td><td><asp:TextBox ID="order_02" runat="server" /> (空则自动生成)</td><td>订单主题</td><td><asp:TextBox ID="order_03" runat="server" /></td></tr>
<tr><td>客户名称</td><td><asp:TextBox ID="order_04" runat="server" /> 编号<asp:TextBox ID="client_01" runat="server" Width="40" /> <a href="javascript:pickOpen('khm')">选择</a></td><td>联系人</td><td><asp:TextBox ID="order_05" runat="server" /> <a href="javascript:pickOpen('lxr')">选择</a></td></tr>
<tr><td>联系电话</td><td><asp:TextBox ID="order_06" runat="server" /></td><td>出售时间</td><td><asp:TextBox ID="order_07" runat="server" /> (2026-01-31)</td></tr>
<tr><td>销售人员</td><td><asp:TextBox ID="order_08" runat="server" /> <a href="javascript:pickOpen('xsr')">选择</a></td><td>送货地址</td><td><asp:TextBox ID="order_09" runat="server" /></td></tr>
<tr><td>备注</td><td><asp:TextBox ID="order_10" runat="server" /></td><td>付款金额</td><td><asp:TextBox ID="order_15" runat="server" /></td></tr>
<tr><td>付款方式</td><td><select id="drop_11" name="drop_11"><asp:Literal ID="label_11" runat="server" /></select></td><td>发票类型</td><td><select id="drop_12" name="drop_12"><asp:Literal ID="label_12" runat="server" /></select></td></tr>
<tr><td>付款状态</td><td><select id="drop_14" name="drop_14"><option>未付款</option><option>部分付款</option><option>已付款</option></select></td><td>收款帐户</td><td><asp:TextBox ID="order_13" runat="server" /></td></tr>
<tr><td>付款说明</td><td><asp:TextBox ID="order_16" runat="server" /></td><td>入款时间</td><td><asp:TextBox ID="order_17" runat="server" /></td></tr>
</table>
<table class="list" id="lines"><tr><th>产品名称</th><th>数量</th><th>定价</th><th>小计</th><th><a href="javascript:lineCall('Add|')">添加明细</a></th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr id="line_<%# h("编号") %>"><td><input type="hidden" name="txtID_<%# Container.ItemIndex %>" value="<%# h("编号") %>" /><input name="txtName_<%# Container.ItemIndex %>" value="<%# h("产品名称") %>" /> <a href="javascript:pickOpen('cp',<%# Container.ItemIndex %>)">选</a></td>
<td><input name="txtNum_<%# Container.ItemIndex %>" value="<%# h("数量") %>" size="5" /></td><td><input name="txtPrice_<%# Container.ItemIndex %>" value="<%# h("定价") %>" size="8" /></td>
<td><%# h("小计") %></td><td><a href="javascript:lineCall('Del|<%# h("编号") %>')">删除</a></td></tr>
</ItemTemplate></asp:Repeater></table>
<p><asp:Button ID="bt_save" runat="server" Text="保存订单" OnClick="bt_save_Click" /><asp:TextBox ID="txtopener" runat="server" style="display:none" /></p>
<asp:Label ID="l_option" runat="server" />
<script type="text/javascript">
var lineNo=<%= rp.Items.Count %>;
function lineCall(arg){if(arg.indexOf("Del|")==0&&!confirm("确定删除?"))return;<%= ClientScript.GetCallbackEventReference(this, "arg", "lineBack", "arg") %>;}
function lineBack(r,arg){var p=r.split("|");
if(p[0]=="Add"&&p[2]){var i=lineNo++,tr=document.getElementById("lines").insertRow(-1);tr.id="line_"+p[2];
tr.innerHTML='<td><input type="hidden" name="txtID_'+i+'" value="'+p[2]+'" /><input name="txtName_'+i+'" /> <a href="javascript:pickOpen(\'cp\','+i+')">选</a></td><td><input name="txtNum_'+i+'" size="5" /></td><td><input name="txtPrice_'+i+'" size="8" /></td><td></td><td><a href="javascript:lineCall(\'Del|'+p[2]+'\')">删除</a></td>';}
else if(p[0]=="Del"&&p[1]!="0"){var tr=document.getElementById("line_"+arg.substring(4));if(tr)tr.parentNode.removeChild(tr);}}
var pickLine=null;
function pickOpen(t,line){pickLine=line;window.open("client_list.aspx?type="+t,"pick","width=640,height=420,scrollbars=yes");}
function listBack(t,id,n,net){var g=function(x){return document.getElementById(x);},l=function(x){return document.getElementsByName(x+pickLine)[0];};
if(t=="khm"){g("<%= order_04.ClientID %>").value=n;g("<%= client_01.ClientID %>").value=id;}else if(t=="lxr")g("<%= order_05.ClientID %>").value=n;
else if(t=="xsr")g("<%= order_08.ClientID %>").value=n;else if(t=="cp"&&l("txtName_")){l("txtName_").value=net;l("txtPrice_").value=n;}}
if(window.opener||/[?&]clientid=/.test(location.search))document.getElementById("<%= txtopener.ClientID %>").value="True";
</script>
</asp:Content>
