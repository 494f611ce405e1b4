<%@ Control Language="c#" AutoEventWireup="false" Inherits="WelmeFen.NS.Web.UserControls.AttachList" %>
<asp:DataList id="dlAttaches" runat="server">
	<ItemTemplate>
		<asp:Label id="lblID" runat="server" Visible="False" Text='<%# DataBinder.Eval(Container.DataItem,"AttachID") %>'></asp:Label>
		<asp:Label id="lblPath" runat="server" Visible="False" Text='<%# DataBinder.Eval(Container.DataItem,"AttachPath") %>'></asp:Label>
		<a href='<%# WelmeFen.NS.News.Config.AttachForder + DataBinder.Eval(Container.DataItem,"AttachPath") %>'><%# DataBinder.Eval(Container.DataItem,"AttachName") %></a>
		<asp:LinkButton id="lbDelete" runat="server" CommandName="Delete">删除</asp:LinkButton>
	</ItemTemplate>
</asp:DataList>
