<%@ Application Language="C#" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Global" %>
