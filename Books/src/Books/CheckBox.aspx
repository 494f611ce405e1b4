<%@ Page language="c#" Inherits="Books.CheckBox" AutoEventWireup="false" %>
<html>
<head><title>CheckBox</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:CheckBox id="Cb_1" runat="server" Text="第一个按钮"></asp:CheckBox>
	<asp:CheckBox id="Cb_2" runat="server" Text="第二个按钮"></asp:CheckBox>
	<asp:Button id="Button1" runat="server" Text="提交"></asp:Button>
</form>
</body>
</html>
