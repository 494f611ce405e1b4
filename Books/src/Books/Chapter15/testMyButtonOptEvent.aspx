<%@ Page language="c#" Inherits="Books.Chapter15.testMyButtonOptEvent" AutoEventWireup="false" %>
<%@ Register TagPrefix="cc1" Namespace="WelmeFen.MyButtonOptEvent" Assembly="WelmeFen.MyButtonOptEvent" %>
<html>
<head><title>testMyButtonOptEvent</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<cc1:MyButtonOptEvent id="MyButtonOptEvent1" runat="server" MyText="单击"></cc1:MyButtonOptEvent>
</form>
</body>
</html>
