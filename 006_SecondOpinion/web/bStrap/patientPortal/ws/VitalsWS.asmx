<%@ WebService Language="C#" Class="SecondOpinion.bStrap.patientPortal.ws.VitalsWS" %>
