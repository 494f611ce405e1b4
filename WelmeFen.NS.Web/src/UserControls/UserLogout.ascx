<%@ Control Language="c#" AutoEventWireup="false" Inherits="WelmeFen.NS.Web.UserControls.UserLogout" %>
<asp:Button id="btn_Logout" runat="server" Text="退出" CausesValidation="False"></asp:Button>
