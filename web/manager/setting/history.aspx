<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_setting_history" Title="操作记录" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<%@ Register Src="~/manager/setting/setting.ascx" TagName="setting" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc1:setting ID="Setting1" runat="server" />
<h3>操作记录</h3>
<table class="list" id="tbList">
<tr><th><input type="checkbox" onclick="selectChecked(this.checked,'tbList')" /></th><th>编号</th><th>操作内容</th><th>操作人</th><th>操作时间</th></tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="cbid" value='<%# Eval("编号") %>' /></td><td><%# Eval("编号") %></td>
<td><%# Server.HtmlEncode(Eval("操作内容") + "") %></td><td><%# Server.HtmlEncode(Eval("操作人") + "") %></td><td><%# Eval("操作时间") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<input type="button" value="删除" onclick="delChecked()" />
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
