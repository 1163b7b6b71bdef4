<%@ Application Inherits="Valraria.Employee.Global" Language="C#" %>
