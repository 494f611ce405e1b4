<%@ Page language="c#" Inherits="TestPage.SQLConnString" AutoEventWireup="false" %>
<html>
<head><title>SQLConnString</title></head>
<body>
</body>
</html>
