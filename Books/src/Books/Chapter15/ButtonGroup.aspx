<%@ Page language="c#" Inherits="Books.Chapter15.ButtonGroup" AutoEventWireup="false" %>
<%@ Register TagPrefix="cc1" Namespace="WelmeFen.Books.ButtonGroup" Assembly="WelmeFen.Books.ButtonGroup" %>
<html>
<head><title>ButtonGroup</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<cc1:ButtonGroup id="ButtonGroup1" runat="server" MySubmitText="提交" MyCancelText="取消"></cc1:ButtonGroup>
</form>
</body>
</html>
