<%@ Control Language="c#" AutoEventWireup="false" Inherits="WelmeFen.NS.Web.UserControls.NewsList" %>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" ShowHeader="False" BorderWidth="0">
	<Columns>
		<asp:TemplateColumn>
			<ItemTemplate>
				<%# Header %><%# ShowTypeName ? "[" + DataBinder.Eval(Container.DataItem,"TypeName") + "]" : "" %><a class='<%# CssClass %>' target="_blank" href='<%# ResolveUrl("~/Files/") + DataBinder.Eval(Container.DataItem,"NewsUrl") %>'><%# Trim(DataBinder.Eval(Container.DataItem,"NewsTitle").ToString()) %></a><%# TrimTime(DataBinder.Eval(Container.DataItem,"NewsDate").ToString()) %>
			</ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Panel id="pnlPager" runat="server">
	第<asp:Label id="lblCurrentPageIndex" runat="server"></asp:Label>页/共<asp:Label id="lblTotal" runat="server"></asp:Label>页
	<asp:LinkButton id="lbLastPage" runat="server">上一页</asp:LinkButton>
	<asp:LinkButton id="lbNextPage" runat="server">下一页</asp:LinkButton>
</asp:Panel>
