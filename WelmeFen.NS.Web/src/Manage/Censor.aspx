<%@ Page language="c#" Inherits="WelmeFen.NS.Web.Manage.Censor" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="SecurityCensor" Src="../UserControls/SecurityCensor.ascx" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<html>
<head><title>审核新闻</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:SecurityCensor id="SecurityCensor1" runat="server"></uc1:SecurityCensor>
	栏目：<asp:DropDownList id="drplst_Type" runat="server" AutoPostBack="True"></asp:DropDownList>
	<asp:DropDownList id="drplst_Pass" runat="server" AutoPostBack="True">
		<asp:ListItem Value="已审核">已审核</asp:ListItem>
		<asp:ListItem Value="未审核">未审核</asp:ListItem>
	</asp:DropDownList>
	<asp:DropDownList id="drplst_del" runat="server" AutoPostBack="True">
		<asp:ListItem Value="未删除">未删除</asp:ListItem>
		<asp:ListItem Value="已删除">已删除</asp:ListItem>
	</asp:DropDownList>
	关键字：<asp:TextBox id="tbox_KeyWords" runat="server"></asp:TextBox>
	<asp:Button id="btn_Search" runat="server" Text="搜索"></asp:Button>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
		<Columns>
			<asp:BoundColumn DataField="NewsID" HeaderText="编号"></asp:BoundColumn>
			<asp:TemplateColumn HeaderText="选择">
				<ItemTemplate>
					<asp:CheckBox id="select" runat="server"></asp:CheckBox>
				</ItemTemplate>
			</asp:TemplateColumn>
			<asp:TemplateColumn HeaderText="标题">
				<ItemTemplate>
					<a href='ShowNews.aspx?ID=<%# DataBinder.Eval(Container.DataItem,"NewsID") %>'><%# DataBinder.Eval(Container.DataItem,"NewsTitle") %></a>
				</ItemTemplate>
			</asp:TemplateColumn>
			<asp:BoundColumn DataField="NewsDate" HeaderText="时间"></asp:BoundColumn>
			<asp:TemplateColumn HeaderText="静态页">
				<ItemTemplate>
					<a href='<%# WelmeFen.NS.News.Config.ArticleForder + DataBinder.Eval(Container.DataItem,"NewsUrl") %>'><%# DataBinder.Eval(Container.DataItem,"NewsUrl") %></a>
				</ItemTemplate>
			</asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
	<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10"></webdiyer:AspNetPager>
	<asp:Button id="btn_PutInRecycle" runat="server" Text="放入回收站"></asp:Button>
	<asp:Button id="btn_restore" runat="server" Text="还原" Visible="False"></asp:Button>
	<asp:Button id="btn_Delete" runat="server" Text="删除"></asp:Button>
	<asp:Label id="lblGrade" runat="server" Visible="False">等级：</asp:Label>
	<asp:DropDownList id="ddlGrade" runat="server" Visible="False">
		<asp:ListItem Value="1">1</asp:ListItem>
		<asp:ListItem Value="2">2</asp:ListItem>
		<asp:ListItem Value="3">3</asp:ListItem>
		<asp:ListItem Value="4">4</asp:ListItem>
		<asp:ListItem Value="5">5</asp:ListItem>
	</asp:DropDownList>
	<asp:Button id="btn_Pass" runat="server" Text="通过" Visible="False"></asp:Button>
	<asp:Button id="btnRefresh" runat="server" Text="刷新静态页"></asp:Button>
	<asp:Button id="Button1" runat="server" Text="取消"></asp:Button>
</form>
</body>
</html>
