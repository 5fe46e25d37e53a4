<%@ WebService Language="C#" Class="SecondOpinion.ReviewBars.MAID.MAIDws" %>
