<%@ Page language="c#" Inherits="TestPage.Response" AutoEventWireup="false" %>
<html>
<head><title>Response</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:DataGrid id="DataGrid1" runat="server"></asp:DataGrid>
	<asp:Button id="Button2" runat="server" Text="Redirect"></asp:Button>
	<asp:Button id="Button3" runat="server" Text="Transfer"></asp:Button>
</form>
</body>
</html>
