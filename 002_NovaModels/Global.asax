<%@ Application Codebehind="Global.asax.cs" Inherits="Nova.MvcApplication" Language="C#" %>
