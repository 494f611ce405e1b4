<%@ Page language="c#" Inherits="Books.Repeater" AutoEventWireup="false" %>
<html>
<head><title>Repeater</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:Repeater id="Rep_data" runat="server" DataSource="<%# ArraySrc %>">
		<HeaderTemplate><table border="1"><tr><th>学号</th><th>姓名</th><th>Email</th></tr></HeaderTemplate>
		<ItemTemplate>
			<tr><td><%# DataBinder.Eval(Container.DataItem,"StuID") %></td><td><%# DataBinder.Eval(Container.DataItem,"StuName") %></td><td><%# DataBinder.Eval(Container.DataItem,"StuEmail") %></td></tr>
		</ItemTemplate>
		<FooterTemplate></table></FooterTemplate>
	</asp:Repeater>
</form>
</body>
</html>
