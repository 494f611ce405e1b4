<%@ Page language="c#" Inherits="Books.ListBoxBindArray" AutoEventWireup="false" %>
<html>
<head><title>ListBoxBindArray</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:ListBox id="Lb_main" runat="server" Rows="12" DataSource="<%# MothArray %>"></asp:ListBox>
</form>
</body>
</html>
