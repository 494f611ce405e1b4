<%@ Page language="c#" Inherits="WelmeFen.NS.Web.Manage.AddTemplate" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="SecurityAdmin" Src="../UserControls/SecurityAdmin.ascx" %>
<html>
<head><title>添加模板</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
	<uc1:SecurityAdmin id="SecurityAdmin1" runat="server"></uc1:SecurityAdmin>
	栏目：<asp:DropDownList id="ddl_type" runat="server"></asp:DropDownList><br>
	模板名：<asp:TextBox id="txtName" runat="server"></asp:TextBox>
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入模板名"></asp:RequiredFieldValidator><br>
	模板文件（.htm）：<input id="fileTemplate" type="file" runat="server"><br>
	<asp:Button id="btnSubmit" runat="server" Text="上传"></asp:Button>
</form>
</body>
</html>
