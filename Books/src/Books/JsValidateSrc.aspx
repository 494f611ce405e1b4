<%@ Page language="c#" Inherits="Books.JsValidateSrc" AutoEventWireup="false" %>
