<%@ Page language="c#" Inherits="WelmeFen.TheExam.QueryString" AutoEventWireup="false" %>
<html>
<head><title>QueryString</title></head>
<body>
</body>
</html>
