<%@ Page language="c#" Inherits="Books.DataGrids" AutoEventWireup="false" %>
<html>
<head><title>DataGrids</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:DataGrid id="dg_main" runat="server" DataSource='<%# new Books.DataSource().GetData() %>' AutoGenerateColumns="False"
		AllowPaging="True" PageSize="5">
		<Columns>
			<asp:BoundColumn DataField="au_lname" HeaderText="姓"></asp:BoundColumn>
			<asp:BoundColumn DataField="au_fname" HeaderText="名"></asp:BoundColumn>
			<asp:BoundColumn DataField="phone" HeaderText="电话" ReadOnly="True"></asp:BoundColumn>
			<asp:BoundColumn DataField="city" HeaderText="城市" ReadOnly="True"></asp:BoundColumn>
			<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
			<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
		</Columns>
		<PagerStyle Mode="NextPrev" NextPageText="下一页" PrevPageText="上一页"></PagerStyle>
	</asp:DataGrid>
</form>
</body>
</html>
