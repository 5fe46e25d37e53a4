<%@ WebService Language="C#" Class="SecondOpinion.bStrap2.ws.accountWS" %>
