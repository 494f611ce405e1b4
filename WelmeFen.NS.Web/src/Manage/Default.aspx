<%@ Page language="c#" Inherits="WelmeFen.NS.Web.Manage._Default" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="SecurityReporter" Src="../UserControls/SecurityReporter.ascx" %>
<%@ Register TagPrefix="uc1" TagName="UserLogout" Src="../UserControls/UserLogout.ascx" %>
<html>
<head><title>新闻系统管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:SecurityReporter id="SecurityReporter1" runat="server"></uc1:SecurityReporter>
	<a href="Welcome.aspx">欢迎</a> |
	<a href="AddNews.aspx">添加新闻</a> |
	<a href="Censor.aspx">审查新闻</a> |
	<a href="AddType.aspx">添加栏目</a> |
	<a href="AddTemplate.aspx">添加模板</a> |
	<a href="../Passport/AddUser.aspx">添加用户</a> |
	<a href="../Passport/UserManage.aspx">用户管理</a> |
	<a href="../Web/Search.aspx">搜索新闻</a> |
	<a href="../Default.aspx">首页</a>
	<uc1:UserLogout id="UserLogout1" runat="server"></uc1:UserLogout>
</form>
</body>
</html>
