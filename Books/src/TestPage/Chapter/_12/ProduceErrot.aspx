<%@ Page language="c#" Inherits="TestPage.Chapter._12.ProduceErrot" AutoEventWireup="false" %>
<html>
<head><title>ProduceErrot</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:DataGrid id="DataGrid1" runat="server"></asp:DataGrid>
</form>
</body>
</html>
