<%@ Control Language="C#" Inherits="Valraria.External.Panels.Panel" %>
<iframe src="../Panels/QuickInfoList.aspx" width="100%" height="200" frameborder="0"></iframe>
