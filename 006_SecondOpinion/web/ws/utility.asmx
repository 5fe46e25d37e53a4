<%@ WebService Language="C#" Class="SecondOpinion.ws.utility" %>
