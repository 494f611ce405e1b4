<%@ Control Language="c#" AutoEventWireup="false" Inherits="WelmeFen.NS.Web.UserControls.PageFooter" %>
<asp:Label id="companyName" runat="server"></asp:Label> <asp:Label id="siteDomain" runat="server"></asp:Label>
