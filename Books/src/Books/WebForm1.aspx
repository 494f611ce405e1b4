<%@ Page language="c#" Inherits="Books.WebForm1" AutoEventWireup="false" %>
<html>
<head><title>WebForm1</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="Button" BorderStyle="Solid"></asp:Button>
</form>
</body>
</html>
