<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_hap" Title="销售机会" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<script runat="server">
string h(string c) { return Server.HtmlEncode(Eval(c).ToString()); }
</script>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="title"><asp:Label ID="l_tit" runat="server" Text="销售机会" /> <a href="hap_add.aspx">添加机会</a>
 查找: <input type="text" id="key" value="<%= Server.HtmlEncode(Request["go"] ?? "") %>" />
 <input type="button" value="查找" onclick="location.href='hap.aspx?go='+encodeURIComponent(document.getElementById('key').value)" />
 <input type="button" value="删除选中" onclick="delChecked()" /></div>
<table class="list" width="100%">
<tr><th></th><th>机会主题</th><th>客户</th><th>阶段</th><th>来源</th><th>状态</th><th>可能性</th><th>负责人</th><th>发现时间</th><th>操作</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="cbid" value="<%# h("编号") %>" /></td><td><a href="hap_show.aspx?keyid=<%# h("编号") %>"><%# h("机会主题") %></a></td><td><%# h("客户") %></td><td><%# h("阶段") %></td><td><%# h("来源") %></td><td><%# h("状态") %></td><td><%# h("可能性") %></td><td><%# h("负责人") %></td><td><%# h("发现时间") %></td>
<td><a href="hap_add.aspx?keyid=<%# h("编号") %>">编辑</a> <a href="hap.aspx?delid=<%# h("编号") %>" onclick="return confirm('确定删除?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
