<%@ WebService Language="C#" Class="SecondOpinion.Reporting.Reporting1" %>
