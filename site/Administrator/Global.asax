<%@ Application Inherits="AdministratorPortal.global_asax" Language="C#" %>
