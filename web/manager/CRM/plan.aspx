<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_plan" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table class="tab"><tr><td><a href="plan.aspx">我的计划</a> | <a href="plan.aspx?type=under">下属计划</a> | <a href="plan_add.aspx">添加计划</a></td></tr>
<tr><td>计划时间 <asp:TextBox ID="dateStart" runat="server" Width="90" /> 至 <asp:TextBox ID="dateEnd" runat="server" Width="90" />
部门 <select id="drop_sear" name="drop_sear"><option value="">全部</option><%= cbClass.staticClass.getOption(cbClass.DataClass.GetTable("select branch_01,branch_02 from tbbranch order by branch_01")) %></select>
<script type="text/javascript">document.getElementById('drop_sear').value = '<%= HttpUtility.JavaScriptStringEncode(Request["drop_sear"] ?? "") %>';</script>
<asp:Button ID="bt_sear" runat="server" Text="查询" /></td></tr></table>
<h3><asp:Label ID="l_tit" runat="server" Text="我的计划" /></h3>
<table class="list" id="tbList">
<tr><th><input type="checkbox" onclick="selectChecked(this.checked,'tbList')" /></th><th>计划名称</th><th>发布者</th><th>发布时间</th><th>计划时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="cbid" value='<%# Eval("编号") %>' /></td>
<td><a href='plan_show.aspx?keyid=<%# Eval("编号") %>'><%# Server.HtmlEncode(Eval("计划名称") + "") %></a></td>
<td><%# Server.HtmlEncode(Eval("发布者") + "") %></td><td><%# Eval("发布时间") %></td><td><%# Eval("计划时间") %></td>
<td><a href='plan_add.aspx?keyid=<%# Eval("编号") %>'>编辑</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<input type="button" value="删除" onclick="delChecked()" />
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
