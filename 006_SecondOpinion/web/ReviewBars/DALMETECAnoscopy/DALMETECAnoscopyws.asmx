<%@ WebService Language="C#" Class="SecondOpinion.ReviewBars.DALMETECAnoscopy.DALMETECAnoscopyws" %>
