<%@ Page language="c#" Inherits="Books._RequiredFieldValidator" AutoEventWireup="false" %>
<html>
<head><title>_RequiredFieldValidator</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:TextBox id="Txt" runat="server"></asp:TextBox>
	<asp:RequiredFieldValidator id="Rfv_main" runat="server" ControlToValidate="Txt" ErrorMessage="必须填写!"></asp:RequiredFieldValidator>
	<asp:Button id="Button1" runat="server" Text="提交"></asp:Button>
</form>
</body>
</html>
