<%@ Page language="c#" Inherits="Books._DropDownList" AutoEventWireup="false" %>
<html>
<head><title>_DropDownList</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:DropDownList id="Ddl_main" runat="server" AutoPostBack="True"></asp:DropDownList>
	<asp:Label id="Lbl_result" runat="server"></asp:Label>
</form>
</body>
</html>
