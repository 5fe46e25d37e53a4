<%@ Control Language="C#" Inherits="SecondOpinion.ReviewBars.PrimaryMD.PrimaryMD" %>
