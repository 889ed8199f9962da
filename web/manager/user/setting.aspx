<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_user_setting" Title="个人资料" %>
<%@ Register Src="~/control/dropTree.ascx" TagName="dropTree" TagPrefix="uc1" %>
<%@ Register Src="~/control/upFile.ascx" TagName="upFile" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p><a href="setting.aspx">个人资料</a> | <a href="password.aspx">修改密码</a></p>
<% bool girl = dt.Rows.Count > 0 && dt.Rows[0]["user_06"].ToString() == "女"; %>
<table class="form">
<tr><td>姓名</td><td><asp:TextBox ID="user_03" runat="server" /></td><td>性别</td><td><label><input type="radio" name="radio_Sex" value="男" <%= girl ? "" : "checked" %> />男</label> <label><input type="radio" name="radio_Sex" value="女" <%= girl ? "checked" : "" %> />女</label></td></tr>
<tr><td>出生日期</td><td><asp:TextBox ID="user_07" runat="server" /></td><td>电话</td><td><asp:TextBox ID="user_08" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="user_09" runat="server" /></td><td>传真</td><td><asp:TextBox ID="user_10" runat="server" /></td></tr>
<tr><td>邮编</td><td><asp:TextBox ID="user_11" runat="server" /></td><td>电子邮件</td><td><asp:TextBox ID="user_12" runat="server" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox ID="user_13" runat="server" /></td><td>地区</td><td><uc1:dropTree ID="drop" runat="server" TableName="tbcity" ShowNull="true" /></td></tr>
<tr><td>地址</td><td colspan="3"><asp:TextBox ID="user_20" runat="server" Width="400" /></td></tr>
<tr><td>照片</td><td colspan="3"><asp:Image ID="imgPhoto" runat="server" ImageUrl="/images/myphoto.gif" Width="90" /><br /><uc1:upFile ID="UpFile1" runat="server" /></td></tr>
<tr><td></td><td colspan="3"><asp:Button ID="bt_save" runat="server" Text="保存资料" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
