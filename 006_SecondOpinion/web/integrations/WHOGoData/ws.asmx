<%@ WebService Language="C#" Class="SecondOpinion.integrations.WHOGoData.ws" %>
