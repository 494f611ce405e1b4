<%@ Page language="c#" Inherits="Books.AddAttribute" AutoEventWireup="false" %>
<html>
<head><title>AddAttribute</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:Button id="Btn" runat="server" Text="删除"></asp:Button>
</form>
</body>
</html>
