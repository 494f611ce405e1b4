<%@ Page language="c#" Inherits="Books._RegexValidator" AutoEventWireup="false" %>
<html>
<head><title>_RegexValidator</title></head>
<body>
<form id="Form1" method="post" runat="server">
	用户名:<asp:TextBox id="Txt_name" runat="server"></asp:TextBox>
	<asp:RegularExpressionValidator id="Rev_name" runat="server" ControlToValidate="Txt_name" ValidationExpression="[a-zA-Z]\w{3,15}" ErrorMessage="用户名须以字母开头,由4到16个字母、数字或下划线组成!"></asp:RegularExpressionValidator><br>
	密码:<asp:TextBox id="Txt_pwd" runat="server" TextMode="Password"></asp:TextBox><br>
	<asp:Button id="Btn_submit" runat="server" Text="提交"></asp:Button>
</form>
</body>
</html>
