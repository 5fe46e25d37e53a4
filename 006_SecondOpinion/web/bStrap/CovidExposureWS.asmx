<%@ WebService Language="C#" Class="SecondOpinion.bStrap.CovidExposureWS" %>
