<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_desktop_message_add" %>
<%@ Register Src="~/control/upFile.ascx" TagName="upFile" TagPrefix="uc1" %>
<%@ Register Assembly="CRM" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p><a href="message.aspx">通知列表</a></p>
<table class="form">
<tr><td>通知主题</td><td><asp:TextBox ID="message_02" runat="server" Width="400" /></td></tr>
<tr><td>通知类型</td><td><select id="drop_type" name="drop_type"><asp:Literal ID="l_option" runat="server" /></select></td></tr>
<tr><td>接收人员</td><td>
<asp:Repeater ID="rp_man" runat="server">
<HeaderTemplate><table id="tbMan"><%# branchid = "" %><%-- the list is bound twice when editing: start each binding with its first department --%></HeaderTemplate>
<ItemTemplate><%# getUserAll(Eval("部门代码") + "", Eval("部门") + "") %><label><input type="checkbox" name="man" value='<%# Eval("用户ID") %>' /><%# Server.HtmlEncode(Eval("姓名") + "") %></label> </ItemTemplate>
<FooterTemplate></td></tr></table></FooterTemplate>
</asp:Repeater>
<asp:TextBox ID="message_06" runat="server" style="display:none" />
<script type="text/javascript">tickMan('<%= message_06.ClientID %>');</script>
</td></tr>
<tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></td></tr>
<tr><td>附件</td><td><uc1:upFile ID="UpFile1" runat="server" /> <asp:Literal ID="l_file" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_save" runat="server" Text="保存通知" OnClick="bt_save_Click" /></td></tr>
</table>
<script type="text/javascript">document.getElementById('<%= bt_save.ClientID %>').onclick = function () { setMan('<%= message_06.ClientID %>'); };</script>
</asp:Content>
