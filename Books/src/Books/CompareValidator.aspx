<%@ Page language="c#" Inherits="Books._CompareValidator" AutoEventWireup="false" %>
<html>
<head><title>CompareValidator</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:TextBox id="Txt_1" runat="server"></asp:TextBox>
	<asp:ListBox id="Lb_ope" runat="server" AutoPostBack="True" Rows="8">
		<asp:ListItem Value="相等">相等</asp:ListItem>
		<asp:ListItem Value="不相等">不相等</asp:ListItem>
		<asp:ListItem Value="小于">小于</asp:ListItem>
		<asp:ListItem Value="小于等于">小于等于</asp:ListItem>
		<asp:ListItem Value="大于">大于</asp:ListItem>
		<asp:ListItem Value="大于等于">大于等于</asp:ListItem>
		<asp:ListItem Value="数据类型验证">数据类型验证</asp:ListItem>
		<asp:ListItem Value="和32比较">和32比较</asp:ListItem>
	</asp:ListBox>
	<asp:TextBox id="Txt_2" runat="server"></asp:TextBox>
	<asp:CompareValidator id="Cv_main" runat="server" ControlToValidate="Txt_1" ControlToCompare="Txt_2" Type="Integer" Text="不相等!"></asp:CompareValidator>
	<asp:Button id="Btn_submit" runat="server" Text="验证"></asp:Button>
</form>
</body>
</html>
