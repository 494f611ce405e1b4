<%@ Control language="c#" Inherits="Books.WUC_01" AutoEventWireup="false" %>
<asp:DropDownList id="ddl_sites" runat="server"></asp:DropDownList>
