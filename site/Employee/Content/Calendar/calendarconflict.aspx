<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.CalendarContent.CalendarConflict" %>
