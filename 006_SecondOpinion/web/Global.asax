<%@ Application Language="C#" Inherits="SecondOpinion.Global" %>
