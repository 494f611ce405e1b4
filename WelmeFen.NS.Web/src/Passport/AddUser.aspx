<%@ Page language="c#" Inherits="WelmeFen.NS.Web.Passport.AddUser" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="SecurityAdmin" Src="../UserControls/SecurityAdmin.ascx" %>
<html>
<head><title>添加用户</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:SecurityAdmin id="SecurityAdmin1" runat="server"></uc1:SecurityAdmin>
	<table>
		<tr><td>用户名：</td><td><asp:TextBox id="txt_Name" runat="server"></asp:TextBox>
			<asp:RequiredFieldValidator id="ref0" runat="server" ControlToValidate="txt_Name" ErrorMessage="请输入用户名"></asp:RequiredFieldValidator></td></tr>
		<tr><td>密码：</td><td><asp:TextBox id="txt_Pwd" runat="server" TextMode="Password"></asp:TextBox>
			<asp:RequiredFieldValidator id="rfv1" runat="server" ControlToValidate="txt_Pwd" ErrorMessage="请输入密码"></asp:RequiredFieldValidator></td></tr>
		<tr><td>确认密码：</td><td><asp:TextBox id="txt_conPwd" runat="server" TextMode="Password"></asp:TextBox>
			<asp:CompareValidator id="cv0" runat="server" ControlToValidate="txt_conPwd" ControlToCompare="txt_Pwd" ErrorMessage="两次输入的密码不一致"></asp:CompareValidator></td></tr>
		<tr><td>昵称：</td><td><asp:TextBox id="txt_nick" runat="server"></asp:TextBox></td></tr>
		<tr><td>Email：</td><td><asp:TextBox id="txt_email" runat="server"></asp:TextBox></td></tr>
		<tr><td>权限：</td><td><asp:RadioButtonList id="rbl_access" runat="server" RepeatDirection="Horizontal">
			<asp:ListItem>系统管理员</asp:ListItem>
			<asp:ListItem>新闻管理员</asp:ListItem>
			<asp:ListItem>新闻记者</asp:ListItem>
		</asp:RadioButtonList></td></tr>
	</table>
	<asp:TextBox id="Textbox1" runat="server" Visible="False"></asp:TextBox>
	<asp:TextBox id="Textbox2" runat="server" Visible="False"></asp:TextBox>
	<asp:TextBox id="Textbox7" runat="server" Visible="False"></asp:TextBox>
	<asp:Button id="btnSubmit" runat="server" Text="添加"></asp:Button>
</form>
</body>
</html>
