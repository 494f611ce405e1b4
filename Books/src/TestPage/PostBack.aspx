<%@ Page language="c#" Inherits="WelmeFen.TheExam.PostBack" AutoEventWireup="false" %>
<html>
<head><title>PostBack</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:Button id="btn_test" runat="server" Text="PostBack"></asp:Button>
</form>
</body>
</html>
