<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_desktop_file_add" %>
<%@ Register Src="~/control/upFile.ascx" TagName="upFile" TagPrefix="uc1" %>
<%@ Register Assembly="CRM" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p><a href="file.aspx">文档列表</a></p>
<table class="form">
<tr><td>文档名称</td><td><asp:TextBox ID="file_02" runat="server" Width="400" /></td></tr>
<tr><td>文档类型</td><td><select id="drop_class" name="drop_class"><asp:Literal ID="l_option" runat="server" /></select></td></tr>
<tr><td>发布日期</td><td><asp:TextBox ID="file_04" runat="server" /> (yyyy-MM-dd)</td></tr>
<tr><td>发布者</td><td><asp:TextBox ID="file_05" runat="server" /></td></tr>
<tr><td>下载次数</td><td><asp:TextBox ID="file_08" runat="server" Text="0" /></td></tr>
<tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></td></tr>
<tr><td>附件</td><td><uc1:upFile ID="UpFile1" runat="server" /> <asp:Literal ID="l_file" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="bt_save" runat="server" Text="保存文档" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
