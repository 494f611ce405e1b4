<%@ Page language="c#" Inherits="Books.Msg" AutoEventWireup="false" %>
<html>
<head><title>留言板</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<a href="Reply.aspx">我要留言</a>
	<asp:DataGrid id="dg_Main" runat="server" AutoGenerateColumns="False" ShowHeader="False" Width="600">
		<Columns>
			<asp:TemplateColumn>
				<ItemTemplate>
					<asp:Button id="Btn_MsgID" runat="server" CommandName="Reply_Cmd" Text='<%# DataBinder.Eval(Container.DataItem, "Msg_ID") %>'></asp:Button>
					<asp:Image id="state" runat="server" Visible="False"></asp:Image>
					<%# DataBinder.Eval(Container.DataItem, "Msg_Name") %>
					<%# DataBinder.Eval(Container.DataItem, "Msg_Date") %>
					<asp:Button runat="server" CommandName="Edit_Cmd" Text="编辑"></asp:Button>
					<br><%# DataBinder.Eval(Container.DataItem, "Msg_Content") %>
					<asp:DataGrid id="Dg_Sub" runat="server" AutoGenerateColumns="False" ShowHeader="False">
						<Columns>
							<asp:TemplateColumn>
								<ItemTemplate>
									回复：<asp:Label id="sub_Dg_Content" runat="server"></asp:Label>
									<asp:Label id="sub_Dg_Date" runat="server"></asp:Label>
								</ItemTemplate>
							</asp:TemplateColumn>
						</Columns>
					</asp:DataGrid>
				</ItemTemplate>
				<EditItemTemplate>
					<asp:Button id="Btn_MsgIDs" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Msg_ID") %>'></asp:Button>
					<asp:TextBox id="txt_name" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Msg_Name") %>'></asp:TextBox>
					<br><asp:TextBox id="txt_content" runat="server" TextMode="MultiLine" Text='<%# DataBinder.Eval(Container.DataItem, "Msg_Content") %>'></asp:TextBox>
					<br><asp:Button runat="server" CommandName="Cancel_Update" Text="更新"></asp:Button>
					<asp:Button runat="server" CommandName="Cancel_Delete" Text="删除"></asp:Button>
					<asp:Button runat="server" CommandName="Cancel_Cmd" Text="取消"></asp:Button>
					<asp:DataGrid id="Dg_Sub" runat="server" AutoGenerateColumns="False" ShowHeader="False">
						<Columns>
							<asp:TemplateColumn>
								<ItemTemplate>
									回复：<asp:Label id="sub_Dg_Content" runat="server"></asp:Label>
									<asp:Label id="sub_Dg_Date" runat="server"></asp:Label>
								</ItemTemplate>
							</asp:TemplateColumn>
						</Columns>
					</asp:DataGrid>
				</EditItemTemplate>
			</asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
</form>
</body>
</html>
