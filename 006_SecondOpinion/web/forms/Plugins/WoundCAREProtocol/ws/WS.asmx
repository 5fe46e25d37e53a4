<%@ WebService Language="C#" Class="WoundCAREProtocol.ws.ws" %>
