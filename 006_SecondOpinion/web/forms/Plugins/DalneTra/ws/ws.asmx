<%@ WebService Language="C#" Class="DalneTra.ws.ws" %>
