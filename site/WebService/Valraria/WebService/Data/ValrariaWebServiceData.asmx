<%@ WebService Language="C#" Class="Valraria.WebService.Data.ValrariaWebServiceData" %>
