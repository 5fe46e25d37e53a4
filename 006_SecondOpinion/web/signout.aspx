<%@ Page Language="C#" Inherits="SecondOpinion.signout" %>
