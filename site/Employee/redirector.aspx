<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Redirector" %>
