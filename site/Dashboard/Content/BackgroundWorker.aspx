<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_BackgroundWorker" %>
