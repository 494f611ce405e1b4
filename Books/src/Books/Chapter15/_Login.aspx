<%@ Page language="c#" Inherits="Books.Chapter15._Login" AutoEventWireup="false" %>
<%@ Register TagPrefix="cc1" Namespace="WelmeFen.MyControls.Login" Assembly="WelmeFen.MyControls.Login" %>
<html>
<head><title>_Login</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<cc1:Login id="Login1" runat="server"></cc1:Login>
</form>
</body>
</html>
