<%@ Page Language="C#" Inherits="MaxGrid_Server_MaxGridDataServer" %>
