<%@ Page language="c#" Inherits="Books.HtmlControl" AutoEventWireup="false" %>
<html>
<head><title>HtmlControl</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
	<input id="btn_submit" type="button" runat="server">
</form>
</body>
</html>
