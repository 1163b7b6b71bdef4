<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AutoForm" %>
