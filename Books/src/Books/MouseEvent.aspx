<%@ Page language="c#" Inherits="Books.MouseEvent" AutoEventWireup="false" %>
<html>
<head><title>MouseEvent</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:Button id="Btn_1" runat="server" Text="单击"></asp:Button>
	<asp:Button id="Btn_2" runat="server" Text="鼠标移入" onmouseover="this.style.color='red';"></asp:Button>
	<asp:Button id="Btn_3" runat="server" Text="鼠标移出" onmouseout="this.style.color='blue';"></asp:Button>
</form>
</body>
</html>
