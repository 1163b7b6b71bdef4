<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_Calendar_CalendarDataProvider" %>
