<%@ WebHandler Language="C#" Class="MiteRen.documenthandler" %>
