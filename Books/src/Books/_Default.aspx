<%@ Page language="c#" Inherits="Books._Default" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="WUC_01" Src="WUC_01.ascx" %>
<html>
<head><title>_Default</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:WUC_01 id="WUC_011" runat="server"></uc1:WUC_01>
	<asp:TextBox id="txt_pro" runat="server"></asp:TextBox>
	<asp:Button id="btn_submit" runat="server" Text="提交"></asp:Button>
</form>
</body>
</html>
