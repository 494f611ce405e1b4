<%@ Page language="c#" Inherits="WelmeFen.TheExam.UserHostAddress" AutoEventWireup="false" %>
<html>
<head><title>UserHostAddress</title></head>
<body>
</body>
</html>
