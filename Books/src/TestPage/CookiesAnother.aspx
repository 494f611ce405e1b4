<%@ Page language="c#" Inherits="TestPage.CookiesAnother" AutoEventWireup="false" %>
<html>
<head><title>CookiesAnother</title></head>
<body>
</body>
</html>
