<%@ Control Language="C#" Inherits="SecondOpinion.CommentBlockControl" %>
