<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content_DownloadFile" %>
