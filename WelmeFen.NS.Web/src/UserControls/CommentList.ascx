<%@ Control Language="c#" AutoEventWireup="false" Inherits="WelmeFen.NS.Web.UserControls.CommentList" %>
<asp:DataList id="DataList1" runat="server">
	<ItemTemplate>
		<%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem,"UserName").ToString()) %>（<%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem,"UserIP").ToString()) %>）：<br>
		<%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem,"CommentText").ToString()) %>
	</ItemTemplate>
</asp:DataList>
