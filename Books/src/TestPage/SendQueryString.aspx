<%@ Page language="c#" Inherits="TestPage.SendQueryString" AutoEventWireup="false" %>
<html>
<head><title>SendQueryString</title></head>
<body>
</body>
</html>
