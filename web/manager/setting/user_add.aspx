<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manager/MG.master" Inherits="manager_setting_user_add" Title="员工" %>
<%@ Register Src="~/control/dropTree.ascx" TagName="dropTree" TagPrefix="uc1" %>
<%@ Register Src="~/control/upFile.ascx" TagName="upFile" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p><a href="../user/userMana.aspx">员工列表</a> | <a href="user_add.aspx">添加员工</a></p>
<% bool d = dt.Rows.Count > 0, girl = d && dt.Rows[0]["user_06"].ToString() == "女", off = d && dt.Rows[0]["user_18"].ToString() == "0"; %>
<table class="form">
<tr><td>账号</td><td><asp:TextBox ID="user_02" runat="server" /></td><td>姓名</td><td><asp:TextBox ID="user_03" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="user_04" runat="server" /></td><td>性别</td><td><label><input type="radio" name="radio_Sex" value="男" <%= girl ? "" : "checked" %> />男</label> <label><input type="radio" name="radio_Sex" value="女" <%= girl ? "checked" : "" %> />女</label></td></tr>
<tr><td>出生日期</td><td><asp:TextBox ID="user_07" runat="server" /></td><td>电话</td><td><asp:TextBox ID="user_08" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="user_09" runat="server" /></td><td>传真</td><td><asp:TextBox ID="user_10" runat="server" /></td></tr>
<tr><td>邮编</td><td><asp:TextBox ID="user_11" runat="server" /></td><td>电子邮件</td><td><asp:TextBox ID="user_12" runat="server" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox ID="user_13" runat="server" /></td><td>身份证号</td><td><asp:TextBox ID="user_15" runat="server" /></td></tr>
<tr><td>学历</td><td><asp:TextBox ID="user_16" runat="server" /></td><td>职务</td><td><asp:TextBox ID="user_17" runat="server" /></td></tr>
<tr><td>状态</td><td><label><input type="radio" name="radio_duty" value="1" <%= off ? "" : "checked" %> />在职</label> <label><input type="radio" name="radio_duty" value="0" <%= off ? "checked" : "" %> />离职</label></td><td>备注</td><td><asp:TextBox ID="user_19" runat="server" /></td></tr>
<tr><td>地区</td><td><uc1:dropTree ID="drop" runat="server" TableName="tbcity" ShowNull="true" /></td><td>部门</td><td><uc1:dropTree ID="dropbranch" runat="server" TableName="tbbranch" ShowNull="true" /></td></tr>
<tr><td>地址</td><td colspan="3"><asp:TextBox ID="user_20" runat="server" Width="400" /></td></tr>
<tr><td>照片</td><td colspan="3"><asp:Image ID="imgPhoto" runat="server" ImageUrl="/images/myphoto.gif" Width="90" /><br /><uc1:upFile ID="UpFile1" runat="server" /></td></tr>
<tr><td></td><td colspan="3"><asp:Button ID="bt_save" runat="server" Text="保存员工" OnClick="bt_save_Click" /></td></tr>
</table>
</asp:Content>
