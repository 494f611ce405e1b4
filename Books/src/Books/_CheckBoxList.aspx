<%@ Page language="c#" Inherits="Books._CheckBoxList" AutoEventWireup="false" %>
<html>
<head><title>_CheckBoxList</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:CheckBoxList id="Cbl_Main" runat="server" AutoPostBack="True">
		<asp:ListItem Value="A">A</asp:ListItem>
		<asp:ListItem Value="B">B</asp:ListItem>
		<asp:ListItem Value="C">C</asp:ListItem>
		<asp:ListItem Value="D">D</asp:ListItem>
	</asp:CheckBoxList>
	<asp:Label id="Lbl_result" runat="server"></asp:Label>
</form>
</body>
</html>
