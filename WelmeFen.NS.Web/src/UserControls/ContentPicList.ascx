<%@ Control Language="c#" AutoEventWireup="false" Inherits="WelmeFen.NS.Web.UserControls.ContentPicList" %>
<asp:DataList id="dlContentPics" runat="server" RepeatColumns="4">
	<ItemTemplate>
		<img src='<%# WelmeFen.NS.News.Config.ContentPictureForder + DataBinder.Eval(Container.DataItem,"ContentPicturePath") %>' border="0"><br>
		<%# DataBinder.Eval(Container.DataItem,"ContentPictureName") %>
	</ItemTemplate>
</asp:DataList>
