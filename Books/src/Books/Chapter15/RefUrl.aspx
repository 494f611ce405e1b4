<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="RefUrlCode" Src="RefUrlCode.ascx" %>
<html>
<head><title>RefUrl</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:RefUrlCode id="RefUrlCode1" runat="server" RefUrl="../WebForm1.aspx"></uc1:RefUrlCode>
</form>
</body>
</html>
