<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_note_list" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
function pick(a) { if (window.opener && opener.addPhrase) opener.addPhrase(a.getAttribute('data-text')); window.close(); }
</script>
<div class="nav"><%= title %>：<asp:TextBox ID="txtsear" runat="server" /> <asp:Button ID="bt_sear" runat="server" Text="搜索" /></div>
<table class="list"><tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
<td><a href="#" data-id="<%# Eval("nid") %>" data-text="<%# HttpUtility.HtmlAttributeEncode(Eval("netname").ToString()) %>" onclick="pick(this);return false;"><%# HttpUtility.HtmlEncode(Eval("name").ToString()) %></a></td><%# Container.ItemIndex % 2 == 1 ? "</tr><tr>" : "" %>
</ItemTemplate></asp:Repeater>
</tr></table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
