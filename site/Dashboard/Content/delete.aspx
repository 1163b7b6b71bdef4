<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard.Content.Delete" %>
