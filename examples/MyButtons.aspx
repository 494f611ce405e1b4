<%@ Page language="c#" %>
<%@ Register TagPrefix="cc1" Namespace="MyButton" Assembly="MyButton" %>
<script runat="server">
	// 点击按钮回发后触发 MyClick
	private void MyButtons1_MyClick(object sender, System.EventArgs e)
	{
		lbl_msg.Text = "触发了 MyClick 事件";
	}
</script>
<html>
<head><title>MyButtons</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<cc1:MyButtons id="MyButtons1" runat="server" MyText="点我" OnMyClick="MyButtons1_MyClick"></cc1:MyButtons>
	<asp:Label id="lbl_msg" runat="server"></asp:Label>
</form>
</body>
</html>
