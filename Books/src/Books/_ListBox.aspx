<%@ Page language="c#" Inherits="Books._ListBox" AutoEventWireup="false" %>
<html>
<head><title>_ListBox</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:RadioButtonList id="Rbl_Choose" runat="server" AutoPostBack="True" RepeatDirection="Horizontal">
		<asp:ListItem Value="单选模式">单选模式</asp:ListItem>
		<asp:ListItem Value="多选模式" Selected="True">多选模式</asp:ListItem>
	</asp:RadioButtonList>
	<asp:ListBox id="Lb_main" runat="server" Rows="12"></asp:ListBox>
	<asp:Button id="Btn_submit" runat="server" Text="提交"></asp:Button>
	<asp:Label id="Lbl_result" runat="server"></asp:Label>
</form>
</body>
</html>
