<%@ Page language="c#" Inherits="WelmeFen.NS.Web.Manage.AddNews" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="SecurityReporter" Src="../UserControls/SecurityReporter.ascx" %>
<%@ Register TagPrefix="uc1" TagName="TitlePicList" Src="../UserControls/TitlePicList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ContentPicList" Src="../UserControls/ContentPicList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="AttachList" Src="../UserControls/AttachList.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<html>
<head><title>添加新闻</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
	<uc1:SecurityReporter id="SecurityReporter1" runat="server"></uc1:SecurityReporter>
	<table id="tblAddNews" runat="server">
		<tr>
			<td>栏目：</td>
			<td><asp:DropDownList id="ddl_type" runat="server" AutoPostBack="True"></asp:DropDownList>
				模板：<asp:DropDownList id="ddlTemplate" runat="server"></asp:DropDownList></td>
		</tr>
		<tr>
			<td>标题：</td>
			<td><asp:TextBox id="txtTitle" runat="server"></asp:TextBox>
				<asp:CheckBox id="chkMain" runat="server" Text="推荐"></asp:CheckBox>
				<asp:RequiredFieldValidator id="rfv0" runat="server" ControlToValidate="txtTitle" ErrorMessage="标题不能为空"></asp:RequiredFieldValidator></td>
		</tr>
		<tr>
			<td>来源：</td>
			<td><asp:TextBox id="txtFrom" runat="server"></asp:TextBox>
				<asp:RequiredFieldValidator id="rfv1" runat="server" ControlToValidate="txtFrom" ErrorMessage="来源不能为空"></asp:RequiredFieldValidator></td>
		</tr>
		<tr>
			<td>关键字：</td>
			<td><asp:TextBox id="txtKeywords" runat="server"></asp:TextBox>
				<asp:RequiredFieldValidator id="rfv2" runat="server" ControlToValidate="txtKeywords" ErrorMessage="关键字不能为空"></asp:RequiredFieldValidator></td>
		</tr>
		<tr>
			<td>标题图片：</td>
			<td>名称<asp:TextBox id="txtTitlePicName" runat="server"></asp:TextBox>
				<input id="fileTitlePic" type="file" runat="server">
				<asp:Button id="btnUploadTitlePic" runat="server" Text="上传" CausesValidation="False"></asp:Button></td>
		</tr>
		<tr>
			<td>正文图片：</td>
			<td>名称<asp:TextBox id="txtContentPicName" runat="server"></asp:TextBox>
				<input id="fileContentPic" type="file" runat="server">
				<asp:Button id="btnUploadContentPic" runat="server" Text="上传" CausesValidation="False"></asp:Button></td>
		</tr>
		<tr>
			<td>附件：</td>
			<td>名称<asp:TextBox id="txtAttachName" runat="server"></asp:TextBox>
				<input id="fileAttach" type="file" runat="server">
				<asp:Button id="btnUploadAttach" runat="server" Text="上传" CausesValidation="False"></asp:Button></td>
		</tr>
		<tr>
			<td>正文：</td>
			<td><FTB:FreeTextBox id="txtContent" runat="server" Rows="15" Columns="80"></FTB:FreeTextBox></td>
		</tr>
		<tr>
			<td></td>
			<td><asp:Button id="btnSubmit" runat="server" Text="提交"></asp:Button></td>
		</tr>
	</table>
	<table id="tblConfirm" runat="server">
		<tr><td>栏目：</td><td><asp:Label id="lblType" runat="server"></asp:Label></td></tr>
		<tr><td>模板：</td><td><asp:Label id="lblTemplate" runat="server"></asp:Label></td></tr>
		<tr><td>标题：</td><td><asp:Label id="lblTitle" runat="server"></asp:Label></td></tr>
		<tr><td>来源：</td><td><asp:Label id="lblFrom" runat="server"></asp:Label></td></tr>
		<tr><td>作者：</td><td><asp:Label id="lblAuthor" runat="server"></asp:Label></td></tr>
		<tr><td>关键字：</td><td><asp:Label id="lblKeyWords" runat="server"></asp:Label></td></tr>
		<tr><td>推荐：</td><td><asp:Label id="lblMain" runat="server"></asp:Label></td></tr>
		<tr><td>正文：</td><td><asp:Label id="lblContent" runat="server"></asp:Label></td></tr>
		<tr><td>标题图片：</td><td><uc1:TitlePicList id="ucTitlePicList" runat="server"></uc1:TitlePicList></td></tr>
		<tr><td>正文图片：</td><td><uc1:ContentPicList id="ucContentPicList" runat="server"></uc1:ContentPicList></td></tr>
		<tr><td>附件：</td><td><uc1:AttachList id="ucAttachList" runat="server"></uc1:AttachList></td></tr>
		<tr>
			<td></td>
			<td><asp:Button id="btnPrevious" runat="server" Text="上一步" CausesValidation="False"></asp:Button>
				<asp:Button id="btnOK" runat="server" Text="确定"></asp:Button></td>
		</tr>
	</table>
</form>
</body>
</html>
