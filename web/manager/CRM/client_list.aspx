<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_CRM_client_list" %>
<%@ Register Src="~/control/pageGo.ascx" TagName="pageGo" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// Gives the chosen row to the page that opened the picker: listBack(type, id, name, netname).
function pick(a){var w=window.opener||(window.parent!=window?window.parent:null);
if(w&&w.listBack)w.listBack('<%= HttpUtility.JavaScriptStringEncode(Request["type"] ?? "") %>',a.getAttribute('data-id'),a.getAttribute('data-name'),a.getAttribute('data-net'));
window.returnValue=a.getAttribute('data-name');if(window.opener)window.close();return false;}
</script>
<div class="title"><%= title %> <asp:TextBox ID="txtsear" runat="server" /> <asp:Button ID="bt_search" runat="server" Text="搜索" OnClick="bt_search_Click" /></div>
<table class="list" width="100%"><tr>
<asp:Repeater ID="rp" runat="server"><ItemTemplate><%# Container.ItemIndex % 2 == 0 && Container.ItemIndex > 0 ? "</tr><tr>" : "" %>
<td><a href="#" onclick="return pick(this)" data-id="<%# Eval("nid") %>" data-name="<%# Server.HtmlEncode(Eval("name").ToString()) %>" data-net="<%# Server.HtmlEncode(Eval("netname").ToString()) %>"><%# Server.HtmlEncode(Eval("name").ToString()) %></a> <%# Server.HtmlEncode(Eval("netname").ToString()) %></td>
</ItemTemplate></asp:Repeater>
</tr></table>
<uc1:pageGo ID="PageGo1" runat="server" />
</asp:Content>
