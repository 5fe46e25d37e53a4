<%@ WebService Language="C#" Class="MiteRen.ReviewBars.PrimaryMD.PrimaryMDws" %>
