<%@ Page Language="C#" Inherits="SecondOpinion.SignInAIM" %>
