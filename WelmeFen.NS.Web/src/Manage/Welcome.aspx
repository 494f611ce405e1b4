<%@ Page language="c#" Inherits="WelmeFen.NS.Web.Manage.Welcome" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="SecurityReporter" Src="../UserControls/SecurityReporter.ascx" %>
<html>
<head><title>欢迎</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:SecurityReporter id="SecurityReporter1" runat="server"></uc1:SecurityReporter>
	<asp:Label id="lbl" runat="server"></asp:Label>
</form>
</body>
</html>
