<%@ Application Inherits="Valraria.Dashboard.Global" Language="C#" %>
