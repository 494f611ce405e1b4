<%@ Page language="c#" Inherits="Books.WebControl" AutoEventWireup="false" %>
<html>
<head><title>WebControl</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:TextBox id="txt_input" runat="server"></asp:TextBox>
	<asp:Button id="btn_submit" runat="server" Text="提交"></asp:Button>
	<asp:Label id="lbl_text" runat="server"></asp:Label>
</form>
</body>
</html>
