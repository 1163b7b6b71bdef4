<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Services.Import" %>
