<%@ Application Inherits="LoginEStore.Global" Language="C#" %>
