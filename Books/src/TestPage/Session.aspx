<%@ Page language="c#" Inherits="TestPage.Session" AutoEventWireup="false" %>
<html>
<head><title>Session</title></head>
<body>
</body>
</html>
