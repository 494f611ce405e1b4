<%@ Page language="c#" Inherits="WelmeFen.TheExam.Web.CheckCode" AutoEventWireup="false" %>
