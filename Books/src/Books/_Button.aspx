<%@ Page language="c#" Inherits="Books._Button" AutoEventWireup="false" %>
<html>
<head><title>_Button</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:Button id="btn_submit" runat="server" Text="Submit按钮"></asp:Button>
	<asp:Button id="btn_cmd" runat="server" Text="Command按钮" CommandName="btn_cmd"></asp:Button>
</form>
</body>
</html>
