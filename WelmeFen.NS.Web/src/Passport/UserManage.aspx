<%@ Page language="c#" Inherits="WelmeFen.NS.Web.Passport.UserManage" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="SecurityAdmin" Src="../UserControls/SecurityAdmin.ascx" %>
<html>
<head><title>用户管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:SecurityAdmin id="SecurityAdmin1" runat="server"></uc1:SecurityAdmin>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
		<Columns>
			<asp:BoundColumn DataField="UserID" HeaderText="编号"></asp:BoundColumn>
			<asp:BoundColumn DataField="UserName" HeaderText="用户名"></asp:BoundColumn>
			<asp:TemplateColumn HeaderText="以此权限激活">
				<ItemTemplate>
					<asp:RadioButtonList id="rbl_a" runat="server" RepeatDirection="Horizontal" Visible='<%# !IsActive(DataBinder.Eval(Container.DataItem,"UserAccess")) %>'>
						<asp:ListItem>系统管理员</asp:ListItem>
						<asp:ListItem>新闻管理员</asp:ListItem>
						<asp:ListItem Selected="True">新闻记者</asp:ListItem>
					</asp:RadioButtonList>
					<asp:Button id="btn_userID" runat="server" CommandName="ActiveUser" Visible='<%# !IsActive(DataBinder.Eval(Container.DataItem,"UserAccess")) %>' Text='<%# DataBinder.Eval(Container.DataItem,"UserID") %>'></asp:Button>
				</ItemTemplate>
			</asp:TemplateColumn>
			<asp:BoundColumn DataField="UserAccess" HeaderText="权限"></asp:BoundColumn>
			<asp:TemplateColumn HeaderText="禁用">
				<ItemTemplate>
					<asp:Button runat="server" CommandName="Forbidden" Text="禁用" Visible='<%# IsActive(DataBinder.Eval(Container.DataItem,"UserAccess")) %>'></asp:Button>
				</ItemTemplate>
			</asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
</form>
</body>
</html>
