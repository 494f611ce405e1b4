<%@ Page language="c#" Inherits="Books._LinkButton" AutoEventWireup="false" %>
<html>
<head><title>LinkButton</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:LinkButton id="lb_Sample" runat="server">链接按钮</asp:LinkButton>
</form>
</body>
</html>
