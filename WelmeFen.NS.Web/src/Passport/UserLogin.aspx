<%@ Page language="c#" Inherits="WelmeFen.NS.Web.Passport.UserLogin" AutoEventWireup="false" %>
<%@ Register TagPrefix="cc1" Namespace="WelmeFen.MyControls.Login" Assembly="WelmeFen.MyControls.Login" %>
<html>
<head><title>用户登陆</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<cc1:Login id="Login1" runat="server" NameLabelName="用户名：" PwdLabelName="密码："></cc1:Login>
</form>
</body>
</html>
