<%@ Page language="c#" Inherits="Books.Reply" AutoEventWireup="false" %>
<html>
<head><title>留言与回复</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:Panel id="login" runat="server">
		<asp:Label id="Label1" runat="server" Text="用户名："></asp:Label>
		<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
		<asp:Label id="Label2" runat="server" Text="密码："></asp:Label>
		<asp:TextBox id="TextBox2" runat="server" TextMode="Password"></asp:TextBox>
		<asp:Button id="Button1" runat="server" Text="登录"></asp:Button>
	</asp:Panel>
	<asp:Panel id="msgs" runat="server">
		<asp:Label id="lbl_reply" runat="server" Text="回复留言"></asp:Label>
		<asp:Label id="lbl_msg" runat="server" Text="留言人："></asp:Label>
		<asp:TextBox id="txt_name" runat="server"></asp:TextBox>
		<br><asp:Label id="Label4" runat="server" Text="内容："></asp:Label>
		<asp:TextBox id="txt_content" runat="server" TextMode="MultiLine"></asp:TextBox>
		<br><asp:Button id="Btn_new" runat="server" Text="提交"></asp:Button>
	</asp:Panel>
</form>
</body>
</html>
