<%@ Page language="c#" Inherits="System.Web.UI.Page" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="NewsList" Src="UserControls/NewsList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PageFooter" Src="UserControls/PageFooter.ascx" %>
<html>
<head><title>新闻</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:NewsList id="NewsList1" runat="server" AllowPaging="True" timeFormat="short"></uc1:NewsList>
	<uc1:PageFooter id="PageFooter1" runat="server"></uc1:PageFooter>
</form>
</body>
</html>
