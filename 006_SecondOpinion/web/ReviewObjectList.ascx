<%@ Control Language="C#" Inherits="SecondOpinion.ReviewObjectList" %>
