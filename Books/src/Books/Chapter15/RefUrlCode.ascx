<%@ Control language="c#" Inherits="Books.Chapter15.RefUrlCode" AutoEventWireup="false" %>
