<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.MaxWebShortcutDownload.MaxWebShortcuts_Download" %>
