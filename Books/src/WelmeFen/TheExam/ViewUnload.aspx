<%@ Page language="c#" Inherits="TestPage.ViewUnload" AutoEventWireup="false" %>
<html>
<head><title>ViewUnload</title></head>
<body>
</body>
</html>
