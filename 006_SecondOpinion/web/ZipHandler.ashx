<%@ WebHandler Language="C#" Class="SecondOpinion.ZipHandler" %>
