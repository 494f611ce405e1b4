<%@ Control Language="c#" AutoEventWireup="false" Inherits="WelmeFen.NS.Web.UserControls.TitlePicList" %>
<asp:DataList id="dlTitlePics" runat="server" RepeatColumns="4">
	<ItemTemplate>
		<img src='<%# WelmeFen.NS.News.Config.TitlePictureForder + DataBinder.Eval(Container.DataItem,"TitlePicturePath") %>' border="0"><br>
		<%# DataBinder.Eval(Container.DataItem,"TitlePictureName") %>
	</ItemTemplate>
</asp:DataList>
