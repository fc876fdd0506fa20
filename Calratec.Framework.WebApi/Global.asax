<%@ Application Codebehind="src/Global.asax.cs" Inherits="Calratec.Framework.WebApi.WebApiApplication" Language="C#" %>
