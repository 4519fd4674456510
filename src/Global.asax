<%@ Application Codebehind="Global.asax.cs" Inherits="RestApi.WebApiApplication" Language="C#" %>
