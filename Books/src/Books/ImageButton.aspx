<%@ Page language="c#" Inherits="Books._ImageButton" AutoEventWireup="false" %>
<html>
<head><title>ImageButton</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:ImageButton id="Ib_click" runat="server" ImageUrl="Images/ImageButton.gif" Width="200" Height="100" BorderWidth="1"></asp:ImageButton>
</form>
</body>
</html>
