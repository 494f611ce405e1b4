<%@ Page language="c#" Inherits="WelmeFen.TheExam.WebForm11" AutoEventWireup="false" %>
<html>
<head><title>WebForm11</title></head>
<body>
</body>
</html>
