<%@ Page language="c#" Inherits="WelmeFen.TheExam.Cookies" AutoEventWireup="false" %>
<html>
<head><title>Cookies</title></head>
<body>
</body>
</html>
