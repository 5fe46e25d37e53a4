<%@ WebService Language="C#" Class="SecondOpinion.bStrap.patientPortal.ws.MessageManagementWS" %>
