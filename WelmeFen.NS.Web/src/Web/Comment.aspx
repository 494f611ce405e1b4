<%@ Page language="c#" Inherits="System.Web.UI.Page" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="Comment" Src="../UserControls/Comment.ascx" %>
<html>
<head><title>发表评论</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:Comment id="Comment1" runat="server"></uc1:Comment>
</form>
</body>
</html>
