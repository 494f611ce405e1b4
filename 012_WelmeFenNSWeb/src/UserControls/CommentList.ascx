<%@ Control Language="c#" AutoEventWireup="false" Inherits="WelmeFen.NS.Web.UserControls.CommentList" %>
<asp:DataList id="DataList1" runat="server">
	<ItemTemplate>
		<%# DataBinder.Eval(Container.DataItem,"UserName") %>（<%# DataBinder.Eval(Container.DataItem,"UserIP") %>）：<br>
		<%# DataBinder.Eval(Container.DataItem,"CommentText") %>
	</ItemTemplate>
</asp:DataList>
