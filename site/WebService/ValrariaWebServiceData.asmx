<%@ WebService Language="C#" Class="ValrariaWebServiceData" %>
