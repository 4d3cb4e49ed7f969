<%@ WebService Language="C#" Class="FENSAREX.SharePoint.WebApp.SPEM.FarmManager" %>
