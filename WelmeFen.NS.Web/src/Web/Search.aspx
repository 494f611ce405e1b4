<%@ Page language="c#" Inherits="WelmeFen.NS.Web.Web.Search" AutoEventWireup="false" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<html>
<head><title>搜索新闻</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:DropDownList id="ddl_Type" runat="server"></asp:DropDownList>
	<input id="txtKeywords" type="text" runat="server">
	<asp:ImageButton id="btnSearch" runat="server" AlternateText="搜索"></asp:ImageButton>
	<asp:DataList id="DataList1" runat="server" EnableViewState="false">
		<ItemTemplate>
			<a target="_blank" href='../Files/<%# DataBinder.Eval(Container.DataItem,"NewsUrl") %>'><%# Trim(DataBinder.Eval(Container.DataItem,"NewsTitle").ToString(),30) %></a>
			<%# DataBinder.Eval(Container.DataItem,"NewsDate") %>
		</ItemTemplate>
	</asp:DataList>
	<webdiyer:AspNetPager id="AspNetPager1" runat="server"></webdiyer:AspNetPager>
</form>
</body>
</html>
