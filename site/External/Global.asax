<%@ Application Inherits="Valraria.External.Global" Language="C#" %>
