<%@ Page Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Admin.NoAccess" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
<form id="FormMain" runat="server">
    <h2>No access</h2>
    <p>User <b><asp:Label ID="LabelLogin" runat="server" /></b> is not an administrator of this application. Please contact your administrator for further details.</p>
    <p><a href="../Default.aspx">Back to the start page</a></p>
</form>
</body>
</html>
