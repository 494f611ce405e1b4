<%@ Page language="c#" Inherits="Books._RangeValidator" AutoEventWireup="false" %>
<html>
<head><title>_RangeValidator</title></head>
<body>
<form id="Form1" method="post" runat="server">
	整数(1-100):<asp:TextBox id="Txt_int" runat="server"></asp:TextBox>
	<asp:RangeValidator id="Rv_int" runat="server" ControlToValidate="Txt_int" Type="Integer" MinimumValue="1" MaximumValue="100" ErrorMessage="整数不在1到100之间!"></asp:RangeValidator><br>
	日期(2000-1-1至2010-12-31):<asp:TextBox id="Txt_date" runat="server"></asp:TextBox>
	<asp:RangeValidator id="Rv_date" runat="server" ControlToValidate="Txt_date" Type="Date" MinimumValue="2000-1-1" MaximumValue="2010-12-31" ErrorMessage="日期不在2000-1-1到2010-12-31之间!"></asp:RangeValidator><br>
	字符串(a-m):<asp:TextBox id="Txt_string" runat="server"></asp:TextBox>
	<asp:RangeValidator id="Rv_string" runat="server" ControlToValidate="Txt_string" Type="String" MinimumValue="a" MaximumValue="m" ErrorMessage="字符串不在a到m之间!"></asp:RangeValidator><br>
	<asp:Button id="Btn_validate" runat="server" Text="验证"></asp:Button>
</form>
</body>
</html>
