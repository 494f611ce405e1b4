<%@ Page language="c#" Inherits="WelmeFen.NS.Web.Manage.AddType" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="SecurityAdmin" Src="../UserControls/SecurityAdmin.ascx" %>
<html>
<head><title>添加栏目</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:SecurityAdmin id="SecurityAdmin1" runat="server"></uc1:SecurityAdmin>
	栏目名：<asp:TextBox id="tbox_TypName" runat="server"></asp:TextBox>
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="tbox_TypName" ErrorMessage="请输入栏目名"></asp:RequiredFieldValidator>
	<asp:Button id="btn_Submit" runat="server" Text="添加"></asp:Button>
</form>
</body>
</html>
