<%@ Page language="c#" Inherits="Books._RadioButton" AutoEventWireup="false" %>
<html>
<head><title>RadioButton</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label2" runat="server">请选择颜色:</asp:Label>
	<asp:RadioButton id="Rb1" runat="server" Text="蓝色" GroupName="color" AutoPostBack="True"></asp:RadioButton>
	<asp:RadioButton id="Rb2" runat="server" Text="绿色" GroupName="color" AutoPostBack="True"></asp:RadioButton>
	<asp:RadioButton id="Rb3" runat="server" Text="红色" GroupName="color" AutoPostBack="True"></asp:RadioButton><br>
	<asp:Label id="Llb_color" runat="server">颜色</asp:Label>
</form>
</body>
</html>
