<%@ Page Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.UnderConstruction" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
<form id="FormMain" runat="server">
    <h2>Under construction</h2>
    <p>This page is not available yet.</p>
    <p><a href="Default.aspx">Back to the start page</a></p>
</form>
</body>
</html>
