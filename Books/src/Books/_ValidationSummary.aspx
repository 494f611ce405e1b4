<%@ Page language="c#" Inherits="Books._ValidationSummary" AutoEventWireup="false" %>
<html>
<head><title>_ValidationSummary</title></head>
<body>
<form id="Form1" method="post" runat="server">
	姓名:<asp:TextBox id="Txt_name" runat="server"></asp:TextBox>
	<asp:RequiredFieldValidator id="Rfv_name" runat="server" ControlToValidate="Txt_name" ErrorMessage="请填写姓名" Display="Dynamic">*</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="Rev_name" runat="server" ControlToValidate="Txt_name" ValidationExpression="[a-zA-Z]\w{3,15}" ErrorMessage="姓名须以字母开头,由4到16个字母、数字或下划线组成" Display="Dynamic">*</asp:RegularExpressionValidator><br>
	性别:<asp:RadioButtonList id="Rbl_sex" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
		<asp:ListItem Value="男">男</asp:ListItem>
		<asp:ListItem Value="女">女</asp:ListItem>
	</asp:RadioButtonList>
	<asp:RequiredFieldValidator id="Rfv_sex" runat="server" ControlToValidate="Rbl_sex" ErrorMessage="请选择性别" Display="Dynamic">*</asp:RequiredFieldValidator><br>
	Email:<asp:TextBox id="Txt_email" runat="server"></asp:TextBox>
	<asp:RequiredFieldValidator id="Rfv_emial" runat="server" ControlToValidate="Txt_email" ErrorMessage="请填写Email" Display="Dynamic">*</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="Rev_email" runat="server" ControlToValidate="Txt_email" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不正确" Display="Dynamic">*</asp:RegularExpressionValidator>
	<asp:RegularExpressionValidator id="Rev_emailLength" runat="server" ControlToValidate="Txt_email" ValidationExpression=".{0,50}" ErrorMessage="Email不能超过50个字符" Display="Dynamic">*</asp:RegularExpressionValidator><br>
	生日:<asp:TextBox id="Txt_birth" runat="server"></asp:TextBox>
	<asp:RequiredFieldValidator id="Rfv_birth" runat="server" ControlToValidate="Txt_birth" ErrorMessage="请填写生日" Display="Dynamic">*</asp:RequiredFieldValidator>
	<asp:CompareValidator id="Cv_birth" runat="server" ControlToValidate="Txt_birth" Operator="DataTypeCheck" Type="Date" ErrorMessage="生日不是日期" Display="Dynamic">*</asp:CompareValidator><br>
	<asp:Button id="Btn_reg" runat="server" Text="注册"></asp:Button>
	<asp:ValidationSummary id="Vs_allFeedback" runat="server" HeaderText="请更正以下错误:"></asp:ValidationSummary>
</form>
</body>
</html>
