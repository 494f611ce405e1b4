<%@ Page language="c#" Inherits="Books.CustomValidator" AutoEventWireup="false" %>
<html>
<head><title>_CustomValidator</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
	<asp:CustomValidator id="CustomValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="输入有误!"></asp:CustomValidator>
	<asp:Button id="Button1" runat="server" Text="提交"></asp:Button>
</form>
</body>
</html>
