<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dashboards_Image" %>
