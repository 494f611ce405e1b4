<%@ Page language="c#" Inherits="WelmeFen.NS.Web.Manage.ShowNews" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="SecurityReporter" Src="../UserControls/SecurityReporter.ascx" %>
<%@ Register TagPrefix="uc1" TagName="TitlePicList" Src="../UserControls/TitlePicList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ContentPicList" Src="../UserControls/ContentPicList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="AttachList" Src="../UserControls/AttachList.ascx" %>
<html>
<head><title>查看新闻</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:SecurityReporter id="SecurityReporter1" runat="server"></uc1:SecurityReporter>
	<table>
		<tr><td>栏目：</td><td><asp:Label id="lbl_Type" runat="server"></asp:Label></td></tr>
		<tr><td>模板：</td><td><asp:Label id="lbl_TemplateName" runat="server"></asp:Label></td></tr>
		<tr><td>标题：</td><td><asp:Label id="lbl_Title" runat="server"></asp:Label></td></tr>
		<tr><td>来源：</td><td><asp:Label id="lbl_From" runat="server"></asp:Label></td></tr>
		<tr><td>作者：</td><td><asp:Label id="lbl_Author" runat="server"></asp:Label></td></tr>
		<tr><td>等级：</td><td><asp:Label id="lbl_Grade" runat="server"></asp:Label></td></tr>
		<tr><td>关键字：</td><td><asp:Label id="lbl_KeyWords" runat="server"></asp:Label></td></tr>
		<tr><td>正文：</td><td><asp:Label id="lbl_Content" runat="server"></asp:Label></td></tr>
		<tr><td>标题图片：</td><td><uc1:TitlePicList id="ucTitlePicList" runat="server"></uc1:TitlePicList></td></tr>
		<tr><td>正文图片：</td><td><uc1:ContentPicList id="ucContentPicList" runat="server"></uc1:ContentPicList></td></tr>
		<tr><td>附件：</td><td><uc1:AttachList id="ucAttachList" runat="server" AllowEdit="True"></uc1:AttachList></td></tr>
	</table>
</form>
</body>
</html>
