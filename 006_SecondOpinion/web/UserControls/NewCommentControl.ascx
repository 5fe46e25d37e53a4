<%@ Control Language="C#" Inherits="SecondOpinion.NewCommentControl" %>
