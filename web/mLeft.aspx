<%@ Page Language="C#" AutoEventWireup="true" Inherits="mLeft" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>菜单</title>
<link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:TreeView ID="TreeView1" runat="server" Target="mainFrame" ShowLines="false" NodeIndent="12">
<Nodes>
<asp:TreeNode Text="我的桌面" SelectAction="Expand">
<asp:TreeNode Text="桌面" NavigateUrl="/index.aspx" />
<asp:TreeNode Text="通知公告" NavigateUrl="/manager/desktop/message.aspx" />
<asp:TreeNode Text="发布通知" NavigateUrl="/manager/desktop/message_add.aspx" />
<asp:TreeNode Text="工作计划" NavigateUrl="/manager/CRM/plan.aspx" />
<asp:TreeNode Text="添加计划" NavigateUrl="/manager/CRM/plan_add.aspx" />
</asp:TreeNode>
<asp:TreeNode Text="客户管理" SelectAction="Expand">
<asp:TreeNode Text="客户列表" NavigateUrl="/manager/CRM/client.aspx" />
<asp:TreeNode Text="添加客户" NavigateUrl="/manager/CRM/order_userAdd.aspx" />
<asp:TreeNode Text="联系人" NavigateUrl="/manager/CRM/client_man.aspx" />
<asp:TreeNode Text="添加联系人" NavigateUrl="/manager/CRM/client_man_add.aspx" />
<asp:TreeNode Text="联系记录" NavigateUrl="/manager/CRM/client_linkLog.aspx" />
<asp:TreeNode Text="客户回访" NavigateUrl="/manager/CRM/client_visit.aspx" />
<asp:TreeNode Text="销售机会" NavigateUrl="/manager/CRM/hap.aspx" />
<asp:TreeNode Text="添加机会" NavigateUrl="/manager/CRM/hap_add.aspx" />
<asp:TreeNode Text="客户统计" NavigateUrl="/manager/CRM/client_img.aspx" />
</asp:TreeNode>
<asp:TreeNode Text="产品订单" SelectAction="Expand">
<asp:TreeNode Text="产品列表" NavigateUrl="/manager/CRM/merchant.aspx" />
<asp:TreeNode Text="添加产品" NavigateUrl="/manager/CRM/merchant_add.aspx" />
<asp:TreeNode Text="产品分类" NavigateUrl="/manager/tree/merchant_sort.aspx" />
<asp:TreeNode Text="订单列表" NavigateUrl="/manager/CRM/order.aspx" />
<asp:TreeNode Text="添加订单" NavigateUrl="/manager/CRM/order_add.aspx" />
<asp:TreeNode Text="销售明细" NavigateUrl="/manager/CRM/order_financing.aspx" />
<asp:TreeNode Text="销售统计" NavigateUrl="/manager/CRM/order_img.aspx" />
</asp:TreeNode>
<asp:TreeNode Text="办公资料" SelectAction="Expand">
<asp:TreeNode Text="文档管理" NavigateUrl="/manager/desktop/file.aspx" />
<asp:TreeNode Text="添加文档" NavigateUrl="/manager/desktop/file_add.aspx" />
<asp:TreeNode Text="知识库" NavigateUrl="/manager/desktop/know.aspx" />
<asp:TreeNode Text="添加知识" NavigateUrl="/manager/CRM/know_add.aspx" />
</asp:TreeNode>
<asp:TreeNode Text="手机短信" SelectAction="Expand">
<asp:TreeNode Text="发送短信" NavigateUrl="/manager/note/note.aspx" />
<asp:TreeNode Text="短信余额" NavigateUrl="/manager/note/note_money.aspx" />
<asp:TreeNode Text="常用短语" NavigateUrl="/manager/note/phrase.aspx" />
<asp:TreeNode Text="添加短语" NavigateUrl="/manager/note/phrase_add.aspx" />
<asp:TreeNode Text="短信顾问" NavigateUrl="/manager/note/adviser.aspx" />
<asp:TreeNode Text="预约服务" NavigateUrl="/manager/bespeak/bespeak.aspx" />
</asp:TreeNode>
<asp:TreeNode Text="系统设置" SelectAction="Expand">
<asp:TreeNode Text="数据字典" NavigateUrl="/manager/setting/dictionary.aspx" />
<asp:TreeNode Text="字典分类" NavigateUrl="/manager/tree/type.aspx" />
<asp:TreeNode Text="地区设置" NavigateUrl="/manager/tree/city.aspx" />
<asp:TreeNode Text="部门设置" NavigateUrl="/manager/tree/branch.aspx" />
<asp:TreeNode Text="员工管理" NavigateUrl="/manager/user/userMana.aspx" />
<asp:TreeNode Text="添加员工" NavigateUrl="/manager/setting/user_add.aspx" />
<asp:TreeNode Text="接口设置" NavigateUrl="/manager/setting/interface.aspx" />
<asp:TreeNode Text="操作日志" NavigateUrl="/manager/setting/history.aspx" />
<asp:TreeNode Text="个人资料" NavigateUrl="/manager/user/setting.aspx" />
<asp:TreeNode Text="修改密码" NavigateUrl="/manager/user/password.aspx" />
</asp:TreeNode>
<asp:TreeNode Text="网络服务" SelectAction="Expand">
<asp:TreeNode Text="企业网站" NavigateUrl="/manager/web/webIndex.aspx" />
<asp:TreeNode Text="网站后台" NavigateUrl="/manager/web/webOpen.aspx?inteface=3" />
<asp:TreeNode Text="商务门户" NavigateUrl="/manager/web/webOpen.aspx?inteface=2" />
<asp:TreeNode Text="门户登录" NavigateUrl="/manager/web/autologin.aspx" />
<asp:TreeNode Text="商机" NavigateUrl="/manager/web/shangChance.aspx" />
<asp:TreeNode Text="统计图表" NavigateUrl="/graph.aspx" />
<asp:TreeNode Text="在线升级" NavigateUrl="/update/Update.aspx" />
<asp:TreeNode Text="产品激活" NavigateUrl="/error/delbox.aspx" />
</asp:TreeNode>
</Nodes>
</asp:TreeView>
</form>
</body>
</html>
