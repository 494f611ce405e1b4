<%@ Page language="c#" Inherits="TestPage.HtmlEncode" AutoEventWireup="false" %>
<html>
<head><title>HtmlEncode</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server"></asp:Label>
</form>
</body>
</html>
