<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_Dashboards_Image" %>
