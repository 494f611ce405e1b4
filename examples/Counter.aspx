<%@ Page language="c#" Inherits="Dravotor.SuperCore.PageCore" %>
<%@ Register TagPrefix="cc1" Namespace="Dravotor.Counter" Assembly="Dravotor.Counter" %>
<script runat="server">
	// 只有 IsShow 为 true 时计数器才显示
	private void btn_show_Click(object sender, System.EventArgs e)
	{
		Counter1.IsShow = true;
		PopMsg("计数器已显示");
	}
</script>
<html>
<head><title>Counter</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<cc1:Counter id="Counter1" runat="server"></cc1:Counter>
	<asp:Button id="btn_show" runat="server" Text="显示计数器" OnClick="btn_show_Click"></asp:Button>
</form>
</body>
</html>
