<%@ Application Inherits="Books.Global" %>
