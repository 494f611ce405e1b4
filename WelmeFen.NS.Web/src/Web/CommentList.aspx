<%@ Page language="c#" Inherits="System.Web.UI.Page" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="CommentList" Src="../UserControls/CommentList.ascx" %>
<html>
<head><title>查看评论</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:CommentList id="CommentList1" runat="server"></uc1:CommentList>
</form>
</body>
</html>
