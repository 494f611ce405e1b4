<%@ Page language="c#" Inherits="TestPage.OnlineCounter" AutoEventWireup="false" %>
<html>
<head><title>OnlineCounter</title></head>
<body>
</body>
</html>
