<%@ Page language="c#" Inherits="Books._RadioButtonList" AutoEventWireup="false" %>
<html>
<head><title>_RadioButtonList</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:RadioButtonList id="Rbl_main" runat="server" AutoPostBack="True">
		<asp:ListItem Value="A">A</asp:ListItem>
		<asp:ListItem Value="B">B</asp:ListItem>
		<asp:ListItem Value="C">C</asp:ListItem>
	</asp:RadioButtonList>
	<asp:Label id="Lbl_result" runat="server"></asp:Label>
</form>
</body>
</html>
