<%@ Page language="c#" Inherits="Books._TextBox" AutoEventWireup="false" %>
<html>
<head><title>TextBox</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:Label id="lbl_txt" runat="server">单行文本:</asp:Label>
	<asp:TextBox id="txt_txt" runat="server"></asp:TextBox><br>
	<asp:Label id="lbl_pwd" runat="server">密码:</asp:Label>
	<asp:TextBox id="tx_pwd" runat="server" TextMode="Password"></asp:TextBox><br>
	<asp:Label id="lbl_multi" runat="server">多行文本:</asp:Label>
	<asp:TextBox id="txt_multi" runat="server" TextMode="MultiLine"></asp:TextBox><br>
	<asp:Button id="Button1" runat="server" Text="提交"></asp:Button>
</form>
</body>
</html>
