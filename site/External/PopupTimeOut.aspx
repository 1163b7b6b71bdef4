<%@ Page Language="C#" %>
<%-- A dialog whose session has ended (or that is no administrator's) comes here: it closes, and its opener,
     loaded again, goes to the login page. --%>
<!DOCTYPE html>
<html>
<head><title><%= Resources.External.GEN_SESSION_EXPIRE_TITLE %></title></head>
<body>
<p><%= Resources.External.GEN_SESSION_EXPIRED %></p>
<input type="button" id="btnLogin" value="<%= Resources.External.GEN_SESSION_EXPIRED_LOGIN_AGAIN %>" onclick="if (window.opener && !window.opener.closed) window.opener.location.reload(); window.close();" />
</body>
</html>
