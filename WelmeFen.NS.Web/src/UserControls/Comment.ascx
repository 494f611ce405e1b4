<%@ Control Language="c#" AutoEventWireup="false" Inherits="WelmeFen.NS.Web.UserControls.Comment" %>
姓名：<asp:TextBox id="txtName" runat="server"></asp:TextBox><br>
<asp:TextBox id="txtComment" runat="server" TextMode="MultiLine" Rows="6" Columns="50"></asp:TextBox><br>
<asp:Button id="btnSubmit" runat="server" Text="发表评论"></asp:Button>
