<%@ Page language="c#" %>
<%@ Register TagPrefix="cc1" Namespace="WelmeFen.MyControls.LoginUI" Assembly="WelmeFen.MyControls.LoginUI" %>
<html>
<head><title>LoginUI</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<cc1:LoginUI id="LoginUI1" runat="server" SubmitButtonText="登录" MyFontSize="14px"></cc1:LoginUI>
</form>
</body>
</html>
